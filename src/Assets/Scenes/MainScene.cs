/*
 * Builds the menu scene from code. It makes a camera with Service, the music, the menu manager and
 * the daily reward controller. It then fills a canvas with the shop, the main menu, the character
 * and level selection screens, the roulette, the missions, information and reward popups, and a
 * group of SDK buttons. Most screens start inactive; a button lambda sets each one active, and its
 * close button only deactivates it again. Buttons call Service, mainmenumanager and the shop
 * scripts directly, and the lambdas capture the local objects built here.
 */
using UnityEngine;
using UnityEngine.UI;
using SgLib;
using static GameScenes;

// Scene 0, "MainScene": the menu, as its scene file lays it out.
public static class MainScene {
    public static void Build()
    {
        GameObject cam = Make("Main Camera", null, true, "MainCamera");
        cam.AddComponent<Camera>();
        // The same Service instance is captured by the shop, menu and SDK button handlers below.
        Service service = cam.AddComponent<Service>();
        GameObject music = Make("QWaterPartyMusicManager");
        music.AddComponent<AudioSource>();
        music.AddComponent<QWaterPartyMusicManager>();
        mainmenumanager manager = Make("MenuManager").AddComponent<mainmenumanager>();
        Make("DailyRewardController").AddComponent<DailyRewardController>();
        Transform canvas = Make("Canvas").transform;

        // Shop: Service looks its first pack up by this path
        Transform background = Make("MainMenuBackground", canvas).transform;
        GameObject shop = Make("Shop", background, false);
        Transform shopList = Make("MainMenuShop(Clone)", shop.transform).transform;
        // Each Buy button passes its own pack number to the matching CallPay method, so Buy9 calls
        // CallPay9(9).
        Btn("Buy1", Make("Commodity1", shopList).transform, () => service.CallPay1(1));
        Btn("Buy2", Make("Commodity2", shopList).transform, () => service.CallPay2(2));
        Btn("Buy3", Make("Commodity3", shopList).transform, () => service.CallPay3(3));
        Btn("Buy4", Make("Commodity4", shopList).transform, () => service.CallPay4(4));
        Btn("Buy5", Make("Commodity5", shopList).transform, () => service.CallPay5(5));
        Btn("Buy9", Make("Commodity9", shopList).transform, () => service.CallPay9(9));
        Btn("Restore", shop.transform, service.CallBudan);
        // Closing the shop only deactivates it; ShopBtn below reactivates the same object.
        Btn("ShopClose", shop.transform, () => shop.SetActive(false));

        manager.Loading = Label("Loading", canvas, "Loading...", false).gameObject;

        // Main menu: totals, free gifts, policy, menu buttons, daily tasks
        GameObject mainMenu = Make("MainMenu", canvas, false);
        manager.MainMenu = mainMenu;
        mainMenu.AddComponent<ManageMissionSets1>();
        TotalCoins coins = mainMenu.AddComponent<TotalCoins>();
        coins.totalcoins = Label("TotalCoins", mainMenu.transform, "0");
        mainMenu.AddComponent<TotalKeys>().keys = Label("TotalKeys", mainMenu.transform, "0");
        mainMenu.AddComponent<Totalbottles>().bottles = Label("Totalbottles", mainMenu.transform, "0");
        // addCoin and addBottle are kept on the manager as objects, while addKey is wired to
        // TotalCoins.GetKey but not stored.
        manager.addCoin = Btn("addCoin", mainMenu.transform, coins.GetCoins).gameObject;
        manager.addBottle = Btn("addBottle", mainMenu.transform, coins.GetEnergyDrinks).gameObject;
        Btn("addKey", mainMenu.transform, coins.GetKey);
        manager.panReward = Btn("panReward", mainMenu.transform, () => service.CallVideo(7)).gameObject;

        // A missing PrivacyPolicy key reads as 0, so on first run Policy is active and menuBtns
        // inactive; after a stored 1 it is the other way round.
        bool agreed = PlayerPrefs.GetInt("PrivacyPolicy") == 1;
        GameObject menuBtns = Make("menuBtns", mainMenu.transform, agreed);
        manager.menuBtns = menuBtns;
        GameObject policy = Make("Policy", mainMenu.transform, !agreed);
        // The lambda calls waitforPolicy before hiding the policy; it does not itself activate
        // menuBtns.
        Btn("Agree", policy.transform, () => { manager.waitforPolicy(); policy.SetActive(false); });

        GameObject dailies = Make("Dailies", mainMenu.transform);
        complete1 daily = dailies.AddComponent<complete1>();
        // Seven daily labels, Daily1 to Daily7, each numbered in its text, are all active in the
        // Dailies group.
        daily.daily = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            daily.daily[i] = Label("Daily" + (i + 1), dailies.transform, "每日任务 " + (i + 1)).gameObject;
        }

