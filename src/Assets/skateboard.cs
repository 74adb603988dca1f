/*
 * Touching a "SkateBoard"-tagged object swaps the cab player for a skateboard player for ten
 * seconds, with a 0.7-second magic effect covering each swap. The static time counts up only while
 * skateboardcarry is set, and each pickup adds one to the PlayerPrefs "SkateBoard" total.
 */
using UnityEngine;

public class skateboard : MonoBehaviour {
    public GameObject SkateBoardPlayer, CabPlayer, magic;
    bool skateboardcarry;
    public static float time = 0;
    public AudioSource magicsound;
    public GameObject SkateBoardImage;
    // Use this for initialization
    void Start () {
        time = 0f;
    }

    // Update is called once per frame
    void Update () {
		
	}
    private void FixedUpdate()
    {
        if(skateboardcarry)
        {
            time += 1 * Time.deltaTime;

            // Once ten seconds pass, the effect plays, the skateboard player hides and magicfalse
            // restores the cab player 0.7 s later.
            if(time>=10f)
            {
                skateboardcarry = false;
                magic.SetActive (true);
                SkateBoardPlayer.SetActive(false);
                magicsound.Play();
                time = 0f;
                SkateBoardImage.SetActive(false);
                Invoke("magicfalse", 0.7f);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "SkateBoard")
        {
            other.gameObject.SetActive(false);
            CabPlayer.SetActive(false);
            magic.SetActive(true);
            magicsound.Play();
            if(SkateBoardImage.activeSelf)
            {
                SkateBoardImage.SetActive(false);
            }
            SkateBoardImage.SetActive(true);
            // Carrying starts only after the 0.7 s effect, so FixedUpdate does not count time
            // until then.
            Invoke("ActiveSkateboard", 0.7f);
            PlayerPrefs.SetInt("SkateBoard", PlayerPrefs.GetInt("SkateBoard") + 1);
        }
    }
    void ActiveSkateboard()
    {
        magic.SetActive(false);
        skateboardcarry = true;
        SkateBoardPlayer.SetActive(true);
    }

    private void magicfalse()
    {
        magic.SetActive(false);
        CabPlayer.SetActive(true);
    }
}
