using UnityEngine;

public class GoggleManager : MonoBehaviour
{
    public GameObject[] Gogglles;
    // Start is called before the first frame update
    void Start()
    {
        if (mainmenumanager.gogglenum == 0)
        {
            Gogglles[0].SetActive(true);
        }
        else if(mainmenumanager.gogglenum == 1)
        {
            Gogglles[1].SetActive(true);
        }
        else
        {
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
