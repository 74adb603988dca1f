/*
 * Drives the main-menu scene through the Game helpers and checks what the player sees and what
 * ends up in PlayerPrefs. Most tests build their start state with Menu, optionally passing a video
 * flag and an action that seeds prefs. They then click buttons by name and assert which objects
 * are shown, which pref values changed and which texts are displayed. Engine.Step and Engine.Run
 * advance frames and simulated seconds, so timed effects such as loading, tips, the roulette spin
 * and mission checks are observed only after enough time has passed. Static values such as
 * GlobalValue and the mainmenumanager fields are read directly to check results.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void StartUpShowsLoadingThenMenuAndPolicyOnce()
    {
        // Set before Engine.Reset and the first scene load, so start-up reads "0" for this run.
        Environment.SetEnvironmentVariable("SHOW_VIDEO_BUTTON", "0");
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // Seeds the stored record array with a 1 in its first slot. After one frame
        // GlobalValue.TheRecordNumber[0] must match, which shows start-up copies the stored array
        // into GlobalValue.
        PlayerPrefsExtend.SetIntArray("TheRecordNumber", 1, 0, 0, 0, 0, 0, 0, 0, 0, 0);
        GameScenes.Register();
        Engine.LoadScene(0);
        // A single frame is enough to show the loading panel but not the menu.
        Engine.Step();
        Assert.True(Shown("Canvas/Loading"));
        Assert.False(Shown("Canvas/MainMenu"));
        Assert.Equal(1, GlobalValue.TheRecordNumber[0]);
        // Half a simulated second lets loading finish and hands over to the main menu, with Pearl
        // as the first character displayed.
        Engine.Run(0.5f);
        Assert.False(Shown("Canvas/Loading"));
        Assert.True(Shown("Canvas/MainMenu") && Shown("Canvas/CharachterSelection/Characters/Pearl"));
        Assert.False(Shown("addCoin") || Shown("addBottle") || Shown("panReward"));
        // The menu buttons stay hidden until the privacy policy is agreed. Clicking Agree must
        // both show them and store PrivacyPolicy as 1.
        Assert.False(Shown("menuBtns"));
        Click("Agree");
        Assert.True(Shown("menuBtns"));
        Assert.Equal(1, Pref("PrivacyPolicy"));
        Assert.Equal(0, Engine.exceptions);

        // Rebuilding with video flag "1" and the policy already accepted shows the reward buttons
        // and menuBtns at once, and the Agree prompt does not appear.
        Menu("1", () => Set("PrivacyPolicy", 1));
        Assert.True(Shown("addCoin") && Shown("addBottle") && Shown("panReward") && Shown("menuBtns"));
        Assert.False(Shown("Agree"));
    }

    [Fact]
    public void ArrowsCycleEachTabBothWaysAndShowPurchaseState()
    {
        // The clicks trace the character order: Pearl, then Right gives Stefani, two Lefts from
        // Stefani give Jasper, and Right from Jasper returns to Pearl, so the three wrap both
        // ways. Owned items show Select, and unowned ones show their Buy button and price instead.
        Menu();
        Click("Right");
        Assert.True(Shown("Stefani") && Shown("BuyStefani") && Shown("StefaniPrice"));
        Assert.False(Shown("Pearl") || Shown("Select"));
        Click("Left");
        Click("Left");
        Assert.True(Shown("Jasper") && Shown("BuyJasper"));
        Assert.False(Shown("BuyStefani"));
        Click("Right");
        Assert.True(Shown("Pearl") && Shown("Select"));
        Assert.False(Shown("BuyJasper") || Shown("BuyStefani"));

        // BuyCab3 is marked owned before opening the cab tab. Left from Cab1 therefore lands on an
        // owned Cab3 with Select, while Cab2, two steps right, is still for sale.
        Set("BuyCab3", 1);
        Click("CabsTab");
        Assert.True(Shown("SelectionImage2") && Shown("Cab1"));
        Assert.False(Shown("Characters") || Shown("SelectionImage1"));
        Click("Left");
        Assert.True(Shown("Cab3") && Shown("Select"));
        Assert.False(Shown("BuyCab3") || Shown("BuyCab2"));
        Click("Right");
        Assert.True(Shown("Cab1"));
        Click("Right");
        Assert.True(Shown("Cab2") && Shown("BuyCab2") && Shown("Cab2Price"));
        Assert.False(Shown("Select"));

        // Only two goggles take part in the cycle: from Goggle1, Left goes to Goggle2 and Left
        // again returns to Goggle1, and Goggle3 is never shown.
        Click("GoggleTab");
        Click("Right");
        Assert.True(Shown("Goggle1") && Shown("Select"));
        Click("Left");
        Assert.True(Shown("Goggle2") && Shown("BuyGoggle2"));
        Click("Left");
        Assert.True(Shown("Goggle1"));
        Assert.False(Shown("Goggle2") || Shown("Goggle3") || Shown("BuyGoggle2"));
    }

    /// <summary>
    /// Each row gives the clicks that reach the item, its buy button, the currency and price, the
    /// pref key that records ownership, the tip shown when funds are short and how long that tip
    /// stays up.
    /// </summary>
    [Theory]
    [InlineData("Right", "BuyStefani", "coins", 2000, "BuyStefani", "NotEnoughCoins", 1f)]
    [InlineData("Left", "BuyJasper", "coins", 4000, "BuyJasper", "NotEnoughCoins", 1f)]
    [InlineData("CabsTab Right", "BuyCab2", "bottle", 20, "BuyCab2", "NotEnoughBottles", 0.5f)]
    [InlineData("CabsTab Left", "BuyCab3", "bottle", 40, "BuyCab3", "NotEnoughBottles", 0.5f)]
    [InlineData("GoggleTab Right", "BuyGoggle2", "bottle", 40, "BuyGoogle2", "NotEnoughBottles", 0.5f)]
    public void BuyPaysWhenEnoughElseShowsTipAndChangesNothing(string browse, string button, string currency, int price, string bought, string tip, float tipTime)
    {
        // Starting one unit short of the price, the purchase must fail. The tip appears, balance
        // and ownership stay as they were, and the tip disappears after tipTime seconds.
        Menu(prefs: () => Set(currency, price - 1));
        foreach (string name in browse.Split(' ')) Click(name);
        Click(button);
        Assert.True(Shown(tip));
        Assert.Equal((price - 1, 0), (Pref(currency), Pref(bought)));
        Engine.Run(tipTime);
        Assert.False(Shown(tip));

        // Topping up to price + 5 makes the buy succeed and leaves exactly 5; for example, Stefani
        // at 2000 goes from 2005 to 5. Ownership becomes 1 and the item offers Select instead of
        // its buy button.
        Set(currency, price + 5);
        Click(button);
        Assert.Equal((5, 1), (Pref(currency), Pref(bought)));
        Assert.True(Shown("Select"));
        Assert.False(Shown(button));
    }

    [Fact]
    public void SelectTakesBoughtItemsFallsBackOtherwiseAndBackReturns()
    {
        // Only Cab2 is owned here. With Stefani displayed but not bought, Select leaves the
        // character index at 0. After BuyStefani and BuyGoogle2 are granted, the same kind of
        // selection yields 1 for character and goggle.
        Menu(prefs: () => Set("BuyCab2", 1));
        Click("Right");
        Click("CabsTab");
        Click("Left");
        Click("Right");
        Click("GoggleTab");
        Click("Select");
        Assert.Equal((0, 1, 0), (mainmenumanager.charachternum, mainmenumanager.cabnum, mainmenumanager.gogglenum));
        Assert.True(Shown("LevelSElection"));
        Assert.False(Shown("CharachterSelection"));
        Click("BackToCharacters");
        Assert.True(Shown("CharachterSelection"));
        Assert.False(Shown("LevelSElection"));
        Set("BuyStefani", 1);
        Set("BuyGoogle2", 1);
        Click("Left");
        Click("Left");
        Click("Select");
        Assert.Equal((1, 1, 1), (mainmenumanager.charachternum, mainmenumanager.cabnum, mainmenumanager.gogglenum));
        Click("BackToCharacters");
        Click("BackToMenu");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("CharachterSelection"));
        Click("Agree");
        Click("Play");
        Click("Select");
        // Starting level 1 loads the level scene, and after one frame its counter text reads the
        // label for level 1.
        Click("Level1");
        Engine.Step();
        Assert.Equal("第 1 关", Text("LevelCount"));
    }

    [Fact]
    public void LevelsUpToUnlockStatusPlusOneOpenTheLevel()
    {
        // With unlockstatus 3, levels 1 to 4 (status + 1) are clickable and levels 5 to 15 show
        // their Lock child. For example, i = 4 gives interactable true with the lock hidden, and i
        // = 5 gives the opposite.
        Menu(prefs: () => Set("unlockstatus", 3));
        Click("Select");
        for (int i = 1; i <= 15; i++)
        {
            Assert.Equal(i <= 4, GameObject.Find("Level" + i).GetComponent<Button>().interactable);
            Assert.Equal(i > 4, GameObject.Find("Level" + i).transform.Find("Lock").gameObject.activeSelf);
        }
        Click("Level4");
        Engine.Step();
        Assert.Equal("Level", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(4, mainmenumanager.levelnum);
        Assert.True(Shown("Level4") && Shown("ChooseControl"));

        // At status 15, status + 1 would be 16, which has no button. Level15 must be open and
        // Engine.exceptions must stay 0.
        Menu(prefs: () => Set("unlockstatus", 15));
        Click("Select");
        Assert.True(GameObject.Find("Level15").GetComponent<Button>().interactable);
        Assert.Equal(0, Engine.exceptions);
    }

    [Fact]
    public void TotalsShowPrefsAndFreeGiftsPay()
    {
        // Totals show the seeded prefs as text. The three gift buttons add 500 coins, 10 bottles
        // and 100 keys, so coins 7 becomes 507, bottles 2 become 12 and keys 3 become 103.
        Menu(prefs: () => { Set("coins", 7); Set("keys", 3); Set("bottle", 2); });
        Assert.Equal(("7", "3", "2"), (Text("TotalCoins"), Text("TotalKeys"), Text("Totalbottles")));
        Click("addCoin");
        Click("addBottle");
        Click("addKey");
        Assert.Equal((507, 12, 103), (Pref("coins"), Pref("bottle"), Pref("keys")));
        Assert.Equal("507", Text("TotalCoins"));
    }

    [Theory]
    [InlineData("1")]
    [InlineData("0")]
    public void RouletteLandsOnARewardAndPaysIt(string video)
    {
        // Runs once with video "1" and once with "0". Only the first must log the interstitial
        // video call when Spin is pressed.
        Menu(video, () => Set("PrivacyPolicy", 1));
        Click("RouletteBtn");
        // The wheel has six segments, and Spin stays hidden until 1.3 s after opening.
        Assert.Equal(6, GameObject.Find("Rotater").transform.childCount);
        Assert.False(Shown("Spin"));
        Engine.Run(1.3f);
        Click("Spin");
        Assert.Equal(video == "1", Output.ToString().Contains("[SDK] show_Inter_Video_Ad 6"));
        Assert.False(Shown("RouletteBack"));
        // During the 9 s spin the back button is hidden. The payout is 100, 200 or 300 coins, and
        // the wheel's final z angle must fall in that prize's arc: 0 to 180 for 100, 180 to 288
        // for 200, and 288 to 360 for 300.
        Engine.Run(9f);
        int won = Pref("coins");
        Assert.Contains(won, new[] { 100, 200, 300 });
        Assert.Equal("金币 " + won, Text("RouletteUI/RewardView/Name"));
        float angle = GameObject.Find("Rotater").transform.localRotation.eulerAngles.z;
        float from = won == 100 ? 0 : won == 200 ? 180 : 288;
        Assert.InRange(angle, from, from + (won == 100 ? 180 : won == 200 ? 108 : 72));
        // 2.5 s later the coin total is refreshed, the reward view closes, and Spin and
        // RouletteBack return.
        Engine.Run(2.5f);
        Assert.Equal(won.ToString(), Text("TotalCoins"));
        Assert.True(Shown("Spin") && Shown("RouletteBack"));
        Assert.False(Shown("RouletteUI/RewardView"));
        Click("RouletteBack");
        Assert.False(Shown("RouletteUI"));
    }

    /// <summary>
    /// Each row holds the number of missions already completed, that mission's requirements as
    /// pref/value pairs, and the pref that receives the reward with its value afterwards. The
    /// reward pref can also be a requirement; for example, row 0 seeds coins at 250 and expects
    /// 750, a payout of 500.
    /// </summary>
    [Theory]
    [InlineData(0, "coins 250 bottle 2 Magnet 1", "coins", 750)]
    [InlineData(1, "coins 750 Magnet 4 SkateBoard 2", "bottle", 2)]
    [InlineData(2, "coins 1000 bottle 4 SkateBoard 12 BuyStefani 1", "keys", 3)]
    [InlineData(3, "coins 2500 bottle 6 BuyJasper 1 BuyCab2 1", "coins", 3500)]
    [InlineData(4, "coins 5000 bottle 10", "bottle", 15)]
    [InlineData(5, "coins 10000", "coins", 15000)]
    [InlineData(6, "coins 50000 BuyCab3 1", "coins", 60000)]
    [InlineData(7, "coins 1000000 BuyGoogle2 1", "coins", 1020000)]
    [InlineData(8, "coins 5000000 bottle 50", "coins", 5025000)]
    public void EachMissionCompletesAtItsThresholdOnce(int done, string needs, string reward, int paid)
    {
        string[] n = needs.Split(' ');
        for (int i = 0; i < n.Length; i += 2)
        {
            // For each requirement i, that one is seeded one below its threshold and the rest at
            // it. For row 0 with i = 0 this gives coins 249, bottle 2 and Magnet 1. Opening
            // Missions must then leave missioncompleted unchanged and the same mission set shown.
            Menu(prefs: () => { Set("missioncompleted", done); for (int j = 0; j < n.Length; j += 2) Set(n[j], int.Parse(n[j + 1]) - (i == j ? 1 : 0)); });
            GameObject.Find("Canvas").transform.Find("Missions").gameObject.SetActive(true);
            Engine.Step();
            Assert.Equal(done, Pref("missioncompleted"));
            Assert.True(Shown("MissionSet" + (done + 1)));
        }
        // With every requirement met, the next mission set replaces the current one and the reward
        // is paid.
        Menu(prefs: () => { Set("missioncompleted", done); for (int j = 0; j < n.Length; j += 2) Set(n[j], int.Parse(n[j + 1])); });
        // For the first mission, building the menu alone sets showed1 to 1 before Missions is
        // opened.
        if (done == 0) Assert.Equal(1, Pref("showed1"));
        GameObject.Find("Canvas").transform.Find("Missions").gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal((done + 1, paid), (Pref("missioncompleted"), Pref(reward)));
        Assert.True(Shown("MissionSet" + (done + 2)));
        Assert.False(Shown("MissionSet" + (done + 1)));
        // Reloading the scene and reopening Missions must leave the reward unchanged, so each
        // mission pays only once.
        Engine.LoadScene(0);
        Engine.Run(0.6f);
        GameObject.Find("Canvas").transform.Find("Missions").gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal(paid, Pref(reward));
    }

    [Fact]
    public void CompletedDailiesAreHidden()
    {
        // Only dailies whose pref is 1 are hidden, and the other five stay visible.
        Menu(prefs: () => { Set("daily1", 1); Set("daily7", 1); });
        for (int i = 1; i <= 7; i++) Assert.Equal(i != 1 && i != 7, Shown("Daily" + i));
    }

    [Fact]
    public void DailyRewardVideoPaysAMultipleOfFive()
    {
        Menu();
        // The video reward is shown in RewardValue and credited to coins, so coins must equal it.
        // It must be a multiple of 5 between 20 and 100.
        Click("panReward");
        int reward = int.Parse(Text("RewardValue"));
        Assert.True(Shown("RewardUI"));
        Assert.Equal(0, reward % 5);
        Assert.InRange(reward, 20, 100);
        Assert.Equal(reward, Pref("coins"));
    }

    [Fact]
    public void OneMusicObjectLivesAcrossScenes()
    {
        // The music manager found in the menu must be the same object after entering level 1 and
        // after returning home through pause. The active scene must hold exactly one root object
        // of that name, so no second copy is left behind.
        Menu();
        GameObject music = GameObject.Find("QWaterPartyMusicManager");
        Level(1);
        Assert.Same(music, GameObject.Find("QWaterPartyMusicManager"));
        Click("Pause");
        Click("PauseHome");
        Engine.Run(0.1f);
        Assert.Single(UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects(), go => go.name == "QWaterPartyMusicManager");
        Assert.Same(music, GameObject.Find("QWaterPartyMusicManager"));
    }
}
