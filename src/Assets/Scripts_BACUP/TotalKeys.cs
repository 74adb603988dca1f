using UnityEngine;

public class TotalKeys : MonoBehaviour {

	public UnityEngine.UI.Text keys;

	// Update is called once per frame
	void Update () {
		
		// The value is read every frame, so changes from any script show up. A missing key shows
		// 0.
		keys.text = PlayerPrefs.GetInt ("keys").ToString ();
	}

}
