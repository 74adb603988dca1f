/*
 * Hides each daily entry whose PlayerPrefs flag is set to 1, pairing keys daily1 through daily7
 * with daily[0] through daily[6].
 */
using UnityEngine;

public class complete1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // An absent key reads as 0, so its entry stays visible. The array needs at least seven
        // elements.
        if(PlayerPrefs.GetInt("daily1")==1)
        {
            daily[0].SetActive (false);
        }
        if (PlayerPrefs.GetInt ("daily2") == 1) {
            daily [1].SetActive (false);
        }
        if (PlayerPrefs.GetInt ("daily3") == 1) {
            daily [2].SetActive (false);
        }
        if (PlayerPrefs.GetInt ("daily4") == 1) {
            daily [3].SetActive (false);
        }
        if (PlayerPrefs.GetInt ("daily5") == 1) {
            daily [4].SetActive (false);
        }
        if (PlayerPrefs.GetInt ("daily6") == 1) {
            daily [5].SetActive (false);
        }
        if (PlayerPrefs.GetInt ("daily7") == 1) {
            daily [6].SetActive (false);
        }

    }
    public GameObject[] daily;
}
