/*
 * Ends a level when this object's trigger meets a collider tagged "End". It turns off both control
 * modes, raises the saved "unlockstatus" to at least the current level number and starts the
 * player's fall animation. While move is set, FixedUpdate slides the player toward Endcube.
 * EndDrop then plays the splash and rain effects on a timer, stops the movement, shows the
 * complete panel, copies LevelManager's coin count and asks Service to show ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    bool move;
    public GameObject player,Endcube;
    public GameObject sidecam,backcam;
    Animator anim;
    public GameObject LevelCompletePannal;
    public AudioSource watersplash;
    public GameObject rain,rainimage;
	public int CompleteCoin;
	public static LevelComplete instance;
    Service service;
    void Start()
    {
		service = Camera.main.GetComponent<Service>();
        instance = this;
    }
 void FixedUpdate()
    {
        if (move)
        {
            player.transform.position = Vector3.MoveTowards(player.transform.position, Endcube.transform.position, 1.5f * Time.deltaTime);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "End")
        {
            if (other.tag == "End")
            {
                choosecontrol.touch = false;
                choosecontrol.tilt = false;
                // Mathf.Max keeps replaying an earlier level from lowering saved progress.
                PlayerPrefs.SetInt("unlockstatus", Mathf.Max(PlayerPrefs.GetInt("unlockstatus"), mainmenumanager.levelnum));
                anim = player.GetComponent<Animator>();
                anim.SetBool("fall", true);
                move = true;
                StartCoroutine(EndDrop());
            }
        }         
    }
    IEnumerator EndDrop()
    {
        yield return new WaitForSeconds(3.2f);
        watersplash.Play();
        rain.SetActive(true);
        
        yield return new WaitForSeconds(1.2f);
        rainimage.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        move = false;
        LevelCompletePannal.SetActive(true);
		CompleteCoin = LevelManager.instance.CoinNum;
        service.CallShowAds();
    }
}
