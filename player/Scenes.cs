// The Unity player's part in laying out scenes: each scene's objects as blank placeholders with
// plain made-up scene data, the prefabs that Resources.Load serves, and the start at Splash.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Made once in Boot and handed to each PlayArea layout. As a registered asset it is out of the
    /// live scene.
    /// </summary>
    static GameObject finishPoint;

    /// <summary>Resets the engine, registers the prefabs, loads Splash and runs its first frame.</summary>
    public static void Boot()
    {
        // Resetting first makes a second Boot start from an empty engine with cleared prefs, ads
        // and pools.
        Engine.Reset();
        // Set before any scene loads, so Splash and every later scene are laid through Lay.
        Engine.SceneLoaded = Lay;
        // Seven bikes, Bike_0 to Bike_6, and fifty maps, Level_1 to Level_50, are built and taken
        // out of the scene as assets.
        for (int i = 0; i < 7; i++)
            Engine.Asset("Bikes/Bike_" + i, Bike(i));
        for (int n = 1; n <= 50; n++)
            Engine.Asset("Maps/Level_" + n, Map(n));
        finishPoint = Tagged("FinishPoint", "FinishPoint", null);
        Engine.Asset("FinishPoint", finishPoint);
        SceneManager.LoadScene("Splash");
        // This frame is what wakes and starts the objects that Splash laid out.
        Engine.Frame();
    }

    /// <summary>
    /// Scene names not listed here get only the printed line and no objects.
    /// </summary>
    public static void Lay(string scene)
    {
        System.Console.WriteLine("scene " + scene);
        switch (scene)
        {
            case "Splash":
                Splash();
                break;
            case "Loading1":
                Engine.Fill(Make<Loading1>("Loading1", null), 1);
                break;
            case "SelectCar":
                SelectCar();
                break;
            case "Level":
                SelectLevel l = Make<SelectLevel>("SelectLevel", null);
                // Fill skips fields that are already set, so Locks gets its 50 first and every
                // other empty field then gets 4.
                Engine.Fill(l, 50, "Locks");
                Engine.Fill(l, 4);
                // The store and no-internet panels start disabled, and every purchase image starts
                // hidden.
                l.Store.enabled = l.NoInternet.enabled = false;
                foreach (RawImage owned in l.Purchase)
                    owned.enabled = false;
                break;
            case "Loading":
                Engine.Fill(Make<Loading>("Loading", null), 1);
                break;
            case "PlayArea":
                PlayArea();
                break;
        }
    }

    /// <summary>
    /// A new GameObject already carries its transform, so asking for that type returns it instead
    /// of adding a second.
    /// </summary>
    static T Make<T>(string name, GameObject parent) where T : Component
    {
        var g = new GameObject(name);
        if (parent)
            g.transform.parent = parent.transform;
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    static GameObject Tagged(string name, string tag, GameObject parent)
    {
        // Every tagged object has a BoxCollider, so contact commands always have a collider to
        // hand over.
        GameObject g = Make<BoxCollider>(name, parent).gameObject;
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Item i costs i × step, so Prices(7, 2000) gives 0, 2000 … 12000, and the first item is free.
    /// </summary>
    static int[] Prices(int count, int step) => Enumerable.Range(0, count).Select(i => i * step).ToArray();

    static void Splash()
    {
        // The persistent objects belong to Splash; their Awake destroys each later copy.
        BGSound sound = Make<BGSound>("forSound", null);
        Engine.Fill(sound, 1);
        sound.gameObject.AddComponent<AudioListener>();
        // The TryAgain canvas is created as a child of the ad object.
        Make<Canvas>("TryAgain", Make<GoogleMobileAdsDemoScript>("Add", null).gameObject);
        Splash s = Make<Splash>("Splash", null);
        s.gameObject.AddComponent<PlusShare>();
        // The price label sits on its own panel, which ShowCar hides and shows.
        s.CarPrice = Make<UILabel>("CarPrice", new GameObject("CarPricePanel"));
        // Eight colours run from blue (0, 0.5, 1) at index 0 to red (1, 0.5, 0) at index 7.
        s.CarColors = Enumerable.Range(0, 8).Select(i => new Color(i / 7f, 0.5f, 1 - i / 7f, 1)).ToArray();
        // ColorPrice gets its 8 entries before the other empty fields get 7.
        Engine.Fill(s, 8, "ColorPrice");
        Engine.Fill(s, 7);
        s.CarCoins = Prices(7, 2000);
        s.ColorBox.to = new Vector3(0, 300, 0);
        foreach (RawImage owned in s.Purchase)
            owned.enabled = false;
    }

    static void SelectCar()
    {
        SelectCar c = Make<SelectCar>("SelectCar", null);
        // The named fields get 4 entries, the next group gets 3, and whatever is still empty gets
        // 7. The order matters because Fill leaves filled fields alone.
        Engine.Fill(c, 4, "JacketImg", "jacketLocks", "DriverTex", "JacketCoins", "HelmetImg", "HelmetLocks", "HelmetTexture", "ActivePannel", "GlowBG", "Purchase");
        Engine.Fill(c, 3, "AdvanceHelmetImg", "UniqueHelmetLocks", "UniqueHelmetCoins", "HelmetObj", "UpgradePrice");
        Engine.Fill(c, 7);
        c.CarCoins = Prices(7, 2000);
        // The four jackets cost 0, 500, 1000 and 1500.
        c.JacketCoins = Prices(4, 500);
        c.HelmetCoins = 400;
        c.UniqueHelmetCoins = new[] { 1000, 1500, 2000 };
        c.UpgradePrice = new[] { 1000, 2000, 3000 };
        // All purchase, bike, jacket and helmet images start hidden.
        foreach (RawImage image in c.Purchase.Concat(c.BikeImg).Concat(c.JacketImg).Concat(c.HelmetImg).Concat(c.AdvanceHelmetImg))
            image.enabled = false;
    }

    static void PlayArea()
    {
        Make<Animation>("group3", null);
        Make<RCC_Camera>("Camera", null);
        Make<SpawnPool>("Main", null);
        PlayArea p = Make<PlayArea>("PlayArea", null);
        // The shared finish-point asset, not a live object.
        p.FinishPoint = finishPoint;
        Engine.Fill(p, 50, "Map_SavePoints", "CarPositions", "CarRotations", "FinishPoints", "RewardPoints");
        Engine.Fill(p, 6);
        for (int i = 0; i < 50; i++)
        {
            // Level i starts with its save point inactive, the car at z = 10·i and the finish at z
            // = 1000. Its reward is 500 + 100·i, so the first level pays 500 and the fiftieth pays
            // 5400.
            p.Map_SavePoints[i].SetActive(false);
            p.CarPositions[i] = new Vector3(0, 0, 10 * i);
            p.FinishPoints[i] = new Vector3(0, 0, 1000);
            p.RewardPoints[i] = 500 + 100 * i;
        }
        foreach (GameObject g in p.Hands.Concat(p.Envirment))
            g.SetActive(false);
        // The controls are placed under PlayMenu, so they are active only while that menu's object
        // is.
        Make<RCCUIController>("Controls", p.PlayMenu);
        p.FailedLabel.gameObject.AddComponent<I2.Loc.Localize>();
        p.WatchVideoCoin.AddComponent<UIButton>();
        p.WatchVideoCoin.AddComponent<UIButtonScale>();
    }

    static GameObject Bike(int i)
    {
        GameObject bike = Tagged("Bike_" + i, "Player", null);
        bike.AddComponent<Rigidbody>();
        bike.AddComponent<RMCRealisticMotorcycleController>();
        CarDrive drive = bike.AddComponent<CarDrive>();
        Engine.Fill(drive, 3);
        // Each bike gets its own child collider named Ground, used as both wheels' ground, so a
        // spawned bike starts grounded.
        drive.FrontWheel.ground = drive.RearWheel.ground = Make<BoxCollider>("Ground", bike);
        // Boosters and helmet objects start hidden.
        foreach (GameObject g in drive.Boosters.Concat(drive.HelmetObj))
            g.SetActive(false);
        foreach (WheelCollider wheel in new[] { drive.FrontWheel, drive.RearWheel })
            Make<WheelAlignment>(wheel.name + "Mesh", bike).correspondingCollider = wheel;
        return bike;
    }

    /// <summary>One object for each tag that the bike or a moving part reacts to, and the track's
    /// moving parts.</summary>
    static GameObject Map(int n)
    {
        var map = new GameObject("Level_" + n);
        foreach (string tag in new[] { "Stunt", "Anim", "Crashed", "Hammer", "Hammer1", "StuntObj", "Ladder", "Round" })
            Tagged(tag, tag, map);
        // The LookMe object sits at z 900 and the Waypoint at z 400, both short of the finish at z
        // 1000.
        Tagged("LookMe", "LookMe", map).transform.localPosition = new Vector3(0, 0, 900);
        GameObject waypoint = Tagged("Waypoint", "Waypoint", map);
        waypoint.transform.localPosition = new Vector3(0, 0, 400);
        waypoint.AddComponent<Rotate_Points>().Rotate_Y_Value = 90;
        Engine.Fill(Tagged("Door", "Door", map).AddComponent<OpenDoor>(), 1);
        Barrel barrel = Tagged("Barrel", "Barrel", map).AddComponent<Barrel>();
        Engine.Fill(barrel, 3);
        // The barrels start kinematic.
        foreach (Rigidbody body in barrel.Barrels)
            body.isKinematic = true;
        AICar ai = Make<AICar>("AICar", map);
        Engine.Fill(ai, 4);
        ai.MotorTroque = 500;
        CarTrigger trigger = Tagged("Car", "Car", map).AddComponent<CarTrigger>();
        // The car trigger's Car is a kinematic Rigidbody added to the AI car's own object.
        trigger.Car = ai.gameObject.AddComponent<Rigidbody>();
        trigger.Car.isKinematic = true;
        Make<Rotate>("Rotate", map).Y = 45;
        Make<Rotate_Fan>("Fan", map);
        Make<Rotate_Hammer>("Hammer", map);
        Make<Rotate_Round>("2", map);
        CloudMove clouds = Make<CloudMove>("Clouds", map);
        Engine.Fill(clouds, 3);
        clouds.Speed = 1;
        Make<Jumper>("Jumper", map).gameObject.AddComponent<Animation>();
        Engine.Fill(Make<Fading>("Fade", map), 1);
        BTScale scale = Make<BTScale>("Button", map);
        Engine.Fill(scale, 1);
        // The button's parent rect is set to the full screen size, with a 100 × 100 reference
        // size.
        scale.parentsize.rect = new Rect(0, 0, Screen.width, Screen.height);
        scale.realwidth = scale.realheight = 100;
        Make<rotateobject>("Viewer", map);
        return map;
    }
}
