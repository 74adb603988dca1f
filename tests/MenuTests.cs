using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void M1_StartUpShowsLoadingThenMenuAndPolicyOnce()
    {
        Environment.SetEnvironmentVariable("SHOW_VIDEO_BUTTON", "0");
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefsExtend.SetIntArray("TheRecordNumber", 1, 0, 0, 0, 0, 0, 0, 0, 0, 0);
        GameScenes.Register();
        Engine.LoadScene(0);
        Engine.Step();
        Assert.True(Shown("Canvas/Loading"));
        Assert.False(Shown("Canvas/MainMenu"));
        Assert.Equal(1, GlobalValue.TheRecordNumber[0]);
        Engine.Run(0.5f);
        Assert.False(Shown("Canvas/Loading"));
        Assert.True(Shown("Canvas/MainMenu") && Shown("Canvas/CharachterSelection/Characters/Pearl"));
        Assert.False(Shown("addCoin") || Shown("addBottle") || Shown("panReward"));
        Assert.False(Shown("menuBtns"));
        Click("Agree");
        Assert.True(Shown("menuBtns"));
        Assert.Equal(1, Pref("PrivacyPolicy"));
        Assert.Equal(0, Engine.exceptions);

        Menu("1", () => Set("PrivacyPolicy", 1));
        Assert.True(Shown("addCoin") && Shown("addBottle") && Shown("panReward") && Shown("menuBtns"));
        Assert.False(Shown("Agree"));
    }
}
