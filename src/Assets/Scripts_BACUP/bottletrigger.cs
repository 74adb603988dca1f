/*
 * Collects bottles on contact. A trigger from a "bottle"-tagged collider hides the bottle and
 * raises the saved "bottle" total and the "currentbottle" count shown in the bottles text. It also
 * plays a sound and shows bottlemagic for one second.
 */
using UnityEngine;

public class bottletrigger : MonoBehaviour {

	public GameObject bottlemagic;
	public AudioSource bottlesound;
	public UnityEngine.UI.Text bottles;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "bottle")
		{
			bottlemagic.SetActive (true);
			other.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("bottle",PlayerPrefs.GetInt ("bottle") + 1);
			PlayerPrefs.SetInt ("currentbottle",PlayerPrefs.GetInt ("currentbottle") + 1);
			bottles.text = PlayerPrefs.GetInt ("currentbottle").ToString ();
			bottlesound.Play ();
			// Invoke finds setmagicfalse by its name string, so renaming the method stops the
			// hide; each pickup schedules its own call.
			Invoke ("setmagicfalse",1f);
		}
	}

	void setmagicfalse()
	{
		bottlemagic.SetActive (false);
	}
}
