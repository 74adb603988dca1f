using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class LevelTests
{
    static GameObject Player => GameObject.Find("Player");
    static float Speed => Player.GetComponent<SplineWalker>().Speed;

    [Fact]
    public void LevelStartsWithItsSkyTextSaveButtonsAndTheMenuChoices()
    {
        Menu("0", () => { Set("unlockstatus", 5); Set("BuyJasper", 1); Set("BuyCab3", 1); Set("BuyGoogle2", 1); });
        Click("Left");
        Click("CabsTab");
        Click("Left");
        Click("Left");
        Click("Left");
        Click("GoggleTab");
        Click("Left");
        Level(3);
        Assert.Equal("第 3 关", Text("LevelCount"));
        Assert.Equal("Skybox3", RenderSettings.skybox.name);
        Assert.True(Shown("Level3") && Shown("Cab/Jasper") && Shown("Cab/Cab3") && Shown("Cab/Goggle2") && Shown("Track/Park") && Shown("Track/L1"));
        Assert.False(Shown("Level1") || Shown("Cab/Pearl") || Shown("Cab/Cab1") || Shown("Cab/Goggle1"));
        Transform fail = GameObject.Find("Canvas").transform.Find("FailPanel");
        Assert.True(fail.Find("KeySave").gameObject.activeSelf);
        Assert.False(fail.Find("VideoSave").gameObject.activeSelf);
        Assert.Equal(0, Engine.exceptions);
    }

    [Fact]
    public void SpawnersShowTheirItemOneTimeInFive()
    {
        Menu();
        int[] shown = new int[4];
        for (int run = 0; run < 200; run++)
        {
            Random.InitState(run);
            Engine.LoadScene(1);
            Engine.Step();
            string[] items = { "RandomKey", "RandomKey1", "RandomHeart", "RandomKey2" };
            for (int i = 0; i < 4; i++) if (Shown(items[i])) shown[i]++;
        }
        foreach (int n in shown) Assert.InRange(n, 20, 60);
    }

    [Fact]
    public void ControlChoiceWaitsThenTouchOrTiltSteer()
    {
        Menu();
        Click("Select");
        Click("Level1");
        Engine.Step();
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(Shown("ChooseControl"));
        Click("Touch");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("LeftArrow") && Shown("RightArrow"));
        Assert.False(Shown("ChooseControl"));
        Input.SetTouch(0);
        Engine.Run(3);
        Assert.InRange(Player.transform.eulerAngles.z, 15, 23);
        Input.SetTouch(null);

        Click("Pause");
        Click("PauseRestart");
        Engine.Step();
        Click("Tilt");
        Assert.False(Shown("LeftArrow") || Shown("RightArrow"));
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Engine.Run(2);
        Input.acceleration = Vector3.zero;
        Assert.InRange(Player.transform.eulerAngles.z, 344, 346);
    }

    [Fact]
    public void PlayerRunsSpeedsUpCameraFollowsAndTriggersShowWhatIsNext()
    {
        Menu(prefs: () => Set("daily1", 1));
        Level(1);
        Engine.Run(2);
        float z = Player.transform.position.z;
        Assert.InRange(z, 1.9f, 2.1f);
        Transform cam = Camera.main.transform;
        Assert.True(cam.position.z < z && cam.position.y > 0);
        Assert.InRange(cam.forward.z, 0.5f, 1f);
        Assert.NotNull(System.Attribute.GetCustomAttribute(typeof(SmoothFollow), typeof(AddComponentMenu)));
        Hit("speedup");
        Assert.Equal(6, Speed);
        Hit("nextarray");
        Assert.True(Shown("CoinArray2"));
        Hit("nextchar");
        Assert.True(Shown("Char2"));
        Assert.False(Shown("Char1"));
        Assert.Equal((0, 1), (Pref("charunlock"), Pref("charunlock1")));
    }

    [Fact]
    public void PickUpsCountAndTheirEffectsEnd()
    {
        Menu();
        Level(1);
        Hit("coins");
        Hit("bottle");
        Hit("key");
        Assert.Equal((1, 1, 1), (Pref("coins"), Pref("bottle"), Pref("keys")));
        Assert.Equal(("1", "1"), (Text("Coins"), Text("Bottles")));
        Engine.Step();
        Assert.Equal("1", Text("Keys"));
        Assert.True(GameObject.Find("CoinSound").GetComponent<AudioSource>().isPlaying && Shown("BottleMagic"));
        Engine.Run(1);
        Assert.False(Shown("BottleMagic"));

        Hit("Bucket");
        Assert.True(Shown("WaterDroplets"));
        Engine.Run(2);
        Assert.False(Shown("WaterDroplets"));

        Hit("Magnet");
        MeshRenderer hand = GameObject.Find("hand").GetComponent<MeshRenderer>();
        Assert.True(hand.enabled && Shown("MagnetImage") && Shown("MagnetEffect"));
        GameObject coin = GameObject.Find("Coin2");
        coin.transform.position = hand.transform.position + new Vector3(0.8f, 0, 0);
        Engine.Run(0.1f);
        Assert.InRange(Vector3.Distance(coin.transform.position, hand.transform.position), 0, 0.5f);
        Engine.Run(9.9f);
        Assert.False(hand.enabled || Shown("MagnetImage") || Shown("MagnetEffect"));
        Assert.Equal(1, Pref("Magnet"));

        Hit("SkateBoard");
        Assert.False(Shown("Player/Cab"));
        Engine.Run(0.7f);
        Assert.True(Shown("SkateBoardPlayer") && Shown("SkateBoardImage"));
        Engine.Run(10.7f);
        Assert.False(Shown("SkateBoardPlayer") || Shown("SkateBoardImage"));
        Assert.True(Shown("Player/Cab"));
        Assert.Equal(1, Pref("SkateBoard"));

        Hit("heart");
        Hit("Barrier");
        Assert.False(Shown("Heart1"));
        Engine.Run(2);
        Assert.Equal(1, Speed);
        Assert.Equal(0, Engine.exceptions);
    }

    [Fact]
    public void FirstBarrierStopsAndRunsOnSecondFails()
    {
        Menu();
        Level(1, "Tilt");
        Hit("Barrier");
        Assert.Equal(0, Speed);
        Assert.False(Shown("Heart1") || choosecontrol.tilt);
        Assert.True(GameObject.Find("Cab").GetComponent<Animator>().GetBool("hurt"));
        Engine.Run(2);
        Assert.Equal(1, Speed);
        Assert.True(choosecontrol.tilt);
        Assert.False(choosecontrol.touch || Shown("FailPanel"));

        Hit("heart");
        Assert.True(Shown("Heart1"));
        Assert.Equal(0, Barrier.hurt);

        Hit("Barrier");
        Engine.Run(2);
        Hit("Barrier");
        Assert.False(Shown("Heart1") || Shown("Heart2"));
        Engine.Run(1);
        Assert.True(Shown("FailPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("[SDK] show_Inter_Ad", Output.ToString());
    }

    [Fact]
    public void EndUnlocksTheLevelShowsCompleteAndVideoTriplesCoins()
    {
        Menu();
        Level(1);
        Hit("coins");
        Hit("coins");
        Hit("End");
        Assert.Equal(1, Pref("unlockstatus"));
        Assert.True(Player.GetComponent<Animator>().GetBool("fall"));
        Assert.False(choosecontrol.touch || choosecontrol.tilt);
        Engine.Run(3.3f);
        Assert.True(GameObject.Find("WaterSplash").GetComponent<AudioSource>().isPlaying && Shown("Rain"));
        Engine.Run(2);
        Assert.True(Shown("RainImage") && Shown("CompletePanel"));
        Assert.Contains("[SDK] show_Inter_Ad", Output.ToString());
        Click("VideoThree");
        Assert.Equal("6", Text("Coins"));
        Assert.Equal(8, Pref("coins"));

        Click("CompleteHome");
        Engine.Run(0.6f);
        Click("Select");
        Assert.True(GameObject.Find("Level2").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(GameObject.Find("Level3").GetComponent<UnityEngine.UI.Button>().interactable);

        Set("unlockstatus", 2);
        Click("Level1");
        Engine.Step();
        Click("Touch");
        Hit("End");
        Assert.Equal(2, Pref("unlockstatus"));
    }

    [Fact]
    public void PauseResumeAndPanelsLoadTheRightScene()
    {
        Menu(prefs: () => Set("unlockstatus", 13));
        Level(14);
        Click("Pause");
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Click("Resume");
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Click("Pause");
        Click("PauseRestart");
        Engine.Step();
        Assert.True(Shown("Level14"));
        GameObject.Find("Canvas").transform.Find("CompletePanel").gameObject.SetActive(true);
        Click("Next");
        Engine.Step();
        Assert.True(Shown("Level15") && Shown("ChooseControl"));
        GameObject.Find("Canvas").transform.Find("CompletePanel").gameObject.SetActive(true);
        Click("Next");
        Engine.Step();
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("0", 2, true)]
    [InlineData("0", 0, false)]
    [InlineData("1", 0, true)]
    public void SaveMeSpendsAKeyOrAVideoElseShowsNotEnough(string video, int keys, bool saved)
    {
        Menu(video, () => Set("keys", keys));
        Level(1);
        Hit("Barrier");
        Engine.Run(2);
        Hit("Barrier");
        Engine.Run(1);
        Click(video == "1" ? "VideoSave" : "KeySave");
        Assert.Equal(saved, !Shown("FailPanel"));
        Assert.Equal(saved ? 1f : 0f, Time.timeScale);
        Assert.Equal(System.Math.Max(keys - 1, 0), Pref("keys"));
        Assert.Equal(!saved, Shown("NotEnoughKeys"));
        Assert.Equal(!saved, Output.ToString().Contains("[SDK] showToast 钥匙不足"));
        if (saved)
        {
            Engine.Run(2);
            Assert.Equal(1, Speed);
            Assert.True(choosecontrol.touch);
        }
        else
        {
            Click("NotEnoughBack");
            Assert.False(Shown("NotEnoughKeys"));
        }
    }
}
