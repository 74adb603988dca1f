using UnityEngine;

public class Totalbottles : MonoBehaviour {
	
	public UnityEngine.UI.Text bottles;

	// Update is called once per frame
	void Update () {
		
		// The value is read every frame, so changes from any script show up. A missing key shows
		// 0.
		bottles.text = PlayerPrefs.GetInt ("bottle").ToString ();
	}

}
