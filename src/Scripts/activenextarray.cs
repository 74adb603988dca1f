using UnityEngine;

public class activenextarray : MonoBehaviour {

	public GameObject NextCoinarray;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			// This object stays active, so a later player contact triggers again.
			NextCoinarray.SetActive (true);
			gameObject.SetActive (true);
		}
	}
}
