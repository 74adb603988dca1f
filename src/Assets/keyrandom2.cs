using UnityEngine;

public class keyrandom2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        int r = Random.Range(0,5);
        if (r == 2)
        {
            heart.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public GameObject heart;
}
