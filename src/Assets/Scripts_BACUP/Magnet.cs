/*
 * Gives the player a timed coin magnet. Touching an object tagged "Magnet" hides that pickup,
 * plays a sound, counts the pickup in PlayerPrefs and sets magnetCarry. While magnetCarry is set,
 * Update shows the "hand" mesh and the magnet image and refreshes the coin list, and FixedUpdate
 * pulls nearby coins toward the hand. After about 10 seconds FixedUpdate clears the flag, and
 * Update then hides the hand mesh and image every frame.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

	public Transform player;
	public float Speed;
	private bool magnetCarry = false;
	private float time;
	public GameObject[] COINS;
	public GameObject handmagnet;
	public GameObject magneteffect;
	public AudioSource magnetaudio;
	public GameObject magnetimage;
	// Use this for initialization
	void Start () {
	COINS =	GameObject.FindGameObjectsWithTag ("coins");
		handmagnet = GameObject.FindGameObjectWithTag ("hand");
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!(magnetCarry))
		{
			// The hand is looked up again every frame instead of being cached, so an active object
			// tagged "hand" with a MeshRenderer must exist here.
			handmagnet = GameObject.FindGameObjectWithTag ("hand");
			handmagnet.GetComponent<MeshRenderer> ().enabled = false;
			magnetimage.SetActive (false);

		}

		else if(magnetCarry)
		{
			COINS =	GameObject.FindGameObjectsWithTag ("coins");
			handmagnet = GameObject.FindGameObjectWithTag ("hand");
			handmagnet.GetComponent<MeshRenderer> ().enabled = true;
			magnetimage.SetActive (true);
		}

		else
		{
		}
	
	
	}

	void FixedUpdate()
	{
		if(magnetCarry)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so time counts game
			// seconds; at a 0.02 step, 500 steps reach 10.
			time += 1.0f *Time.deltaTime;
			if(time >= 10.0f)
			{
				magnetCarry = false;
				time = 0.0f;
				magneteffect.SetActive (false);
			}

			// The pull loop still runs once on the step that ends the magnet, because the loop
			// sits inside the same branch as the timeout check.
			foreach(GameObject coin in COINS)
			{
			handmagnet = GameObject.FindGameObjectWithTag ("hand");
			if(handmagnet != null)
			{			
			float dist = Vector3.Distance (handmagnet.transform.position, coin.transform.position);
			// Only coins closer than 1 unit to the hand move, at 4 units per second along the
			// straight line toward it.
			if(dist < 1)
			{
			coin.gameObject.transform.Translate((handmagnet.transform.position - coin.transform.position).normalized * 4.0f * Time.deltaTime,Space.World);
			}
			}

			}



		}



	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Magnet")
		{
			if(magnetimage.activeSelf)
			{
			magnetimage.SetActive (false);
			}
			other.gameObject.SetActive (false);
			magnetaudio.Play ();
			magnetCarry = true;
			handmagnet = GameObject.FindGameObjectWithTag ("hand");
			handmagnet.GetComponent<MeshRenderer> ().enabled = true;
			magneteffect.SetActive (true);
			// Adds to the lifetime magnet count that ManageMissionSets compares against its
			// thresholds.
			PlayerPrefs.SetInt ("Magnet", PlayerPrefs.GetInt ("Magnet") + 1);

		}
	}
}
