/*
 * Bridges the game to the Android activity for payments, videos, comment dialogs, ads, screen
 * changes and exit, and applies the results to saved progress. Each Call method fetches
 * UnityPlayer's currentActivity and invokes a named Java method on it. The Get methods take a
 * string, parse it, and either store the value in GlobalValue or grant coins, items and unlocks
 * through PlayerPrefs. Three static order numbers carry what a request was for from a Call method
 * to its Get method, with 99 meaning nothing is pending. The file also declares spline enums,
 * including a flags enum for gizmos.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SgLib;
using UnityEngine.Events;
using System;

public class Service : MonoBehaviour {

	public static Service instance;

	public static bool UnityEditor;

    /// <summary>
    /// Pending payment order. It holds 1 to 5 or 9 after a CallPay method and is reset to 99 by a
    /// successful GetPayCallback. A false reply leaves it set.
    /// </summary>
    private static int order_num = 99;              // Service Py Callback order num

    /// <summary>
    /// Pending video reward kind. CallVideo sets it, GetVideoCallback reads it, and it is 99 when
    /// none is pending.
    /// </summary>
    public static int order_num1 = 99;

    /// <summary>
    /// Pending comment reward kind. CallComment sets it, GetCmCallback reads it, and it is 99 when
    /// none is pending.
    /// </summary>
    public static int order_num2 = 99;

    /// <summary>
    /// Scratch coin total: it is read from the "coins" key, increased, then written back.
    /// </summary>
    private int _Coin;

    /// <summary>
    /// Level-selection panel cached in Awake. GameExit asks the activity to exit only while this
    /// panel is hidden.
    /// </summary>
    private GameObject levelSelected;


    /// <summary>
    /// Restores the saved record flags, unpauses time and asks the activity whether the video and
    /// comment buttons should show. It expects a Canvas object with a direct child named
    /// LevelSElection.
    /// </summary>
    private void Awake()
	{
        GlobalValue.TheRecordNumber = PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10);
        // Starts the scene unpaused even if timeScale was left at 0.
        Time.timeScale = 1f;
        CallVideoAppeared();
        CallCommentAppeared();

        GameObject canvas = GameObject.Find("Canvas");
        levelSelected = canvas.transform.Find("LevelSElection").gameObject;
    }
	#region Java Call

    /// <summary>
    /// Starts purchase 1. It records order 1 before calling SDKPay with the item index, so
    /// GetPayCallback knows what to grant. CallPay2 to CallPay9 differ only in the order number.
    /// </summary>
    public void CallPay1(int index)
    {
        // Only works in the Android player, where currentActivity is the running activity that
        // exposes the Java methods called throughout this class.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 1;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay2(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 2;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay3(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 3;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay4(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 4;
        jo.Call("SDKPay", index, order_num);
    }

    public void CallPay5(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 5;
        jo.Call("SDKPay", index, order_num);
    }

    /// <summary>
    /// Order 9 has no branch in GetPayCallback, so a successful reply only clears the pending
    /// order.
    /// </summary>
    public void CallPay9(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 9;
        jo.Call("SDKPay", index, order_num);
    }
    /// <summary>
    /// Applies a payment result. str must parse with bool.Parse (true or false in any case),
    /// otherwise it throws. A false result grants nothing. By order, 1 gives 500 coins plus a flag,
    /// 2 gives 1000, 3 gives 5000, 4 gives 10000 and 5 gives 20000.
    /// </summary>
    public void GetPayCallback(string str)
    {
        bool succeeded = bool.Parse(str);
        if (succeeded == true)
        {
            if (order_num == 1)
            {
                _Coin = PlayerPrefs.GetInt("coins", 0);
                _Coin += 500;
                PlayerPrefs.SetInt("coins", _Coin);
                // Marks record slot 0 and saves the whole array so the purchase persists. The Buy1
                // button is then hidden, which needs the shop clone hierarchy to be present under
                // Canvas.
                GlobalValue.TheRecordNumber[0] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
                GameObject canvas = GameObject.Find("Canvas");
                GameObject buy = canvas.transform.Find("MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1").gameObject;
                buy.SetActive(false);
            }
            else if (order_num == 2)
            {
                _Coin = PlayerPrefs.GetInt("coins", 0);
                _Coin += 1000;
                PlayerPrefs.SetInt("coins", _Coin);
            }
            else if (order_num == 3)
            {
                _Coin = PlayerPrefs.GetInt("coins", 0);
                _Coin += 5000;
                PlayerPrefs.SetInt("coins", _Coin);
            }
            else if (order_num == 4)
            {
                _Coin = PlayerPrefs.GetInt("coins", 0);
                _Coin += 10000;
                PlayerPrefs.SetInt("coins", _Coin);
            }
            else if (order_num == 5)
            {
                _Coin = PlayerPrefs.GetInt("coins", 0);
                _Coin += 20000;
                PlayerPrefs.SetInt("coins", _Coin);
            }
            // Clearing the order means a repeated true reply grants nothing more.
            order_num = 99;
        }
    }

    /// <summary>
    /// Tells the activity that the menu screen is showing. CallInGame does the same for the game
    /// screen.
    /// </summary>
    public void CallInMenu()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("in_Maps_Screen");
    }

    public void CallInGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("in_Game_Screen");
    }

    /// <summary>
    /// Shows an interstitial video for reward kind num. The kind is kept in order_num1 until a
    /// successful GetVideoCallback.
    /// </summary>
    public void CallVideo(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num1 = num;
        jo.Call("show_Inter_Video_Ad", order_num1);
    }

    /// <summary>
    /// Applies a video result by kind: 1 gives 500 coins, 2 gives 10 bottles, 3 closes the fail
    /// panel, 5 doubles the level coins, 6 spins the roulette and 7 shows a daily reward. Other
    /// kinds grant nothing. GetInt without a default reads 0 for a missing key.
    /// </summary>
    public void GetVideoCallback(string str)
    {
        bool succeeded = bool.Parse(str);
        if (succeeded == true)
        {
            if (order_num1 == 1)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 500);
            }
            else if (order_num1 == 2)
            {
                PlayerPrefs.SetInt("bottle", PlayerPrefs.GetInt("bottle") + 10);
            }
            else if (order_num1 == 3)
            {
                // The key is added and then spent at once. With 0 keys saved, the count goes 0 to
                // 1 to 0, the fail panel closes, and time and sound resume.
                PlayerPrefs.SetInt("keys", PlayerPrefs.GetInt("keys") + 1);
                if (PlayerPrefs.GetInt("keys") >= 1)
                {
                    LevelManager.instance.FailPanal.SetActive(false);
                    PlayerPrefs.SetInt("keys", PlayerPrefs.GetInt("keys") - 1);
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                }
            }
                
            
            else if (order_num1 == 5) // double coins
            {
                // With CompleteCoin 30 and displayed text "100", the result is 100 + 30 × 2 = 160.
                // That value is shown and also added to the saved coins. int.Parse needs the Coins
                // text to be plain digits.
                int num = LevelComplete.instance.CompleteCoin;
                int coins = int.Parse(LevelManager.instance.Coins.text);
                coins = coins + num * 2;
                LevelManager.instance.Coins.text = coins.ToString();
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coins);
            }            
            else if (order_num1 == 6)  // Roulette
            {
                RouletteUI.instance.StartSpinRoulette();
            }
            else if (order_num1 == 7)  // Daily Reward
            {
                int reward = DailyRewardController.Instance.GetRandomReward();
                // Integer division rounds down to a multiple of 5: a reward of 23 becomes 23 / 5 *
                // 5 = 20.
                RewardUIManager.instance.ShowRewardUI(reward / 5 * 5);
            }

            order_num1 = 99;
        }
    }
    /// <summary>
    /// Opens the comment dialog for reward kind num, which is held in order_num2 for GetCmCallback.
    /// </summary>
    public void CallComment(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num2 = num;
        jo.Call("show_Cm_Dialog", order_num2);
    }
    /// <summary>
    /// On a true result, grants kind 1 (5000 coins) or kind 2 (record slot 6 set and saved). It
    /// then clears the pending kind and asks again whether the comment button should show.
    /// </summary>
    public void GetCmCallback(string str)
    {
        bool succeeded = bool.Parse(str);
        if (succeeded == true)
        {
            if (order_num2 == 1) // Get 5000 coins
            {
                _Coin = PlayerPrefs.GetInt("coins", 0);
                _Coin += 5000;
                PlayerPrefs.SetInt("coins", _Coin);
            }
            else if (order_num2 == 2) // Get newlevel
            {
                GlobalValue.TheRecordNumber[6] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
            }

            order_num2 = 99;
            CallCommentAppeared();
        }
    }

    /// <summary>
    /// Asks the activity about the video button. GetValueOfVideoCallback stores a numeric answer in
    /// GlobalValue.VideoAppear.
    /// </summary>
    public void CallVideoAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Video_Button");
    }
    public void GetValueOfVideoCallback(string str)
    {
        // int.Parse throws on null or non-numeric text, so every integer reply handled here must
        // be plain digits.
        int num = int.Parse(str);
        GlobalValue.VideoAppear = num;
    }
    public void CallCommentAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Cm_Button");
    }
    public void GetValueOfCommentCallback(string str)
    {
        int num = int.Parse(str);
        GlobalValue.CommentAppear = num;
    }
    public void CallCdkey()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("show_Ex_Dialog");
    }
    /// <summary>
    /// Grants 500 coins per step of num: 1 gives 500, 7 gives 3500 and 10 gives 5000. The total is
    /// written once, after the branch.
    /// </summary>
    public void GetEx_ID(string str)
    {
        int num = int.Parse(str);
        if (num == 1)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 500;
        }
        else if (num == 2)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 1000;
        }
        else if (num == 3)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 1500;
        }
        else if (num == 4)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 2000;
        }
        else if (num == 5)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 2500;
        }
        else if (num == 6)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 3000;
        }
        else if (num == 7)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 3500;
        }
        else if (num == 8)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 4000;
        }
        else if (num == 9)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 4500;
        }
        else if (num == 10)
        {
            _Coin = PlayerPrefs.GetInt("coins", 0);
            _Coin += 5000;
        }
        PlayerPrefs.SetInt("coins", _Coin);
    }


    /// <summary>
    /// 没测试, 百分比
    /// </summary>
    public void CallGetNoTest_BL()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_NoTest_BL");
    }
    /// <summary>
    /// Stores the answer to CallGetNoTest_BL as an integer in GlobalValue.GetNoTest_BL.
    /// </summary>
    public void GetPercentCallback(string str)
    {
        int num = int.Parse(str);
        GlobalValue.GetNoTest_BL = num;
    }


    /// <summary>
    /// 补单
    /// </summary>
    public void CallBudan()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("check_Budan_Now");
    }
    /// <summary>
    /// Treats a non-zero value as a payment order to replay. The value becomes order_num and is
    /// granted as a successful purchase, so "3" adds 5000 coins. A value of 0 applies nothing.
    /// </summary>
    public void GetBudanCallback(string str)
    {
        int num = int.Parse(str);
        if (num != 0)
        {
            order_num = num;
            GetPayCallback("true");
        }
    }


    public void CallShowAdsLevel()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Ad_Level");
    }
    /// <summary>
    /// Stores the level number from CallShowAdsLevel in GlobalValue.GetShowAdsLevel.
    /// </summary>
    public void GetShowAdsLevel(string str)
    {
        int num = int.Parse(str);
        GlobalValue.GetShowAdsLevel = num;
    }
    public void CallShowAds()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("show_Inter_Ad");
    }
    public void CallCheckAgain()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("checkSendFlag_Again");
    }


    /// <summary>
    /// Passes str0 unchanged to the activity's showToast method.
    /// </summary>
    public void CallShowToast(string str0)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showToast", str0);
    }

    /// <summary>
    /// In menuW, it requests the UI type but branches on the GlobalValue.UITypeAppear already
    /// stored, because CallUIType does not set it. A value of 1 loads "New Scene", 2 loads "New
    /// Scene 1", and anything else stays put. In MainScene, it asks the activity to exit only while
    /// level selection is hidden. Other scenes ignore the call.
    /// </summary>
    public void GameExit()
    {
        if (SceneManager.GetActiveScene().name == "menuW")
        {
            CallUIType();
            if (GlobalValue.UITypeAppear == 1)
            {
                SceneManager.LoadScene("New Scene");
            }
            else if (GlobalValue.UITypeAppear == 2)
            {
                SceneManager.LoadScene("New Scene 1");
            }
                
        }
        else if (SceneManager.GetActiveScene().name == "MainScene")
        {
            if (!levelSelected.activeSelf)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("gameExit");
            }
        }


    }

    public void OpenMoreGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("JD_MoreGame");
    }

    /// <summary>
    /// Asks the activity for the UI type. GetUIType stores the integer answer for GameExit to read.
    /// </summary>
    public void CallUIType()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_UI_Type");
    }
    public void GetUIType(string str)
    {
        int num = int.Parse(str);
        GlobalValue.UITypeAppear = num;
    }

    /// <summary>
    /// Shows the Information panel under Canvas if it exists. A missing panel is skipped, but
    /// Canvas itself must exist.
    /// </summary>
    public void OpenInfo()
    {
        GameObject canvas = GameObject.Find("Canvas");
        Transform information = canvas.transform.Find("Information");
        if (information != null)
        {
            information.gameObject.SetActive(true);
        }
    }
    #endregion
}
/// <summary>
/// These enums are at global scope, unlike CurvyUpdateMethod, which sits in the
/// FluffyUnderware.Curvy namespace.
/// </summary>
public enum CurvyClamping
{
    Clamp,
    Loop,
    PingPong
}
public enum CurvyInitialUpDefinition
{
    ControlPoint, 
    MinAxis 
}
public enum CurvyInterpolation { 
    Linear, 
    CatmulRom,
    TCB, 
    Bezier 
}



public enum CurvyOrientation { 
    None,
    Tangent,
    ControlPoints 
}

public enum CurvyOrientationSwirl { 
    None, 
    Segment, 
    Spline 
}

/// <summary>
/// Values start at 1 &lt;&lt; 1 = 2, leaving bit 0 unused. All = 65535 sets the low 16 bits, which
/// covers every named flag up to Network = 128.
/// </summary>
[Flags]
public enum CurvySplineGizmos {
    None = 0,
    Curve = 1 << 1,
    Approximation = 1 << 2,
    Tangents = 1 << 3,
    Orientation = 1 << 4,
    Labels = 1 << 5,
    UserValues = 1 << 6,
    Network = 1 << 7,
    All = 65535
}

public enum SplinePathCloneBuilderMode
{
	// Summary:
	//     Spline.CloneIndividual
	CloneIndividual,
	//
	// Summary:
	//     Spline.CloneGroup
	CloneGroup
}
