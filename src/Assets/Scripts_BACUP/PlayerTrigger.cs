/*
 * Collects coins on contact. A trigger from a "coins"-tagged collider hides the coin and adds one
 * to both the lifetime "coins" total and the "currentcoin" count in PlayerPrefs. It then shows
 * "currentcoin" in the Coin text and plays the coin sound.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour {
	public static int control = 0;

	public AudioSource coinaudio;
	public GameObject PlayerCube;
	private Animator anim;
	public int hurt;
	public GameObject[] hearts;
	public GameObject[] Lvls;
	public UnityEngine.UI.Text Coin;




	
	void Start ()
	{
		anim = gameObject.GetComponent<Animator> ();
	
	}

	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "coins")
		{
			// Deactivating the coin stops it from triggering and being counted again.
			other.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt ("coins") + 1);
			PlayerPrefs.SetInt ("currentcoin",PlayerPrefs.GetInt ("currentcoin") + 1);
			Coin.text = PlayerPrefs.GetInt ("currentcoin").ToString ();
			coinaudio.Play ();
		}

	}
}
