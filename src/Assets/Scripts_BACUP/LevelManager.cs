/*
 * Runs one level scene, showing the level chosen by mainmenumanager.levelnum, which is 1-based, so
 * level 3 uses Levels[2] and skyboxes[2]. On start it resets the per-run coin and bottle counts
 * and picks key or video revive buttons from GlobalValue.VideoAppear. Button handlers pause,
 * resume, revive, restart, advance or go home by scene index.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
	public GameObject[] Levels;
	public Material[] skyboxes;
	public GameObject pausepannal;
	public GameObject FailPanal;
	public GameObject NotEnoughKeys;
	public GameObject loadingpanal;
	public Text LevelCountText;

    public GameObject KeySave;
    public GameObject VideoSave;
    public GameObject VideoThree;

	public Text Coins;
	public int CoinNum;
	public static LevelManager instance;
	void Start()
	{ 
		instance = this;
        // VideoAppear values other than 0 or 1 leave all three revive buttons in their scene
        // state.
        if (GlobalValue.VideoAppear == 1)
        {
            KeySave.SetActive(false);
            VideoSave.SetActive(true);
            VideoThree.SetActive(true);
        }
        else if (GlobalValue.VideoAppear == 0)
        {
            KeySave.SetActive(true);
            VideoSave.SetActive(false);
            VideoThree.SetActive(false);
        }
        Time.timeScale = 1;
        AudioListener.volume = 1;
		Levels [mainmenumanager.levelnum - 1].SetActive (true);
		PlayerPrefs.SetInt ("currentcoin", 0);
		PlayerPrefs.SetInt ("currentbottle", 0);
        RenderSettings.skybox = skyboxes [mainmenumanager.levelnum - 1];
        LevelCountText.text = "第 "+mainmenumanager.levelnum.ToString()+" 关";
    }

	void Update()
	{
		// Reparsed every frame from the coin label, so the label must always hold a plain integer
		// or int.Parse throws.
		CoinNum = int.Parse (Coins.text);
	}

	public void ThreeCoins()
	{
		Camera.main.GetComponent<Service> ().CallVideo (5);
	}

	public void Next()
	{
		loadingpanal.SetActive (true);
		// Levels 1 to 14 advance and reload scene 1, while finishing level 15 goes to scene 0 with
		// levelnum unchanged.
		if (mainmenumanager.levelnum < 15) {
			mainmenumanager.levelnum++;
			Application.LoadLevel (1);
		} else {
			Application.LoadLevel(0);
		}
	}

	public void Home()
	{
        Time.timeScale = 1;
        AudioListener.volume = 1;
		Application.LoadLevel (0);
	}

	public void Restart()
	{
		loadingpanal.SetActive (true);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.LoadLevel (1);
	}

	public void Pause()
	{
        // Resume, Home, Restart and a key revive set time scale and volume back to 1.
        Time.timeScale = 0;
        AudioListener.volume = 0;
		pausepannal.SetActive (true);
	}

	public void Resume()
	{
        Time.timeScale = 1;
        AudioListener.volume = 1;
        pausepannal.SetActive (false);
	}

	public void SaveMe()
	{
        if (GlobalValue.VideoAppear == 1)
        {
            Camera.main.GetComponent<Service>().CallVideo(3);
        }
		else if (GlobalValue.VideoAppear == 0)
		{
		// Spends one saved key, and one current key only while that count is positive.
		if (PlayerPrefs.GetInt ("keys") >= 1) {
			FailPanal.SetActive (false);
			PlayerPrefs.SetInt ("keys", PlayerPrefs.GetInt ("keys") - 1);
			if (PlayerPrefs.GetInt ("currentkeys") > 0) {
				PlayerPrefs.SetInt ("currentkeys", PlayerPrefs.GetInt ("currentkeys") - 1);
			}
                Time.timeScale = 1;
                AudioListener.volume = 1;
            }
            else {
				NotEnoughKeys.SetActive (true);
				Camera.main.GetComponent<Service> ().CallShowToast ("钥匙不足");
			}
		}
	}

	public void BackFromNotEnoughCoins()
    {
		NotEnoughKeys.SetActive (false);
	}
}
