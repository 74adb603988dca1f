/*
 * Shows either a Select control or a buy price and button, depending on whether the "BuyJasper"
 * PlayerPrefs flag is 1. Update redraws this every frame, so a purchase takes effect on the next
 * frame. Buying costs 4000 coins, and a failed purchase flashes a tip for one second.
 */
using UnityEngine;

public class buyjasper : MonoBehaviour {
    public GameObject Select, BuyText, Buy, buystefanitext, buystefanibutton, NotEnoughCoins;
    
    void Update () {

        // A missing key reads as 0, so Jasper starts unbought.
        if (PlayerPrefs.GetInt ("BuyJasper") == 1) {
            Select.SetActive (true);
            BuyText.SetActive (false);
            Buy.SetActive (false);
        } else {
            Select.SetActive (false);
            BuyText.SetActive (true);
            Buy.SetActive (true);
        }
        // The Stefani purchase controls are hidden every frame, whatever the flag says.
        buystefanitext.SetActive (false);
        buystefanibutton.SetActive (false);
    }
    public void BuyJasperCharachter ()
    {
        if(PlayerPrefs.GetInt("coins") >= 4000)
        {
            PlayerPrefs.SetInt ("BuyJasper",1);
            // Example: with 5000 coins, the flag becomes 1 and 1000 coins remain.
            PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 4000);
        }else
        {
            NotEnoughCoins.SetActive (true);
            // Invoke finds the method by its name string, so renaming HideTips breaks the hiding.
            Invoke ("HideTips", 1f);
        }
    }
    public void HideTips ()
    {
        NotEnoughCoins.SetActive (false);
    }
}
