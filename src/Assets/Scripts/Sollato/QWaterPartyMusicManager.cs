/*
 * Keeps one music object alive across scene loads; a later copy destroys its own object.
 */
using UnityEngine;

public class QWaterPartyMusicManager : MonoBehaviour {
	public static QWaterPartyMusicManager instance;

	// Use this for initialization
	void Start () {
		if(instance != null)
		{
			Destroy(this.gameObject);
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
}
