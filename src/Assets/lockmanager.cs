using UnityEngine;
using UnityEngine.UI;

public class lockmanager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        for (int i = 1; i <= PlayerPrefs.GetInt("unlockstatus") && i < buttons.Length; i++)
        {
            buttons[i].interactable = true;
            locks[i].SetActive(false);
        }	    
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public Button[] buttons;
    public GameObject[] locks;
}
