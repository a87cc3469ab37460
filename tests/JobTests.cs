// One test for each job of the game, from its start to its result.
using System;
using System.Linq;
using I2.Loc;
using PathologicalGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The tests assume each one starts from the boot that Game's constructor runs, with the first-run
/// saved values that FirstRunAndAds checks (500 coins, bike 0) unless a test sets others before
/// opening a scene.
/// </summary>
public class JobTests : Game
{
    /// <summary>
    /// Looked up anew on every use, so after a scene change it finds that scene's Splash, if there
    /// is one, rather than a stale one.
    /// </summary>
    static Splash Menu => Object.FindObjectOfType<Splash>();

    [Fact]
    public void FirstRunAndAds()
    {
        // A Lock key of 1 means owned, as Buying shows, so bike 0, helmet 0, jacket 0 and the
        // first map come owned at first run.
        Assert.Equal(new[] { 500, 0, 1, 1, 1, 1 }, new[] { "Total_COINS", "UserCar", "Car_0Lock", "Helmet_0Lock", "Jacket_0Lock", "Map_Unlock" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("SpeedValue1"));
        // Three rewarded videos are left at start; in VideoForCoins, one watch brings this to 2.
        Assert.Equal(3, GoogleMobileAdsDemoScript.reward);
        GoogleMobileAdsDemoScript ads = GoogleMobileAdsDemoScript.Instance;
        Canvas tryAgain = ads.GetComponentInChildren<Canvas>();
        // Show_R opens the try-again canvas under the ads object, and CloseTry closes it.
        ads.Show_R();
        Assert.True(tryAgain.enabled);
        ads.CloseTry();
        Assert.False(tryAgain.enabled);
        // The banner is shown on the menu and hidden once Loading1 is open, while the Same check
        // proves the ads object itself outlives the scene change.
        Assert.EndsWith("banner shown", Program.Run("show GoogleMobileAdsDemoScript.banner"));
        Open<Loading1>("Loading1");
        Assert.Same(ads, Object.FindObjectOfType<GoogleMobileAdsDemoScript>());
        Assert.EndsWith("banner hidden", Program.Run("show GoogleMobileAdsDemoScript.banner"));
        // The ads and store pages only print, so the checks read the captured console; one frame
        // is run inside the capture as well.
        string said = Output(() =>
        {
            ads.Show_I();
            ads.RateUs();
            ads.MoreGames();
            Engine.Frame();
        });
        Assert.Contains("interstitial ad", said);
        Assert.Contains("open https://play.google.com/store/apps/details?id=", said);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", said);
    }

    [Fact]
    public void MainMenuStart()
    {
        Assert.Equal(50, PlayerPrefs.GetInt("FCheck"));
        Assert.True(BGSound.Instance.BackGroundSound.isPlaying);
        // These are set before Splash is reopened, because the menu applies saved values when it
        // opens: language 2 shows Japanese, control 0 lights the second control image, and
        // CarUnlock 1 disables the unlock-bikes button with its bought marks on.
        PlayerPrefs.SetInt("Language", 2);
        PlayerPrefs.SetInt("Control", 0);
        PlayerPrefs.SetInt("CarUnlock", 1);
        Splash s = Open<Splash>("Splash");
        Assert.Equal("500", s.CoinTxt[0].text);
        Assert.Equal("Japanese", s.LanguageText.text);
        Assert.True(s.ControlImg[1].enabled && !s.ControlImg[0].enabled);
        Assert.True(s.WatchVideoCoin.activeSelf && s.FBLikeButton.activeSelf);
        // NoAds is unset here, so its button still works; BikeSelectStart sets it and sees the
        // reverse.
        Assert.True(s.NoAdsBT.interactable && !s.Purchase[0].enabled);
        Assert.True(!s.UnlockCarsBT.interactable && s.Purchase[1].enabled && s.Purchase[3].enabled);
    }

    [Fact]
    public void MenuPanels()
    {
        Splash s = Menu;
        // Each of the four menu panels hides the splash art while it is open and brings it back
        // when it closes.
        foreach (var (open, close, panel) in new (Action, Action, Canvas)[] {
            (s.SettingMenuClick, s.DoneClick, s.SettingMenu), (s.ShareMenuClick, s.closeClick, s.ShareMenu),
            (s.OpenShop, s.CloseShop, s.ShopMenu), (s.OpenMoney, s.CloseMoney, s.MoneyMenu) })
        {
            open();
            Assert.True(panel.enabled && !s.splash.activeSelf);
            close();
            Assert.True(!panel.enabled && s.splash.activeSelf);
        }
        PlusButton share = s.GetComponent<PlusShare>().PlusButton;
        // The settings screen hides the share button, and its done button shows it again.
        s.SettingClick();
        Assert.False(share.shown);
        s.SettingDoneClick();
        Assert.True(share.shown);
    }

    [Fact]
    public void MusicAndVolume()
    {
        Splash s = Menu;
        AudioSource music = BGSound.Instance.BackGroundSound;
        // The first call stops the music and saves soundImage 1; the second call starts it again.
        s.musicOnOff();
        Assert.False(music.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("soundImage"));
        s.musicOnOff();
        Assert.True(music.isPlaying);
        PlayerPrefs.SetInt("soundImage", 1);
        s.VolumeONOFF();
        Assert.False(music.isPlaying);
        // One slider value goes both to the global listener volume and to the saved SoundVolume.
        s.SoundSlider.value = 0.3f;
        s.ChangeSoundVolume();
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundVolume"));
        s.Sound(1);
        Assert.Equal("OFF", s.SoundText.text);
        s.Sound(0);
        Assert.Equal("ON", s.SoundText.text);
    }

    [Fact]
    public void Language()
    {
        Splash s = Menu;
        // The index picks the shown name and is saved, while the five direct buttons each set the
        // I2 language code.
        s.SelectLanguage(1);
        Assert.Equal("Chinese", s.LanguageText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        foreach (var (tap, code) in new (Action, string)[] { (s.Arabic, "ar"), (s.Korean, "ko"), (s.Chinese, "zh"), (s.Japanese, "ja"), (s.English, "en") })
        {
            tap();
            Assert.Equal(code, LocalizationManager.CurrentLanguageCode);
        }
    }

    [Fact]
    public void Controls()
    {
        Splash s = Menu;
        // Control 0 lights the second image and control 1 the first; Controller is a separate key,
        // 0 after SteerClick and 1 after ArrowClick, and the tilt choice shows up as the race's
        // tilt icon.
        s.SelectController(0);
        Assert.Equal(0, PlayerPrefs.GetInt("Control"));
        Assert.True(s.ControlImg[1].enabled && !s.ControlImg[0].enabled);
        s.SelectController(1);
        Assert.True(s.ControlImg[0].enabled && !s.ControlImg[1].enabled);
        s.SteerClick();
        Assert.Equal(0, PlayerPrefs.GetInt("Controller"));
        s.ArrowClick();
        Assert.Equal(1, PlayerPrefs.GetInt("Controller"));
        s.TiltClick();
        Assert.Equal("tilt icon", Race().Controller.spriteName);
    }

    [Fact]
    public void Showroom()
    {
        Splash s = Menu;
        // Bike 1 is locked and priced 2,000, so Buy and the price show and Select hides.
        s.CarRightClick();
        Assert.Equal(1, PlayerPrefs.GetInt("UserCar"));
        Assert.Equal("2,000", s.CarPrice.text);
        Assert.True(s.Buy.activeSelf && !s.Select.activeSelf && s.CarPrice.transform.parent.gameObject.activeSelf);
        // With 500 coins, the first buy tap pops the not-enough-coins popup and a second tap hides
        // it again.
        s.CarBuyClick();
        Assert.True(Shown(s.EnoughCoin));
        s.CarBuyClick();
        Assert.False(Shown(s.EnoughCoin));
        // The colour box stays at 0 for locked bike 1 but opens to 300 on owned bike 0; a later
        // UpgradeClick closes it.
        s.UpgradeClick();
        Assert.Equal(0, s.ColorBox.transform.localPosition.y);
        s.CarLeftClick();
        s.UpgradeClick();
        Assert.Equal(300, s.ColorBox.transform.localPosition.y);
        // Colour 1 costs 300 (500 → 200), goes onto the bike material and loses its price tag; the
        // next two taps cost 100 in all and leave colour 1 saved as current.
        s.Color_1();
        Assert.Equal(200, Coins);
        Assert.Equal(s.CarColors[1], s.CarMat.color);
        Assert.False(s.ColorPrice[1].activeSelf);
        s.Color_0();
        s.Color_1();
        Assert.Equal(100, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Car_0CurrentColor"));
        s.UpgradeClick();
        Assert.Equal(0, s.ColorBox.transform.localPosition.y);
        // Stores is played forward first, so the check that Storeclick hides it is not already
        // true before the click.
        s.Stores.PlayForward();
        s.Storeclick();
        Assert.True(s.StoreBack.activeSelf && !s.CarBack.activeSelf && !s.GetComponent<PlusShare>().PlusButton.shown && !Shown(s.Stores));
        s.StoreBackClick();
        Assert.True(!s.StoreBack.activeSelf && s.CarBack.activeSelf);
        s.StoreLevelclick();
        Assert.True(s.StoreBack1.activeSelf && !s.LevelBack.activeSelf);
        s.StoreBack1Click();
        Assert.True(!s.StoreBack1.activeSelf && s.LevelBack.activeSelf);
        // Back from the level map scrolls it to -5200, and CarSelectClick scrolls it back to 0.
        s.SelectLevelBackClick();
        Assert.Equal(-5200, s.ScrollMap.transform.localPosition.x);
        s.CarSelectClick();
        Assert.Equal(0, s.ScrollMap.transform.localPosition.x);
    }

    [Fact]
    public void LinksAndExit()
    {
        Splash s = Menu;
        // Three MoreGames buttons (menu, bike select, level select) each print one developer link,
        // so splitting on it gives four parts.
        string said = Output(() =>
        {
            s.PrivacyPolicyClick();
            s.Rate();
            s.MoreGames();
            Open<SelectCar>("SelectCar").MoreGames();
            Open<SelectLevel>("Level").MoreGames();
        });
        Assert.Contains("open http://www.studio.example/Privacy_policy.php", said);
        Assert.Contains("details?id=", said);
        Assert.Equal(4, said.Split("developer?id=").Length);
        // With RateAlert set, exiting quits the engine and resets RateAlert to 0.
        PlayerPrefs.SetInt("RateAlert", 5);
        Open<Splash>("Splash").ExitClick();
        Assert.True(Engine.quit);
        Assert.Equal(0, PlayerPrefs.GetInt("RateAlert"));
    }

    [Fact]
    public void LikeForCoins()
    {
        // A like pays 8,000 (500 → 8,500), shown with a thousands separator, and once liked, the
        // like button stays hidden in every scene.
        Menu.FBLike();
        Assert.Equal(8500, Coins);
        Assert.Equal("8,500", Menu.CoinTxt[0].text);
        Assert.False(Menu.FBLikeButton.activeSelf);
        Assert.False(Open<SelectCar>("SelectCar").FBLikeButton.activeSelf);
        Assert.False(Open<SelectLevel>("Level").FBLikeButton.activeSelf);
        Assert.False(Open<Splash>("Splash").FBLikeButton.activeSelf);
        // Clearing FBLike lets each scene's like button pay again: 8,500 → 16,500 → 24,500, after
        // which the key holds 1234.
        PlayerPrefs.SetInt("FBLike", 0);
        SelectCar c = Open<SelectCar>("SelectCar");
        c.FBLike();
        Assert.True(Coins == 16500 && !c.FBLikeButton.activeSelf && c.CoinTxt[0].text == "16,500");
        PlayerPrefs.SetInt("FBLike", 0);
        SelectLevel l = Open<SelectLevel>("Level");
        l.FBLike();
        Assert.True(Coins == 24500 && !l.FBLikeButton.activeSelf && l.CoinTxt[0].text == "24,500");
        Assert.Equal(1234, PlayerPrefs.GetInt("FBLike"));
    }

    [Fact]
    public void VideoForCoins()
    {
        Open<Splash>("Splash");
        // A video pays 300 one frame later (500 → 800) and uses one of the three rewards; on bike
        // select it also closes an open not-enough-coins popup (800 → 1,100).
        Menu.WatchVideoCoins();
        Engine.Frame();
        Assert.Equal(800, Coins);
        Assert.Equal("800", Menu.CoinTxt[0].text);
        Assert.Equal(2, GoogleMobileAdsDemoScript.reward);
        SelectCar c = Open<SelectCar>("SelectCar");
        c.EnoughCoin.enabled = true;
        c.WatchVideoCoins();
        Engine.Frame();
        Assert.Equal("1,100", c.CoinTxt[0].text);
        Assert.False(c.EnoughCoin.enabled);
    }

    [Fact]
    public void ToBikeSelect()
    {
        // Loading1 counts one percent per frame: after 99 frames it reads 99% and is still active,
        // and the next frame opens SelectCar.
        Menu.SelectCarMenuClick();
        Engine.Frame();
        Loading1 loading = Object.FindObjectOfType<Loading1>();
        Frames(99);
        Assert.Equal("99%", loading.PercentageText.text);
        Assert.Equal("Loading1", Scene);
        Engine.Frame();
        Assert.Equal("SelectCar", Scene);
    }

    [Fact]
    public void BikeSelectStart()
    {
        // The saved choices are applied on open: bike 3 with its picture, jacket 2's texture, and
        // unique helmet 1 in place of the plain one, with the owned bike's lock hidden.
        foreach (string key in new[] { "Car_3Lock", "Jacket_2Lock", "UniqueHelmet_1Lock", "HelmetType", "UniqueHelmet", "NoAds" })
            PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("UserCar", 3);
        PlayerPrefs.SetInt("JacketTex", 2);
        SelectCar c = Open<SelectCar>("SelectCar");
        Assert.True(c.BikeImg[3].enabled && c.Car[3].activeSelf && !c.Car[0].activeSelf);
        Assert.Same(c.DriverTex[2], c.Drivermat.mainTexture);
        Assert.True(c.HelmetObj[1].activeSelf && !c.SimpleHelmetObj.activeSelf);
        Assert.True(!c.BikeLocks[3].activeSelf && c.BikeLocks[1].activeSelf && !c.UniqueHelmetLocks[1].activeSelf);
        Assert.Equal("500", c.CoinTxt[0].text);
        Assert.True(!c.NoAdsBT.interactable && c.Purchase[0].enabled);
        Assert.True(c.Select.activeSelf);
    }

    [Fact]
    public void BrowseBikes()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        // Bike 1 is locked, so it shows the price, Buy instead of Select, and no upgrade button;
        // after 60 frames its bars read 0.5 speed and 0.7 brake.
        c.BikeSelect(1);
        Assert.Equal("2,000", c.CarPrice.text);
        Assert.True(c.Buy.activeSelf && !c.Select.activeSelf && !c.UpgradeBT.activeSelf);
        Frames(60);
        Assert.Equal(0.5f, c.SpeedSlider.fillAmount, 2);
        Assert.Equal(0.7f, c.BrakeSlider.fillAmount, 2);
        c.BikeSelect(0);
        Assert.True(c.Select.activeSelf && c.UpgradeBT.activeSelf);
    }

    [Fact]
    public void JacketsAndHelmets()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        // Locked jacket 1 is only previewed on the model, so JacketTex stays 0, while unlocked
        // jacket 3 is saved.
        c.JacketSelect(1);
        Assert.Same(c.DriverTex[1], c.Drivermat.mainTexture);
        Assert.Equal(0, PlayerPrefs.GetInt("JacketTex"));
        PlayerPrefs.SetInt("Jacket_3Lock", 1);
        c.JacketSelect(3);
        Assert.Equal(3, PlayerPrefs.GetInt("JacketTex"));
        // An owned helmet is both applied and saved; an owned unique helmet replaces the plain one
        // and saves HelmetType and its index.
        PlayerPrefs.SetInt("Helmet_2Lock", 1);
        c.HelmetSelect(2);
        Assert.Same(c.HelmetTexture[2], c.HelmetMat.mainTexture);
        Assert.Equal(2, PlayerPrefs.GetInt("HelmetTex"));
        PlayerPrefs.SetInt("UniqueHelmet_1Lock", 1);
        c.UniqueHelmetSelect(1);
        Assert.True(c.HelmetObj[1].activeSelf && !c.SimpleHelmetObj.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("HelmetType"));
        Assert.Equal(1, PlayerPrefs.GetInt("UniqueHelmet"));
    }

    [Fact]
    public void Buying()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        // OkBuy buys whatever was chosen last, first jacket 1, then bike 1 once it is chosen
        // again; the 500 left from 3,000 means the two cost 2,500, of which bike 1's listed price
        // is 2,000.
        Coins = 3000;
        c.BikeSelect(1);
        c.JacketSelect(1);
        c.OkBuy.onClick.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt("Jacket_1Lock"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car_1Lock"));
        c.BikeSelect(1);
        c.OkBuy.onClick.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt("Car_1Lock"));
        Assert.Equal(500, Coins);
        Assert.True(c.Select.activeSelf);
        // Unique helmet 0 is out of reach with 500 left, so OkBuy opens the not-enough-coins popup
        // instead.
        c.UniqueHelmetSelect(0);
        c.OkBuy.onClick.Invoke();
        Assert.True(c.EnoughCoin.enabled);
        c.NoCoin();
        Assert.False(c.EnoughCoin.enabled);
        c.PurcheseMeNow();
        Assert.True(c.BuyMenu.enabled);
        c.BuyNoClick();
        Assert.False(c.BuyMenu.enabled);
    }