        // Both screens are built before the menu buttons; Play's lambda reads
        // manager.CharachterSelectionScene when tapped, and BuildCharacterSelection sets it here.
        BuildCharacterSelection(canvas, manager);
        BuildLevelSelection(canvas, manager);

        // The roulette gets the TotalCoins label's transform as its coin target.
        GameObject roulette = BuildRoulette(canvas, coins.totalcoins.transform);
        GameObject missions = Make("Missions", canvas, false);
        ManageMissionSets sets = missions.AddComponent<ManageMissionSets>();
        // Ten mission sets, MissionSet1 to MissionSet10, all start inactive.
        sets.MissionSets = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            sets.MissionSets[i] = Label("MissionSet" + (i + 1), missions.transform, "任务 " + (i + 1), false).gameObject;
        }
        Btn("MissionsClose", missions.transform, () => missions.SetActive(false));

        GameObject information = Make("Information", canvas, false);
        Btn("InformationClose", information.transform, () => information.SetActive(false));

        // RewardUIManager sits at the root, but its popup is under the canvas and starts hidden;
        // RewardClose only hides it again.
        RewardUIManager reward = Make("RewardUIManager").AddComponent<RewardUIManager>();
        reward.rewardUI = Make("RewardUI", canvas, false);
        reward.rewardValue = Label("RewardValue", reward.rewardUI.transform, "0");
        Btn("RewardClose", reward.rewardUI.transform, () => reward.rewardUI.SetActive(false));

        // All menu buttons are children of menuBtns and share its active state.
        Btn("Play", menuBtns.transform, () => manager.CharachterSelectionScene.SetActive(true));
        Btn("ShopBtn", menuBtns.transform, () => shop.SetActive(true));
        Btn("RouletteBtn", menuBtns.transform, () => roulette.SetActive(true));
        Btn("MissionsBtn", menuBtns.transform, () => missions.SetActive(true));
        Btn("InfoBtn", menuBtns.transform, service.OpenInfo);
        Btn("MoreGame", menuBtns.transform, service.OpenMoreGame);
        Btn("Comment", menuBtns.transform, () => service.CallComment(1));
        Btn("CommentLevel", menuBtns.transform, () => service.CallComment(2));
        Btn("Cdkey", menuBtns.transform, service.CallCdkey);

        // Service's other calls
        Transform sdk = Make("Sdk", canvas).transform;
        Btn("NoTestBL", sdk, service.CallGetNoTest_BL);
        Btn("ShowAdsLevel", sdk, service.CallShowAdsLevel);
        Btn("UIType", sdk, service.CallUIType);
        Btn("ShowAds", sdk, service.CallShowAds);
        Btn("CheckAgain", sdk, service.CallCheckAgain);
        Btn("InMenu", sdk, service.CallInMenu);
        Btn("InGame", sdk, service.CallInGame);
        Btn("Toast", sdk, () => service.CallShowToast("你好"));
    }

    /// <summary>
    /// Builds three tabbed groups in the Selections order characters, cabs, goggles, with only the
    /// first group active and the first item of each group active. Every buy script receives its
    /// own price label and button, the sibling item's label and button, and the shared Select
    /// button. NotEnoughCoins is shared by the two character buyers, and NotEnoughBottles by the
    /// cab and goggle buyers.
    /// </summary>
    static void BuildCharacterSelection(Transform canvas, mainmenumanager manager)
    {
        GameObject selection = Make("CharachterSelection", canvas, false);
        Transform s = selection.transform;
        manager.CharachterSelectionScene = selection;
        Btn("CharachterTab", s, manager.Charachterselection);
        Btn("CabsTab", s, manager.CabsSelection);
        Btn("GoggleTab", s, manager.GoggleSelection);
        Btn("Left", s, manager.LeftClick);
        Btn("Right", s, manager.RgihtClick);
        manager.SelectionImages = new[] { Make("SelectionImage1", s), Make("SelectionImage2", s, false), Make("SelectionImage3", s, false) };
        GameObject select = Btn("Select", s, manager.SelectCharachter).gameObject;
        GameObject notEnoughCoins = Label("NotEnoughCoins", s, "金币不足", false).gameObject;
        GameObject notEnoughBottles = Label("NotEnoughBottles", s, "能量饮料不足", false).gameObject;
        Btn("BackToMenu", s, manager.backfromcharachterselection);

        Transform characters = Make("Characters", s).transform;
        Transform cabs = Make("CabsGroup", s, false).transform;
        Transform goggles = Make("Goggles", s, false).transform;
        manager.Selections = new[] { characters.gameObject, cabs.gameObject, goggles.gameObject };

        GameObject pearl = Make("Pearl", characters), stefani = Make("Stefani", characters, false), jasper = Make("Jasper", characters, false);
        manager.Players = new[] { pearl, stefani, jasper };
        // Price labels hold plain strings: 2000 and 4000 here, 20 and 40 for the cabs, and 40 for
        // goggle 2; the buy scripts receive them as objects, not numbers.
        GameObject stefaniText = Label("StefaniPrice", characters, "2000").gameObject, jasperText = Label("JasperPrice", characters, "4000").gameObject;
        BuyStefani buyStefani = stefani.AddComponent<BuyStefani>();
        buyjasper buyJasper = jasper.AddComponent<buyjasper>();
        GameObject stefaniButton = Btn("BuyStefani", characters, buyStefani.BuyStefaniCharachter).gameObject;
        GameObject jasperButton = Btn("BuyJasper", characters, buyJasper.BuyJasperCharachter).gameObject;
        // Pearl has no buy script; SelectPearl gets the Select button and both buy labels and
        // buttons.
        SelectPearl selectPearl = pearl.AddComponent<SelectPearl>();
        selectPearl.Select = select;
        selectPearl.buystefanitext = stefaniText;
        selectPearl.buystefanibutton = stefaniButton;
        selectPearl.buyjaspertext = jasperText;
        selectPearl.buyjasperbutton = jasperButton;
        buyStefani.Select = select;
        buyStefani.BuyText = stefaniText;
        buyStefani.Buy = stefaniButton;
        buyStefani.buyjaspertext = jasperText;
        buyStefani.buyjasperbutton = jasperButton;
        buyStefani.NotEnoughcoins = notEnoughCoins;
        buyJasper.Select = select;
        buyJasper.BuyText = jasperText;
        buyJasper.Buy = jasperButton;
        buyJasper.buystefanitext = stefaniText;
        buyJasper.buystefanibutton = stefaniButton;
        buyJasper.NotEnoughCoins = notEnoughCoins;

        GameObject cab1 = Make("Cab1", cabs), cab2 = Make("Cab2", cabs, false), cab3 = Make("Cab3", cabs, false);
        manager.Cabs = new[] { cab1, cab2, cab3 };
        GameObject cab2Text = Label("Cab2Price", cabs, "20").gameObject, cab3Text = Label("Cab3Price", cabs, "40").gameObject;
        buycab2 buyCab2 = cab2.AddComponent<buycab2>();
        buycab3 buyCab3 = cab3.AddComponent<buycab3>();
        GameObject cab2Button = Btn("BuyCab2", cabs, buyCab2.BuyCab2).gameObject;
        GameObject cab3Button = Btn("BuyCab3", cabs, buyCab3.BuyCab2).gameObject;
        activecab1select cab1Select = cab1.AddComponent<activecab1select>();
        cab1Select.Select = select;
        cab1Select.cab2text = cab2Text;
        cab1Select.cab2buy = cab2Button;
        cab1Select.cab3text = cab3Text;
        cab1Select.cab3buy = cab3Button;
        buyCab2.Select = select;
        buyCab2.BuyText = cab2Text;
        buyCab2.Buy = cab2Button;
        buyCab2.buycab3text = cab3Text;
        buyCab2.buycab3button = cab3Button;
        buyCab2.NotEnoughEnergy = notEnoughBottles;
        buyCab3.Select = select;
        buyCab3.BuyText = cab3Text;
        buyCab3.Buy = cab3Button;
        buyCab3.buycab2text = cab2Text;
        buyCab3.buycab2button = cab2Button;
        buyCab3.NotEnoughEnergy = notEnoughBottles;

        // Only Goggle2 gets a price and a buy script here; goggle1Select receives Goggle2's button
        // and label.
        GameObject goggle1 = Make("Goggle1", goggles), goggle2 = Make("Goggle2", goggles, false), goggle3 = Make("Goggle3", goggles, false);
        manager.Gogglles = new[] { goggle1, goggle2, goggle3 };
        GameObject goggle2Text = Label("Goggle2Price", goggles, "40").gameObject;
        buygoogle2 buyGoggle2 = goggle2.AddComponent<buygoogle2>();
        GameObject goggle2Button = Btn("BuyGoggle2", goggles, buyGoggle2.BuyGoogle2).gameObject;
        activegoogle1select goggle1Select = goggle1.AddComponent<activegoogle1select>();
        goggle1Select.Select = select;
        goggle1Select.google1buy = goggle2Button;
        goggle1Select.buy2Text = goggle2Text;
        buyGoggle2.Select = select;
        buyGoggle2.BuyText = goggle2Text;
        buyGoggle2.Buy = goggle2Button;
        buyGoggle2.NotEnoughEnergy = notEnoughBottles;
    }

    /// <summary>
    /// The fifteen level buttons and locks share an index, so buttons[i] and locks[i] belong to
    /// level i + 1.
    /// </summary>
    static void BuildLevelSelection(Transform canvas, mainmenumanager manager)
    {
        GameObject levels = Make("LevelSElection", canvas, false);
        manager.LevelSelection = levels;
        lockmanager locks = levels.AddComponent<lockmanager>();
        locks.buttons = new Button[15];
        locks.locks = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            // A fresh level variable per pass is what the lambda captures, so button index 4 calls
            // SelectLevel(5); capturing i itself would give every button the final value 15 + 1 =
            // 16.
            int level = i + 1;
            locks.buttons[i] = Btn("Level" + level, levels.transform, () => manager.SelectLevel(level));
            // Only Level1 is interactable at build time and only its lock is inactive; Level2 to
            // Level15 start locked and covered.
            locks.buttons[i].interactable = i == 0;
            locks.locks[i] = Make("Lock", locks.buttons[i].transform, i != 0);
        }
        Btn("BackToCharacters", levels.transform, manager.backfromlevelselection);
    }

    /// <summary>
    /// Builds the roulette from inactive templates and sets the fields of RouletteUI and
    /// RoulettePart through Set, which reaches private fields by exact name. A name that doesn't
    /// match makes GetField return null, and SetValue then throws NullReferenceException.
    /// </summary>
    static GameObject BuildRoulette(Transform canvas, Transform coinsTarget)
    {
        // Prefabs is an inactive root, so the part, partition and coin templates made under it
        // stay hidden.
        Transform prefabs = Make("Prefabs", null, false).transform;
        RoulettePart part = Make("RoulettePart", prefabs).AddComponent<RoulettePart>();
        Set(part, "Base", Make("Base", part.transform).AddComponent<Image>());
        Set(part, "message", Label("Message", part.transform, ""));
        Set(part, "icon", Make("Icon", part.transform).AddComponent<Image>());
        Set(part, "subText", Label("SubText", part.transform, ""));
        Image partition = Make("Partition", prefabs).AddComponent<Image>();

        GameObject roulette = Make("RouletteUI", canvas, false);
        Transform r = roulette.transform;
        RouletteUI ui = roulette.AddComponent<RouletteUI>();
        ui.coinsPrefab = Make("Coin", prefabs);
        ui.targetPos = coinsTarget;
        Set(ui, "rouletteRotaterBase", Make("Rotater", r).transform);
        Set(ui, "roulettePartitionPrefab", partition);
        Set(ui, "StartSpinButton", Make("Spin", r).AddComponent<Button>());
        Set(ui, "BackButton", Make("RouletteBack", r).AddComponent<Button>());
        GameObject view = Make("RewardView", r);
        Set(ui, "RewardViewBase", view.transform);
        Set(ui, "RewardViewLight", Make("Light", view.transform).transform);
        Set(ui, "RewardViewIcon", Make("Icon", view.transform).AddComponent<Image>());
        Set(ui, "RewardViewName", Label("Name", view.transform, ""));
        // There are three rewards, weighted 0.5, 0.3 and 0.2 (summing to 1) and labelled 100, 200
        // and 300; each action calls its own RouletteUI coin reward.
        RouletteUI.RewardData[] rewards = {
            new RouletteUI.RewardData { probability = 0.5f, text = "100", action = new UnityEngine.Events.UnityEvent() },
            new RouletteUI.RewardData { probability = 0.3f, text = "200", action = new UnityEngine.Events.UnityEvent() },
            new RouletteUI.RewardData { probability = 0.2f, text = "300", action = new UnityEngine.Events.UnityEvent() },
        };
        rewards[0].action.AddListener(ui.RewardOfAddCoinsOne);
        rewards[1].action.AddListener(ui.RewardOfAddCoinsTwo);
        rewards[2].action.AddListener(ui.RewardOfAddCoinsThree);
        // Every reward shares the one RoulettePart template and the same sub text.
        foreach (RouletteUI.RewardData reward in rewards)
        {
            reward.subText = "金币";
            reward.PartBasePrefab = part;
        }
        Set(ui, "rewards", rewards);
        return roulette;
    }
}
