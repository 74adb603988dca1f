/*
 * Runs the main menu. A half-second loading screen gives way to the main menu and character
 * selection. Left and right buttons cycle through items in three categories: characters, cabs and
 * goggles. Confirming stores the chosen item indices in static fields, and picking a level loads
 * scene build index 1. indexForThreeModel selects the category, and indexForPlayers selects the
 * item within it. Purchases are checked against PlayerPrefs flags only on confirm, so a shown but
 * unbought item falls back to index 0. The reward buttons follow GlobalValue.VideoAppear every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenumanager : MonoBehaviour {
    public GameObject MainMenu, LevelSelection, Loading, CharachterSelectionScene, addCoin, addBottle, panReward;
    public GameObject[] Players, Cabs, Gogglles, SelectionImages, Selections;
    public GameObject menuBtns;
    /// <summary>
    /// Position within the current category. Switching category does not reset it, so it may carry
    /// over from the previous category.
    /// </summary>
    private int indexForPlayers;
    /// <summary>
    /// 0 means characters, 1 cabs and 2 goggles. Only the three selection methods below set it.
    /// </summary>
    private int indexForThreeModel;
    /// <summary>
    /// Being static, these survive Application.LoadLevel; cabmanager reads cabnum when the next
    /// scene starts.
    /// </summary>
    public static int charachternum,cabnum,gogglenum;
    public static int levelnum = 0;
    // Use this for initialization
    void Start () {
        Camera.main.GetComponent<Service>().CallVideoAppeared ();
        Camera.main.GetComponent<Service>().CallCommentAppeared ();
        Loading.SetActive (true);
        // Invoke calls GoToMain by its name string, so renaming that private method silently stops
        // the menu from opening.
        Invoke ("GoToMain", 0.5f);
        indexForThreeModel = 0;
        // Setting this here makes the first frame already match. A VideoAppear value other than 0
        // or 1 leaves the objects as the scene placed them.
        if (GlobalValue.VideoAppear == 1) {
            addBottle.SetActive (true);
            addCoin.SetActive (true);
            panReward.SetActive (true);
        } else if (GlobalValue.VideoAppear == 0) {
            addBottle.SetActive (false);
            addCoin.SetActive (false);
            panReward.SetActive (false);
        }

    }
    void Update ()
    {
        // Repeated every frame, so a change to VideoAppear while the menu is open shows or hides
        // the reward buttons at once.
        if (GlobalValue.VideoAppear == 1) {
            addBottle.SetActive (true);
            addCoin.SetActive (true);
            panReward.SetActive (true);
        } else if (GlobalValue.VideoAppear == 0) {
            addBottle.SetActive (false);
            addCoin.SetActive (false);
            panReward.SetActive (false);
        }
    }
    public void waitforPolicy ()
    {	    
        // Acts only the first time. Once the flag is 1, later calls do nothing, and an absent key
        // reads as 0.
        if (PlayerPrefs.GetInt ("PrivacyPolicy") == 0) {
            PlayerPrefs.SetInt ("PrivacyPolicy", 1);
            menuBtns.SetActive (true);
        }
    }
    private void GoToMain(){
        Camera.main.GetComponent<Service>().CallVideoAppeared();
        Camera.main.GetComponent<Service>().CallCommentAppeared();
        Loading.SetActive(false);
        MainMenu.SetActive(true);
        CharachterSelectionScene.SetActive(true);
        // Always reopens on the character category with index 0.
        Charachterselection();
    }
    public void SelectCharachter ()
    {
        // The checks run in order and the first match wins. Players[0] needs no purchase. Example:
        // Players[1] is active but BuyStefani is 0, so every test fails and charachternum becomes
        // 0.
        if (Players [0].activeSelf) {
            charachternum = 0;
        } else if (Players [1].activeSelf && PlayerPrefs.GetInt ("BuyStefani") == 1) {
            charachternum = 1;
        } else if (Players[2].activeSelf && PlayerPrefs.GetInt("BuyJasper")==1)
        {
            charachternum = 2;
        }else
        {
            charachternum = 0;
        }

        if (Cabs [0].activeSelf) {
            cabnum = 0;
        } else if (Cabs [1].activeSelf && PlayerPrefs.GetInt ("BuyCab2") == 1) {
            cabnum = 1;
        } else if (Cabs [2].activeSelf && PlayerPrefs.GetInt ("BuyCab3") == 1) {
            cabnum = 2;
        } else {
            cabnum = 0;
        }
        // Goggles have only two choices, and the second requires the "BuyGoogle2" flag.
        if (Gogglles [0].activeSelf) {
            gogglenum = 0;
        } else if (Gogglles [1].activeSelf && PlayerPrefs.GetInt("BuyGoogle2")==1) {
            gogglenum = 1;
        } else {
            gogglenum = 0;
        }
        CharachterSelectionScene.SetActive(false);
        LevelSelection.SetActive(true);
        Camera.main.GetComponent<Service>().CallVideoAppeared();
        Camera.main.GetComponent<Service>().CallCommentAppeared();
    }
    public void SelectLevel (int i)
    {
        // levelnum is set before the load, so the next scene can read it from the static field.
        levelnum = i;
        Loading.SetActive (true);
        Application.LoadLevel (1);
    }

	public void LeftClick () {
        // Steps backward with wrap-around. Characters and cabs go from 0 to 2, and goggles from 0
        // to 1. Example: for cabs, an index of 0 becomes -1, is wrapped to 2, and Cab3 is shown.
        switch(indexForThreeModel)
        {
            case 0:
                indexForPlayers--;
                if (indexForPlayers < 0)
                {
                    indexForPlayers = 2;
                }
                if(indexForPlayers == 1)
                {
                    Stefani();
                }
                if (indexForPlayers == 2)
                {
                    Jasper();
                }
                if(indexForPlayers==0)
                {
                    Pearl();
                }
                break;
            case 1:
                indexForPlayers--;
                if (indexForPlayers < 0)
                {
                    indexForPlayers = 2;
                }
                if (indexForPlayers == 1)
                {
                    Cab2();
                }
                if (indexForPlayers == 2)
                {
                    Cab3();
                }

                if (indexForPlayers == 0)
                {
                    Cab1();
                }
                break;
            case 2:
                indexForPlayers--;

                // Goggles wrap to 1 because only two goggle models are cycled.
                if (indexForPlayers < 0)
                {
                    indexForPlayers = 1;
                }
                if (indexForPlayers == 1)
                {
                    Goggle2();
                }

                if (indexForPlayers == 0)
                {
                    Goggle1();
                }
                break;
        }
	}
    public void RgihtClick()
    {
        switch (indexForThreeModel)
        {
            case 0:
                indexForPlayers++;

                // Example: after choosing cab index 2, switching to goggles and pressing right
                // gives 3. That is above 1, so it wraps to 0 and shows Goggle1.
                if (indexForPlayers > 2)
                {
                    indexForPlayers = 0;
                }

                if (indexForPlayers == 1)
                {
                    Stefani();
                }
                if (indexForPlayers == 2)
                {
                    Jasper();
                }

                if (indexForPlayers == 0)
                {
                    Pearl();
                }
                break;
            case 1:
                indexForPlayers++;

                if (indexForPlayers > 2)
                {
                    indexForPlayers = 0;
                }
                if (indexForPlayers == 1)
                {
                    Cab2();
                }
                if (indexForPlayers == 2)
                {
                    Cab3();
                }
                if (indexForPlayers == 0)
                {
                    Cab1();
                }

                break;
            case 2:
                indexForPlayers++;

                if (indexForPlayers > 1)
                {
                    indexForPlayers = 0;
                }
                if (indexForPlayers == 1)
                {
                    Goggle2();
                }
                if (indexForPlayers == 0)
                {
                    Goggle1();
                }
                break;
        }
    }
    /// <summary>
    /// Each of these methods leaves exactly one model active, and SelectCharachter reads that
    /// active model through activeSelf.
    /// </summary>
    public void Pearl()
    {
        Players[0].SetActive(true);
        Players[1].SetActive(false);
        Players[2].SetActive(false);
    }

    public void Jasper()
    {
        Players[0].SetActive(false);
        Players[1].SetActive(false);
        Players[2].SetActive(true);
    }
    public void Stefani()
    {
        Players[0].SetActive(false);
        Players[2].SetActive(false);
        Players[1].SetActive(true);
    }
    public void Cab1()
    {
        Cabs[0].SetActive(true);
        Cabs[1].SetActive(false);
        Cabs[2].SetActive(false);
    }
    public void Cab2()
    {
        Cabs[0].SetActive(false);
        Cabs[1].SetActive(true);
        Cabs[2].SetActive(false);
    }
    public void Cab3()
    {
        Cabs[0].SetActive(false);
        Cabs[1].SetActive(false);
        Cabs[2].SetActive(true);
    }
    /// <summary>
    /// Deactivating index 2 requires Gogglles to hold at least three elements.
    /// </summary>
    public void Goggle1()
    {
        Gogglles[0].SetActive(true);
        Gogglles[1].SetActive(false);
        Gogglles[2].SetActive(false);
    }

    public void Goggle2()
    {
        Gogglles[0].SetActive(false);
        Gogglles[1].SetActive(true);
    }
    /// <summary>
    /// Switches to the character category, keeping the tab image and panel at the same index
    /// active.
    /// </summary>
    public void Charachterselection()
    {
        indexForThreeModel = 0;
        SelectionImages[0].SetActive(true);
        SelectionImages[1].SetActive(false);
        SelectionImages[2].SetActive(false);
        Selections[0].SetActive(true);
        Selections[1].SetActive(false);
        Selections[2].SetActive(false);
    }
    public void CabsSelection()
    {
        indexForThreeModel = 1;
        SelectionImages[0].SetActive(false);
        SelectionImages[1].SetActive(true);
        SelectionImages[2].SetActive(false);
        Selections[0].SetActive(false);
        Selections[1].SetActive(true);
        Selections[2].SetActive(false);
    }
    public void GoggleSelection()
    {
        indexForThreeModel = 2;
        SelectionImages[0].SetActive(false);
        SelectionImages[1].SetActive(false);
        SelectionImages[2].SetActive(true);
        Selections[0].SetActive(false);
        Selections[1].SetActive(false);
        Selections[2].SetActive(true);
    }
    /// <summary>
    /// Reverses the panel swap that SelectCharachter made. The chosen static indices are kept until
    /// the next confirm.
    /// </summary>
    public void backfromlevelselection ()
    {
        Camera.main.GetComponent<Service> ().CallVideoAppeared ();
        Camera.main.GetComponent<Service> ().CallCommentAppeared ();
        LevelSelection.SetActive (false);
        CharachterSelectionScene.SetActive (true);
    }
    /// <summary>
    /// Shows the main menu again and hides the selection screen, with no change to the stored
    /// choices.
    /// </summary>
    public void backfromcharachterselection ()
    {
        MainMenu.SetActive (true);
        CharachterSelectionScene.SetActive (false);
    }
}