    [Fact]
    public void Upgrade()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        // The upgrade costs 1,000 (1,500 → 500), sets updatep1 to 1 and raises bike 0's speed from
        // the first-run 0.6 to 0.7, with handling at 0.5.
        Coins = 1500;
        c.UpgradeClick();
        Assert.Equal(500, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("updatep1"));
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("SpeedValue1"), 3);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("HandlingValue1"), 3);
        Assert.Equal("500", c.CoinTxt[0].text);
    }

    [Fact]
    public void BikeSelectPanels()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        // Panel 2's tab and glow take over from panel 0's, and every helmet image is off.
        c.SelectMe(2);
        Assert.True(c.ActivePannel[2].activeSelf && c.GlowBG[2].enabled && !c.ActivePannel[0].activeSelf && !c.GlowBG[0].enabled);
        Assert.DoesNotContain(c.HelmetImg, i => i.enabled);
        Toggles((c.Storeclick, c.StoreBackClick, c.Store), (c.OpenMoney, c.CloseMoney, c.MoneyMenu));
        c.NoInterNet.enabled = true;
        c.OkInternetClick();
        Assert.False(c.NoInterNet.enabled);
    }

    [Fact]
    public void VideoForBike()
    {
        // With the static Coins flag set, the video unlocks bike 1 and pays no coins, so the
        // balance stays 500.
        GoogleMobileAdsDemoScript.Coins = true;
        SelectCar c = Open<SelectCar>("SelectCar");
        c.WatchVideoForBike();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Car_1Lock"));
        Assert.Equal(500, Coins);
    }

    [Fact]
    public void PurchasesGranted()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        // Bike 4 is chosen first, so Select replacing Buy after the grant shows that it is owned;
        // all seven bikes, 0 to 6, are unlocked, and a freshly opened level scene has every
        // mission lock hidden.
        c.BikeSelect(4);
        c.RemoveLockInAllCars();
        Assert.All(Enumerable.Range(0, 7), i => Assert.Equal(1, PlayerPrefs.GetInt("Car_" + i + "Lock")));
        Assert.True(c.Select.activeSelf && !c.Buy.activeSelf);
        Open<SelectLevel>("Level").RemoveLockInAllMission();
        Assert.DoesNotContain(Open<SelectLevel>("Level").Locks, l => l.activeSelf);
    }

    [Fact]
    public void BikeSelectNavigation()
    {
        // Forward from bike select leads to Level and back leads to Splash, each seen one frame
        // after the click.
        Open<SelectCar>("SelectCar").CarSelectClick();
        Engine.Frame();
        Assert.Equal("Level", Scene);
        Open<SelectCar>("SelectCar").Back();
        Engine.Frame();
        Assert.Equal("Splash", Scene);
    }

    [Fact]
    public void LevelSelectStart()
    {
        // Map_Unlock 3 hides the locks below index 3, FBLogin 1 shows the profile picture in place
        // of the face, and UnlockMission 1 marks that purchase bought.
        PlayerPrefs.SetInt("Map_Unlock", 3);
        PlayerPrefs.SetInt("FBLogin", 1);
        PlayerPrefs.SetInt("UnlockMission", 1);
        SelectLevel l = Open<SelectLevel>("Level");
        Assert.True(!l.Locks[2].activeSelf && l.Locks[3].activeSelf);
        Assert.True(l.ProfileImage.activeSelf && !l.Face.activeSelf);
        Assert.Equal("500", l.CoinTxt[0].text);
        Assert.True(!l.UnlockMissionBT.interactable && l.Purchase[2].enabled && l.Purchase[3].enabled);
    }

    [Fact]
    public void SelectLevelToRace()
    {
        // Choosing a level goes through Loading, whose percentage stops at 100% even after 200
        // frames; the frame after that opens PlayArea.
        Open<SelectLevel>("Level").Select(1);
        Engine.Frame();
        Assert.Equal("Loading", Scene);
        Loading loading = Object.FindObjectOfType<Loading>();
        Frames(200);
        Assert.Equal("100%", loading.PercentageText.text);
        Engine.Frame();
        Assert.Equal("PlayArea", Scene);
    }

    [Fact]
    public void LevelBackAndPanels()
    {
        SelectLevel l = Open<SelectLevel>("Level");
        l.SelectLevelBackClick();
        Assert.Equal(-5200, l.ScrollMap.transform.localPosition.x);
        l.CarSelectClick();
        Assert.Equal(0, l.ScrollMap.transform.localPosition.x);
        Toggles((l.Storeclick, l.StoreBackClick, l.Store), (l.OpenMoney, l.CloseMoney, l.MoneyMenu));
        l.NoInternet.enabled = true;
        l.OkInternetClick();
        Assert.False(l.NoInternet.enabled);
        // Leaving level select shows an interstitial and returns to SelectCar.
        string said = Output(() =>
        {
            l.BackClick();
            Engine.Frame();
        });
        Assert.Contains("interstitial ad", said);
        Assert.Equal("SelectCar", Scene);
    }

    [Fact]
    public void LevelSetUp()
    {
        // The banner is hidden first, so the final check shows the race brings it back within 0.2
        // s.
        GoogleMobileAdsDemoScript.Instance.HideBannerAds();
        foreach (var (key, value) in new[] { ("UserCar", 2), ("MapLevel", 3), ("JacketTex", 1), ("HelmetTex", 2), ("Controller", 1), ("Control", 0) })
            PlayerPrefs.SetInt(key, value);
        PlayArea p = Open<PlayArea>("PlayArea");
        Assert.True(p.Map_SavePoints[2].activeSelf && !p.Map_SavePoints[1].activeSelf);
        Assert.True(GameObject.Find("Level_3(Clone)"));
        // Level 3's finish sits at z 1000, and bike 2 spawns at z 20 with the camera following it.
        Assert.Equal(1000, GameObject.FindWithTag("FinishPoint").transform.position.z);
        Assert.Equal("Bike_2(Clone)", p.Car.name);
        Assert.Equal(20, p.Car.transform.position.z);
        Assert.Same(p.Car.transform, Object.FindObjectOfType<RCC_Camera>().playerCar);
        Assert.Same(p.DriverTex[1], p.Drivermat.mainTexture);
        Assert.Same(p.HelmetTexture[2], p.HelmetMat.mainTexture);
        // The demo is up and the play controls hidden until the race starts; control 0 gives
        // accelerometer steering, race music replaces menu music, and the skybox is one of the
        // listed ones.
        Assert.True(p.Demo.activeSelf && !p.PlayMenu.activeSelf);
        Assert.True(p.RMC.useAccelerometerForSteer);
        Assert.Equal("aerrow icon", p.Controller.spriteName);
        Assert.True(BGSound.Instance.Playarea.isPlaying && !BGSound.Instance.BackGroundSound.isPlaying);
        Assert.Contains(RenderSettings.skybox, p.Skyboximg);
        Engine.Run(0.2f);
        Assert.EndsWith("banner shown", Program.Run("show GoogleMobileAdsDemoScript.banner"));
    }

    [Fact]
    public void Tutorial()
    {
        // Card 0 opens with its hand hint, and each of five clicks swaps to the next card; the
        // sixth click ends the tutorial, shows the play controls and re-enables the bike the test
        // disabled.
        PlayArea p = Race(1, true);
        Assert.True(Shown(p.Tutorials[0]) && p.Hands[0].activeSelf);
        p.RMC.enabled = false;
        for (int step = 1; step <= 5; step++)
        {
            p.NextTutorialClick();
            Assert.True(Shown(p.Tutorials[step]) && !Shown(p.Tutorials[step - 1]));
        }
        Assert.False(p.PlayMenu.activeSelf);
        p.NextTutorialClick();
        Assert.True(p.PlayMenu.activeSelf && !p.Demo.activeSelf && p.RMC.enabled);
    }

    [Fact]
    public void SpeedReadout()
    {
        PlayArea p = Race();
        // The readout truncates rather than rounds: 87.9 shows 87.
        p.RMC.Speed = 87.9f;
        Engine.Frame();
        Assert.Equal("87", p.Speed.text);
    }

    [Fact]
    public void Boost()
    {
        PlayArea p = Race();
        // The boost hides its button, lights booster 0, raises max speed 100 → 150 and torque 3000
        // → 3500, and adds 300 to forward velocity; by 3.1 s all of it but the button is back, and
        // the button returns within 15 s more.
        p.Boostcar_click();
        Assert.True(!p.BoostImg.gameObject.activeSelf && p.CarScript.Boosters[0].activeSelf);
        Assert.Equal(150, p.RMC.maxSpeed);
        Assert.Equal(3500, p.RMC.EngineTorque);
        Assert.Equal(300, p.RMC.rigid.velocity.z, 3);
        Engine.Run(3.1f);
        Assert.True(!p.BoostImg.gameObject.activeSelf && !p.CarScript.Boosters[0].activeSelf);
        Assert.Equal(100, p.RMC.maxSpeed);
        Assert.Equal(3000, p.RMC.EngineTorque);
        Engine.Run(15);
        Assert.True(p.BoostImg.gameObject.activeSelf);
    }

    [Fact]
    public void Win()
    {
        PlayArea p = Race();
        string said = Output(() =>
        {
            // The finish pays 500 (500 → 1,000) and unlocks map 2; by 1.1 s the bike is frozen and
            // the complete popup and an interstitial have shown.
            Program.Run("enter FinishPoint");
            Engine.Run(1.1f);
        });
        Assert.Equal(1000, Coins);
        Assert.Equal("500", p.Rewards.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Map_Unlock"));
        Assert.True(p.GameOver && Shown(p.MissionComplete) && !p.PlayMenu.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, p.RMC.rigid.constraints);
        Assert.Contains("interstitial ad", said);
    }

    [Fact]
    public void CrashAndResume()
    {
        PlayArea p = Race();
        // The waypoint stores the save point before the crash, so the crash offers resume by
        // video; a frame after watching, the bike is back at z 400 facing 90 degrees, and the
        // video button is off for about 5 s.
        Program.Run("enter Waypoint");
        Program.Run("enter Crashed");
        Assert.True(p.GameOver && Shown(p.MissionFailed) && p.ResumeVideo.activeSelf && !p.Restart.activeSelf);
        Assert.Equal(49, p.crashed);
        Assert.Equal("mission failed", p.FailedLabel.text);
        p.WatchVideoToResume();
        Assert.False(p.WatchVideoCoin.GetComponent<UIButton>().enabled);
        Engine.Frame();
        Assert.True(!p.GameOver && p.PlayMenu.activeSelf);
        Assert.Equal(400, p.Car.transform.position.z);
        Assert.Equal(90, p.Car.transform.localEulerAngles.y, 1);
        Engine.Run(5.1f);
        Assert.True(p.WatchVideoCoin.GetComponent<UIButton>().enabled);
        // Without payment, the always-resume purchase only prints and leaves AlwaysResume at 0.
        Assert.Contains("purchase resumealways: unpaid", Output(p.UnlockAlwaysResume));
        Assert.Equal(0, PlayerPrefs.GetInt("AlwaysResume"));
    }

    [Fact]
    public void PauseResumeHomeRestart()
    {
        PlayArea p = Race();
        // Pause sets time scale and volume to 0 and hides the controls, and resume restores both
        // to 1.
        p.PauseClick();
        Assert.True(Time.timeScale == 0 && AudioListener.volume == 0 && !p.PlayMenu.activeSelf);
        p.ResumeClick();
        Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && p.PlayMenu.activeSelf);
        // Restart reloads through Loading with the forSound listener still present, and home goes
        // back to Splash.
        p.RestartClick();
        Engine.Frame();
        Assert.Equal("Loading", Scene);
        Assert.NotNull(GameObject.Find("forSound").GetComponent<AudioListener>());
        Race().HomeClick();
        Engine.Frame();
        Assert.Equal("Splash", Scene);
    }

    [Fact]
    public void TrackContacts()
    {
        PlayArea p = Race();
        // On entering: the waypoint hides and stores z 400, the door plays its clip and loses its
        // collider, the barrels turn dynamic, and the AI car is released with 500 torque.
        GameObject door = GameObject.FindWithTag("Door"), waypoint = GameObject.FindWithTag("Waypoint");
        Barrel barrel = Object.FindObjectOfType<Barrel>();
        AICar car = Object.FindObjectOfType<AICar>();
        foreach (string tag in new[] { "Waypoint", "Door", "Barrel", "Car" })
            Program.Run("enter " + tag);
        Assert.False(waypoint.activeSelf);
        Assert.Equal(400, p.CarScript.SavePoint.z);
        Assert.True(Shown(p.SavePoint));
        Assert.Equal("OpenDoorAnim", door.GetComponent<OpenDoor>().OpenDoorAnim.playing);
        Assert.False(door.GetComponent<BoxCollider>().enabled);
        Assert.DoesNotContain(barrel.Barrels, b => b.isKinematic);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(500, car.Wheels[0].motorTorque);
        // One car hit costs 5% of life and parents a blood effect to the bike for under 1.1 s; two
        // hammer hits empty the bar and end the race with restart offered.
        Program.Run("hit Car");
        Assert.Equal(0.95f, p.LifeBar.fillAmount, 3);
        Assert.Same(p.Car.transform, GameObject.Find("Blood(Clone)").transform.parent);
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find("Blood(Clone)"));
        Program.Run("hit Hammer");
        Program.Run("hit Hammer1");
        Assert.True(p.GameOver && p.Restart.activeSelf && p.LifeBar.fillAmount == 0);
    }

    [Fact]
    public void Stunts()
    {
        PlayArea p = Race();
        RCC_Camera camera = Object.FindObjectOfType<RCC_Camera>();
        // After a jump, two stunt entries slow time to 0.1 with a reversed first-person camera,
        // which lasts between 7.4 and 7.6 s of run time; two anim entries slow time to 0.3 and
        // play a stunt clip until the bike lands.
        Program.Run("jump 30");
        Program.Run("enter Stunt");
        Program.Run("enter Stunt");
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(camera.cameraMode == RCC_Camera.CameraMode.FPS && camera.Angle == 180);
        Engine.Run(7.4f);
        Assert.Equal(0.1f, Time.timeScale);
        Engine.Run(0.2f);
        Assert.True(Time.timeScale == 1 && camera.cameraMode == RCC_Camera.CameraMode.TPS);
        Program.Run("enter Anim");
        Program.Run("enter Anim");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.StartsWith("Take 00", p.CarScript.Anim.playing);
        Program.Run("land");
        Assert.True(Time.timeScale == 1 && camera.Angle == 0);
        p.Stunt1Anim();
        Assert.Equal("Take 001", p.CarScript.Anim.playing);
    }

    [Fact]
    public void RiderClipsAndLadders()
    {
        PlayArea p = Race();
        Animation rider = GameObject.Find("group3").GetComponent<Animation>();
        // Each ride command picks a rider clip, and the reverse case plays the bike's Back clip at
        // double speed; landing on a ladder parents the bike to it, and a plain landing unparents
        // it.
        Program.Run("ride 1 18");
        Assert.Equal("IdletoDrive", rider.playing);
        Program.Run("ride 0 -2");
        Assert.Equal("DriveToIdle", rider.playing);
        Program.Run("ride -1 -8");
        Assert.Equal("Back", p.CarScript.Anim.playing);
        Assert.Equal(2, p.CarScript.Anim["Back"].speed);
        Program.Run("land Ladder");
        Assert.Same(GameObject.FindWithTag("Ladder").transform, p.Car.transform.parent);
        Program.Run("land");
        Assert.Null(p.Car.transform.parent);
    }

    [Fact]
    public void TrackMotion()
    {
        Race();
        Transform round = GameObject.Find("2").transform, cloud = Object.FindObjectOfType<CloudMove>().Clouds[0];
        Engine.Run(1);
        // 61 frames of a 60 fps second have run since the race opened.
        Assert.Equal(45.75f, Object.FindObjectOfType<Rotate>().transform.localEulerAngles.y, 1);
        // Over those frames, that is 0.75° per frame for Rotate, about 1.17° for the fan, 0.5° for
        // the hammer and 1.25° for the points.
        Assert.Equal(71.17f, Object.FindObjectOfType<Rotate_Fan>().transform.localEulerAngles.z, 1);
        Assert.Equal(30.5f, Object.FindObjectOfType<Rotate_Hammer>().transform.localEulerAngles.y, 1);
        Assert.Equal(76.3f, Object.FindObjectOfType<Rotate_Points>().transform.localEulerAngles.z, 1);
        // Round 2 turns -0.5° per frame, so -30.5° reads back wrapped as 329.5.
        Assert.Equal(329.5f, round.localEulerAngles.z, 1);
        Assert.Equal(-1, cloud.localPosition.z, 1);
        Assert.Equal("SpringHammer", Object.FindObjectOfType<Jumper>().GetComponent<Animation>().playing);
        WheelAlignment wheel = Object.FindObjectOfType<WheelAlignment>();
        // After round 2 is entered it holds still for 2.9 s while riding spins the wheel past
        // 1000, and it turns further by 4.1 s.
        Program.Run("enter Round 2");
        Program.Run("ride 1 30");
        Engine.Run(2.9f);
        Assert.Equal(329.5f, round.localEulerAngles.z, 1);
        Assert.True(wheel.rotationValue > 1000);
        Engine.Run(1.2f);
        Assert.True(round.localEulerAngles.z < 329);
        AICar car = Object.FindObjectOfType<AICar>();
        // A crash trigger from the AI car destroys it, and 2 s later the cloud's z lies between -1
        // and 0.
        Program.Run("enter Crashed AICar");
        Assert.True(car == null);
        Engine.Run(2);
        Assert.InRange(cloud.localPosition.z, -1, 0);
    }

    [Fact]
    public void ScreenHelpers()
    {
        Race();
        // The fade's alpha is 0.6 at 0.5 s and, after EndFade, 0.8 a quarter second later; the
        // scaled button is 180 wide, and two 600 by 540 boxes sit at the left and right edges of
        // the 1920 by 1080 screen.
        Engine.Run(0.5f);
        Assert.Equal(0.6f, GUI.color.a, 1);
        Object.FindObjectOfType<Fading>().EndFade();
        Engine.Run(0.25f);
        Assert.Equal(0.8f, GUI.color.a, 1);
        Assert.Equal(180, Object.FindObjectOfType<BTScale>().GetComponent<RectTransform>().sizeDelta.x, 1);
        Assert.Contains(new Rect(0, 540, 600, 540), GUI.drawn);
        Assert.Contains(new Rect(1320, 540, 600, 540), GUI.drawn);
        Transform viewer = Object.FindObjectOfType<rotateobject>().transform;
        // A drag starting at (1350, 100) leaves the viewer at 0, while one starting at (960, 900)
        // with the same 60 delta turns it 10 degrees.
        Program.Run("drag 1350 100 60 0");
        Assert.Equal(0, viewer.localEulerAngles.y, 1);
        Program.Run("drag 960 900 60 0");
        Assert.Equal(10, viewer.localEulerAngles.y, 1);
    }

    [Fact]
    public void SoundObject()
    {
        // A second BGSound is destroyed by the next scene load while the first stays the instance;
        // ClickSound plays through it, and once its object is gone the call still must not throw.
        BGSound sound = BGSound.Instance;
        BGSound copy = new GameObject("forSound").AddComponent<BGSound>();
        Open<Loading1>("Loading1");
        Assert.True(copy == null && sound);
        Assert.Same(sound, BGSound.Instance);
        Open<SelectCar>("SelectCar").ClickSound();
        Assert.True(sound.BTSound.isPlaying);
        Object.Destroy(sound.gameObject);
        Object.FindObjectOfType<SelectCar>().ClickSound();
    }
}
