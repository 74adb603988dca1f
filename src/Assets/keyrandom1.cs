/*
 * Shows Key at start with a one-in-five chance.
 */
using UnityEngine;

public class keyrandom1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The int overload excludes the maximum, so r is 0 to 4.
        int r = Random.Range(0,5);
        if (r == 2)
        {
            Key.SetActive(true);
        }
	}
    public GameObject Key;
}
