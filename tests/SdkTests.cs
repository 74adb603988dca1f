/*
 * Checks the menu's calls into the SDK and the callbacks that come back through the Service
 * component on the main camera. Clicks write lines prefixed "[SDK]" to Output, which the tests
 * search. The callbacks are then invoked directly to simulate the SDK's answer, and PlayerPrefs
 * show whether coins or records changed.
 */
using UnityEngine;
using Xunit;
using static Game;

public class SdkTests
{
    /// <summary>
    /// Looked up on every access, so it follows the main camera of the scene currently loaded.
    /// </summary>
    static Service Service => Camera.main.GetComponent<Service>();

    [Fact]
    public void PurchasesReachTheSdkUnpaidChangesNothingPaidAddsCoins()
    {
        Menu(prefs: () => { Set("PrivacyPolicy", 1); Set("coins", 10); });
        Click("ShopBtn");
        for (int i = 1; i <= 5; i++)
        {
            Click("Buy" + i);
            Assert.Contains($"[SDK] SDKPay {i} {i}", Output.ToString());
        }
        Click("Buy9");
        Click("Restore");
        Assert.Contains("[SDK] SDKPay 9 9", Output.ToString());
        Assert.Contains("[SDK] check_Budan_Now", Output.ToString());
        // Without a callback nothing is paid, and the record array key is not even created.
        Assert.Equal(10, Pref("coins"));
        Assert.False(PlayerPrefs.HasKey("TheRecordNumber"));

        int[] packs = { 500, 1000, 5000, 10000, 20000 };
        // A pay callback of "true" adds the pack that was clicked last. For example, Buy3 adds
        // packs[2] = 5000 to 10, giving 5010.
        for (int i = 2; i <= 5; i++)
        {
            Set("coins", 10);
            Click("Buy" + i);
            Service.GetPayCallback("true");
            Assert.Equal(10 + packs[i - 1], Pref("coins"));
        }
        Set("coins", 10);
        // A Budan callback of "3" pays like pack 3. A later "true" pay callback with no new Buy
        // click adds nothing.
        Service.GetBudanCallback("3");
        Assert.Equal(5010, Pref("coins"));
        Service.GetPayCallback("true");
        Assert.Equal(5010, Pref("coins"));
    }

    [Fact]
    public void FirstPackRecordsItselfAndHidesItsButton()
    {
        Menu(prefs: () => Set("PrivacyPolicy", 1));
        Click("ShopBtn");
        // The first pack also sets slot 0 of the record array in both GlobalValue and prefs, and
        // it hides Buy1 while Buy2 stays.
        Click("Buy1");
        Service.GetPayCallback("true");
        Assert.Equal(500, Pref("coins"));
        Assert.Equal(1, GlobalValue.TheRecordNumber[0]);
        Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber")[0]);
        Assert.False(Shown("Buy1"));
        Assert.True(Shown("Buy2"));
    }

    [Fact]
    public void CommentPaysCoinsOrRecordsTheNewLevel()
    {
        Menu(prefs: () => Set("PrivacyPolicy", 1));
        // Comment pays 5000 coins without writing records. CommentLevel pays nothing more but sets
        // record slot 6 and opens the comment dialog with argument 2.
        Click("Comment");
        Assert.Equal(5000, Pref("coins"));
        Assert.False(PlayerPrefs.HasKey("TheRecordNumber"));
        Click("CommentLevel");
        Assert.Equal(5000, Pref("coins"));
        Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber")[6]);
        Assert.Contains("[SDK] show_Cm_Dialog 2", Output.ToString());
    }

    [Fact]
    public void ExchangeCodeIsRefusedAndAnAcceptedIdPays()
    {
        Menu(prefs: () => { Set("PrivacyPolicy", 1); Set("coins", 1); });
        Click("Cdkey");
        Assert.Contains("[SDK] show_Ex_Dialog", Output.ToString());
        Assert.Equal(1, Pref("coins"));
        // Opening the exchange dialog pays nothing, and an accepted id "7" adds 3500.
        Service.GetEx_ID("7");
        Assert.Equal(3501, Pref("coins"));
    }

    [Fact]
    public void SwitchesLandInGlobalValueAndNoticesReachTheSdk()
    {
        Menu("0", () => Set("PrivacyPolicy", 1));
        Assert.Equal((0, 1), (GlobalValue.VideoAppear, GlobalValue.CommentAppear));
        // The three switches are set to 9 first, so the values asserted after the clicks must have
        // been written by the buttons.
        GlobalValue.GetNoTest_BL = GlobalValue.GetShowAdsLevel = GlobalValue.UITypeAppear = 9;
        foreach (string button in new[] { "NoTestBL", "ShowAdsLevel", "UIType", "ShowAds", "CheckAgain", "InMenu", "InGame", "Toast", "MoreGame", "InfoBtn" })
            Click(button);
        Assert.Equal((0, 0, 1), (GlobalValue.GetNoTest_BL, GlobalValue.GetShowAdsLevel, GlobalValue.UITypeAppear));
        foreach (string call in new[] { "show_Inter_Ad", "checkSendFlag_Again", "in_Maps_Screen", "in_Game_Screen", "showToast 你好", "JD_MoreGame" })
            Assert.Contains("[SDK] " + call, Output.ToString());
        Assert.True(Shown("Information"));
    }

    [Fact]
    public void BackExitsOnlyWithLevelSelectionClosed()
    {
        Menu();
        Click("Select");
        // Back is ignored while level selection is open, and it quits once selection is closed.
        Sdk.UnityPlayerActivity.BackPressed();
        Assert.False(Engine.quit);
        Click("BackToCharacters");
        Sdk.UnityPlayerActivity.BackPressed();
        Assert.True(Engine.quit);
    }
}
