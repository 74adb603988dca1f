/*
 * Shows the saved coin total in a UI text every frame and exposes button handlers. Two of them
 * call Service.CallVideo on the main camera with 1 or 2, and GetKey adds 100 keys directly.
 */
using UnityEngine;

public class TotalCoins : MonoBehaviour {
	public static TotalCoins instance;

	public UnityEngine.UI.Text totalcoins;
	private Service service;
	// Use this for initialization
	void Start () {
		// instance is assigned in Start, so it is null until this object's Start has run.
		instance = this;
		service = Camera.main.GetComponent<Service> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		totalcoins.text = PlayerPrefs.GetInt ("coins").ToString ();
	}
	
	public void GetCoins()
	{
		service.CallVideo (1);
	}

	public void GetEnergyDrinks()
	{
		service.CallVideo (2);
	}

	public void GetKey()
	{
		PlayerPrefs.SetInt ("keys", PlayerPrefs.GetInt ("keys") + 100);
	}
}
