/*
 * Builds the level scene from code, in an order where each object exists before a script is handed
 * it. The camera and managers come first. Next comes the canvas, with HUD labels and panels whose
 * buttons call LevelManager and choosecontrol directly. Then come fifteen inactive level roots
 * with matching skyboxes, the player root carrying every pickup and hazard script, and finally the
 * track. Several objects are shared: the heart array, the coin label and the fail panel each go to
 * more than one script. Track items are laid out along local z only, from coins at 3 to the end
 * marker at 60.
 */
using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy.SWS;
using static GameScenes;

// Scene 1, the level that mainmenumanager.SelectLevel opens: the player on its cab, the HUD and panels,
// and the items along the track.
public static class LevelScene {
    public static void Build()
    {
        // The camera gets its SmoothFollow now, but its target is set only once the player exists,
        // further down.
        GameObject cam = Make("Main Camera", null, true, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<Service>();
        SmoothFollow follow = cam.AddComponent<SmoothFollow>();

        // LevelManager before choosecontrol: the control choice pauses the level
        LevelManager level = Make("LevelManager").AddComponent<LevelManager>();
        choosecontrol control = Make("choosecontrol").AddComponent<choosecontrol>();
        Transform canvas = Make("Canvas").transform;
        Make("LevelSElection", canvas, false);

        // HUD
        Text coins = Label("Coins", canvas, "0");
        Text bottles = Label("Bottles", canvas, "0");
        Text keys = Label("Keys", canvas, "0");
        GameObject[] hearts = { Make("Heart1", canvas), Make("Heart2", canvas), Make("Heart3", canvas) };
        level.Coins = coins;
        level.LevelCountText = Label("LevelCount", canvas, "");
        GameObject magnetImage = Make("MagnetImage", canvas, false);
        GameObject skateBoardImage = Make("SkateBoardImage", canvas, false);
        GameObject rainImage = Make("RainImage", canvas, false);
        // The arrows go to choosecontrol and the ChooseControl panel starts active, while the
        // pause, fail, not-enough-keys and complete panels all start inactive.
        control.left = Make("LeftArrow", canvas);
        control.right = Make("RightArrow", canvas);
        Btn("Pause", canvas, level.Pause);

        // Panels
        control.choosecontrolpannal = Make("ChooseControl", canvas);
        Btn("Tilt", control.choosecontrolpannal.transform, control.Tilt);
        Btn("Touch", control.choosecontrolpannal.transform, control.Touch);
        level.pausepannal = Make("PausePanel", canvas, false);
        Btn("Resume", level.pausepannal.transform, level.Resume);
        Btn("PauseHome", level.pausepannal.transform, level.Home);
        Btn("PauseRestart", level.pausepannal.transform, level.Restart);
        level.FailPanal = Make("FailPanel", canvas, false);
        // KeySave and VideoSave run the same SaveMe handler, and both are also stored on
        // LevelManager as objects.
        level.KeySave = Btn("KeySave", level.FailPanal.transform, level.SaveMe).gameObject;
        level.VideoSave = Btn("VideoSave", level.FailPanal.transform, level.SaveMe).gameObject;
        Btn("FailHome", level.FailPanal.transform, level.Home);
        Btn("FailRestart", level.FailPanal.transform, level.Restart);
        level.NotEnoughKeys = Make("NotEnoughKeys", canvas, false);
        Btn("NotEnoughBack", level.NotEnoughKeys.transform, level.BackFromNotEnoughCoins);
        // The complete panel is not stored on LevelManager; it reaches LevelComplete as
        // LevelCompletePannal further down.
        GameObject complete = Make("CompletePanel", canvas, false);
        Btn("Next", complete.transform, level.Next);
        level.VideoThree = Btn("VideoThree", complete.transform, level.ThreeCoins).gameObject;
        Btn("CompleteHome", complete.transform, level.Home);
        Btn("CompleteRestart", complete.transform, level.Restart);
        level.loadingpanal = Label("Loading", canvas, "Loading...", false).gameObject;

        // Levels and their skies
        level.Levels = new GameObject[15];
        level.skyboxes = new Material[15];
        for (int i = 0; i < 15; i++)
        {
            level.Levels[i] = Make("Level" + (i + 1), null, false);
            level.skyboxes[i] = new Material("Skybox" + (i + 1));
        }

        // The player: its cab with the menu's choices, the skateboard, the magnet hand, effects and sounds
        GameObject player = Make("Player", null, true, "Player");
        Transform p = player.transform;
        follow.target = p;
        player.AddComponent<Collider>();
        player.AddComponent<Animator>();
        // SplineWalker is given speed 1; the other movement scripts are added with their defaults.
        player.AddComponent<SplineWalker>().Speed = 1;
        player.AddComponent<MovePlayer1>();
        player.AddComponent<speedup>();
        GameObject cab = Make("Cab", p);
        cab.AddComponent<Animator>();
        // The cab holds Pearl, Stefani and Jasper, three cabs and two goggles, all inactive here.
        cab.AddComponent<CharachterSelection>().Players = new[] { Make("Pearl", cab.transform, false), Make("Stefani", cab.transform, false), Make("Jasper", cab.transform, false) };
        cab.AddComponent<cabmanager>().Cabs = new[] { Make("Cab1", cab.transform, false), Make("Cab2", cab.transform, false), Make("Cab3", cab.transform, false) };
        cab.AddComponent<GoggleManager>().Gogglles = new[] { Make("Goggle1", cab.transform, false), Make("Goggle2", cab.transform, false) };
        GameObject skateBoardPlayer = Make("SkateBoardPlayer", p, false);
        // The hand is tagged hand and sits half a unit up and half a unit ahead of the player
        // root.
        GameObject hand = Make("hand", p, true, "hand");
        hand.transform.localPosition = new Vector3(0, 0.5f, 0.5f);
        hand.AddComponent<MeshRenderer>();
        Transform effects = Make("Effects", p).transform;
        Transform sounds = Make("Sounds", p).transform;

        // Barrier and PlayerTrigger get the root as PlayerCube; Barrier's Player is the cab child,
        // and its LevelFail is the same FailPanel that LevelManager holds.
        Barrier barrier = player.AddComponent<Barrier>();
        barrier.hearts = hearts;
        barrier.Player = cab;
        barrier.PlayerCube = player;
        barrier.LevelFail = level.FailPanal;
        PlayerTrigger trigger = player.AddComponent<PlayerTrigger>();
        trigger.coinaudio = Sound("CoinSound", sounds);
        trigger.PlayerCube = player;
        trigger.hearts = hearts;
        trigger.Lvls = level.Levels;
        trigger.Coin = coins;
        bottletrigger bottle = player.AddComponent<bottletrigger>();
        bottle.bottlemagic = Make("BottleMagic", effects, false);
        bottle.bottlesound = Sound("BottleSound", sounds);
        bottle.bottles = bottles;
        key keyPickup = player.AddComponent<key>();
        keyPickup.keys = keys;
        keyPickup.keysound = Sound("KeySound", sounds);
        heart heartPickup = player.AddComponent<heart>();
        heartPickup.hearts = hearts;
        heartPickup.heartaudio = Sound("HeartSound", sounds);
        heartPickup.heartparticle = Make("HeartParticle", effects, false);
        skateboard board = player.AddComponent<skateboard>();
        board.SkateBoardPlayer = skateBoardPlayer;
        board.CabPlayer = cab;
        board.magic = Make("Magic", effects, false);
        board.magicsound = Sound("MagicSound", sounds);
        board.SkateBoardImage = skateBoardImage;
        Magnet magnet = player.AddComponent<Magnet>();
        magnet.player = p;
        magnet.magneteffect = Make("MagnetEffect", effects, false);
        magnet.magnetaudio = Sound("MagnetSound", sounds);
        magnet.magnetimage = magnetImage;
        player.AddComponent<Bucket>().waterdroplets = Make("WaterDroplets", effects, false);

        // The track
        Transform track = Make("Track").transform;
        // The end marker is at z 60, past every other Item; EndCube is its child, so it moves with
        // it.
        GameObject end = Item("End", track, "End", 60);
        LevelComplete finish = player.AddComponent<LevelComplete>();
        finish.player = player;
        finish.Endcube = Make("EndCube", end.transform);
        // The side and back cameras, the rain and the splash sound hang off the track, not the
        // player; the cameras and the rain start inactive.
        finish.sidecam = Make("SideCam", track, false);
        finish.backcam = Make("BackCam", track, false);
        finish.LevelCompletePannal = complete;
        finish.watersplash = Sound("WaterSplash", track);
        finish.rain = Make("Rain", track, false);
        finish.rainimage = rainImage;

        // Five loose coins sit at z 3 to 7, one unit apart.
        for (int i = 0; i < 5; i++)
        {
            Item("Coin" + (i + 1), track, "coins", 3 + i);
        }
        Item("Bottle", track, "bottle", 10);
        Item("Key", track, "key", 12);
        Item("Heart", track, "heart", 14);
        Item("Magnet", track, "Magnet", 16);
        Item("SkateBoard", track, "SkateBoard", 18);
        Item("Barrier1", track, "Barrier", 20);
        Item("Barrier2", track, "Barrier", 25);
        Item("Barrier3", track, "Barrier", 28);
        Item("SpeedUp", track, "speedup", 30);
        Item("Bucket", track, "Bucket", 35);

        ActivePark park = Make("ActivePark", track).AddComponent<ActivePark>();
        park.Park = Make("Park", track, false);
        park.L1 = Make("L1", track, false);
        // Each spawner gets an inactive item at z 40 to 46; HeartSpawner's keyrandom2 holds a
        // heart, while HeartSpawner1's heartrandom holds a key.
        Make("KeySpawner", track).AddComponent<keyrandom>().Key = Item("RandomKey", track, "key", 40, false);
        Make("KeySpawner1", track).AddComponent<keyrandom1>().Key = Item("RandomKey1", track, "key", 42, false);
        Make("HeartSpawner", track).AddComponent<keyrandom2>().heart = Item("RandomHeart", track, "heart", 44, false);
        Make("HeartSpawner1", track).AddComponent<heartrandom>().Key = Item("RandomKey2", track, "key", 46, false);

        // CoinArray2 starts inactive with three coins at z 50 to 52; the NextArray item at z 48,
        // just before them, holds it as NextCoinarray.
        GameObject coinArray = Make("CoinArray2", track, false);
        for (int i = 0; i < 3; i++)
        {
            Item("Coin", coinArray.transform, "coins", 50 + i);
        }
        Item("NextArray", track, "nextarray", 48).AddComponent<activenextarray>().NextCoinarray = coinArray;
        // NextChar at z 55 holds Char1 (active) and Char2 (inactive), with i set to 1.
        activenextchar nextChar = Item("NextChar", track, "nextchar", 55).AddComponent<activenextchar>();
        nextChar.thisChar = Make("Char1", track);
        nextChar.NextChar = Make("Char2", track, false);
        nextChar.i = 1;
    }

    /// <summary>
    /// Item sets only local z, with x and y at 0, so an item's place on the track is its z under
    /// the parent; each item also gets a Collider and the given tag.
    /// </summary>
    static GameObject Item(string name, Transform parent, string tag, float z, bool active = true)
    {
        GameObject item = Make(name, parent, active, tag);
        item.transform.localPosition = new Vector3(0, 0, z);
        item.AddComponent<Collider>();
        return item;
    }
}
