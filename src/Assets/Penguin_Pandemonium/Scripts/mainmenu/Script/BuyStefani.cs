/*
 * Keeps the bought state of one character as a PlayerPrefs flag and mirrors it on screen every
 * frame, showing select instead of buy controls once bought; buying spends 2000 saved coins or
 * briefly shows a not-enough-coins notice.
 */
using UnityEngine;

public class BuyStefani : MonoBehaviour
{
    public GameObject Select,BuyText,Buy,buyjaspertext,buyjasperbutton,NotEnoughcoins;
    
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("BuyStefani") == 1)
        {
            Select.SetActive(true);
            BuyText.SetActive(false);
            Buy.SetActive(false);
        }
        else
        {
            Select.SetActive(false);
            BuyText.SetActive(true);
            Buy.SetActive(true);
        }

        buyjasperbutton.SetActive(false);
        buyjaspertext.SetActive(false);
    }

    public void BuyStefaniCharachter()
    {
        if (PlayerPrefs.GetInt("coins") >= 2000)
        {
            PlayerPrefs.SetInt("BuyStefani", 1);
            // The balance is read again here, so 2500 saved coins become 500.
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 2000);
        }
        else
        {
            NotEnoughcoins.SetActive(true);
            // The notice hides after one second.
            Invoke("HideTips",1f);
        }
    }

    public void HideTips()
    {
        NotEnoughcoins.SetActive(false);
    }
    
}
