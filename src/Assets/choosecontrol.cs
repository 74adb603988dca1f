/*
 * Pauses the game almost completely until the player picks tilt or touch control. The choice is
 * stored in static flags, and the on-screen left and right buttons are shown only for touch.
 */
using UnityEngine;

public class choosecontrol : MonoBehaviour {
    /// <summary>
    /// These are static, so their values belong to the class rather than to this object, and they
    /// stay set after this object is gone.
    /// </summary>
    public static bool touch, tilt;
	// Use this for initialization
	void Start () {
        left.SetActive (false);
        right.SetActive (false);
        // A scale of 0.001 slows time about a thousandfold without fully stopping it; both choices
        // restore it to 1.
        Time.timeScale = 0.001f;
	}
    public void Tilt ()
    {
        tilt = true;
        touch = false;
        Time.timeScale = 1f;
        choosecontrolpannal.SetActive (false);
        left.SetActive (false);
        right.SetActive (false);
    }
    public void Touch()
    {
        touch = true;
        tilt = false;
        Time.timeScale = 1f;
        choosecontrolpannal.SetActive (false);
        left.SetActive (true);
        right.SetActive (true);
    }
    public GameObject choosecontrolpannal, left, right;
}
