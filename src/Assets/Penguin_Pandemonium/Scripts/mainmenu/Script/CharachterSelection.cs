using UnityEngine;

public class CharachterSelection : MonoBehaviour
{
    public GameObject[] Players;
    // Start is called before the first frame update
    void Start()
    {
        Players[mainmenumanager.charachternum].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
