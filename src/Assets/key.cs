/*
 * Counts "key"-tagged pickups in two PlayerPrefs entries: a lifetime "keys" total and a
 * "currentkeys" count that Start resets to zero, which Update shows each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class key : MonoBehaviour {
    // Use this for initialization
    void Start () {
        PlayerPrefs.SetInt ("currentkeys",0);
    }
    void Update () {
        keys.text = PlayerPrefs.GetInt ("currentkeys").ToString ();
    }
    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "key")
        {
            other.gameObject.SetActive(false);
            // Never reset here, so it keeps growing across runs.
            PlayerPrefs.SetInt("keys", PlayerPrefs.GetInt("keys")+1);
            PlayerPrefs.SetInt ("currentkeys", PlayerPrefs.GetInt ("currentkeys") + 1);
            keysound.Play ();
            other.gameObject.SetActive(false);
        }
    }
    public Text keys;
    public AudioSource keysound;
}
