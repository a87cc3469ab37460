// The rules the jobs rest on: coin checks, unlocks, wraps, limits, crashes, stunts and rewards.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Tests drive scenes through helpers inherited from Game, such as Coins, Open, Race, Shown,
/// Engine, Program and Output, and check the results in PlayerPrefs, Coins and UI state.
/// </summary>
public class RuleTests : Game
{
    [Fact]
    public void PurchaseCoinChecks()
    {
        Splash s = Object.FindObjectOfType<Splash>();
        s.CarRightClick();
        // Car 1 is priced at 2000. At 1999 coins the EnoughCoin panel shows, and at exactly 2000
        // it stays hidden.
        Coins = 1999;
        s.CarBuyClick();
        Assert.True(Shown(s.EnoughCoin));
        Coins = 2000;
        s.CarBuyClick();
        Assert.False(Shown(s.EnoughCoin));
        // The first click with enough coins does not unlock Car_1Lock. Only the second click
        // stores 1 and spends all 2000 coins.
        Assert.Equal(0, PlayerPrefs.GetInt("Car_1Lock"));
        s.CarBuyClick();
        Assert.Equal(1, PlayerPrefs.GetInt("Car_1Lock"));
        Assert.Equal(0, Coins);
        // The coin label must follow the spend as well as the Coins value.
        Assert.Equal("0", s.CoinTxt[0].text);
        // Hiding the panel here means the Shown check after Color_7 reflects only that call.
        s.EnoughCoin.PlayReverse();
        Coins = 2099;
        // 2099 coins is still short for colour 7 on car 1, so the panel shows and
        // Car_1UnlockColor_7 stays 0.
        s.Color_7();
        Assert.True(Shown(s.EnoughCoin));
        Assert.Equal(0, PlayerPrefs.GetInt("Car_1UnlockColor_7"));
        SelectCar c = Open<SelectCar>("SelectCar");
        // Each row pairs a preview call with its price and unlock key. For example, bike 2 at 3999
        // coins is refused, and at 4000 a single OkBuy click unlocks Car_2Lock and leaves 0 coins.
        foreach (var (preview, price, key) in new (Action, int, string)[] {
            (() => c.BikeSelect(2), 4000, "Car_2Lock"), (() => c.JacketSelect(2), 1000, "Jacket_2Lock"),
            (() => c.HelmetSelect(3), 400, "Helmet_3Lock"), (() => c.UniqueHelmetSelect(1), 1500, "UniqueHelmet_1Lock") })
        {
            preview();
            Coins = price - 1;
            c.OkBuy.onClick.Invoke();
            Assert.True(c.EnoughCoin.enabled);
            Assert.Equal(0, PlayerPrefs.GetInt(key));
            // The flag is cleared so the later False assertion proves the second click did not
            // raise it again.
            c.EnoughCoin.enabled = false;
            Coins = price;
            c.OkBuy.onClick.Invoke();
            Assert.False(c.EnoughCoin.enabled);
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Equal(0, Coins);
        }
    }

    [Fact]
    public void CheckUnlockNeedsBikeJacketAndChosenHelmet()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        c.JacketSelect(1);
        c.BikeSelect(0);
        // Jacket 1 is locked by default, so Select stays hidden even though bike 0 is owned.
        Assert.False(c.Select.activeSelf);
        c.JacketSelect(0);
        // Switching back to the owned jacket 0 is enough to show Select again.
        Assert.True(c.Select.activeSelf);
        c.HelmetSelect(1);
        c.BikeSelect(0);
        Assert.False(c.Select.activeSelf);
        // Unique helmet 2 is marked owned, so choosing it shows both Select and the upgrade
        // button.
        PlayerPrefs.SetInt("UniqueHelmet_2Lock", 1);
        c.UniqueHelmetSelect(2);
        Assert.True(c.Select.activeSelf && c.UpgradeBT.activeSelf);
        c.UniqueHelmetSelect(0);
        c.BikeSelect(0);
        Assert.False(c.Select.activeSelf);
    }

    [Fact]
    public void BikeBrowsingWrapsAtBothEnds()
    {
        Splash s = Object.FindObjectOfType<Splash>();
        s.CarLeftClick();
        // Stepping left from bike 0 wraps to the last bike, 6. Its price is shown with a thousands
        // separator.
        Assert.Equal(6, PlayerPrefs.GetInt("UserCar"));
        Assert.Equal("12,000", s.CarPrice.text);
        s.CarRightClick();
        Assert.Equal(0, PlayerPrefs.GetInt("UserCar"));
        // Stepping right from 6 wraps to 0, and only the chosen bike's object stays active.
        Assert.True(s.Car[0].activeSelf && !s.Car[6].activeSelf);
    }

    [Fact]
    public void LanguageWrapsBothWays()
    {
        Splash s = Object.FindObjectOfType<Splash>();
        s.SelectLanguage(-1);
        // Stepping back from English wraps to index 3, which is Arabic.
        Assert.Equal("Arabic", s.LanguageText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("Language"));
        s.SelectLanguage(1);
        // Stepping forward from index 3 returns to English. The I2 localization code changes with
        // it, not just the label.
        Assert.Equal("ENGLISH", s.LanguageText.text);
        Assert.Equal("en", I2.Loc.LocalizationManager.CurrentLanguageCode);
    }

    [Fact]
    public void BikeUnlockOrderAndEnd()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        PlayerPrefs.SetInt("Car_3Lock", 1);
        c.BikeUnlock();
        // With Car_3Lock owned, BikeUnlock opens the bike after it, Car_4, and not the first
        // locked bike, Car_1.
        Assert.Equal(1, PlayerPrefs.GetInt("Car_4Lock"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car_1Lock"));
        c.BikeUnlock();
        c.BikeUnlock();
        // This third call finds no bike after 6 and does not wrap around to Car_1.
        c.BikeUnlock();
        Assert.Equal(1, PlayerPrefs.GetInt("Car_6Lock"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car_1Lock"));
        PlayerPrefs.DeleteAll();
        c.BikeUnlock();
        // With no bike owned at all, BikeUnlock still leaves Car_1 locked.
        Assert.Equal(0, PlayerPrefs.GetInt("Car_1Lock"));
    }

    [Fact]
    public void UpgradeStopsAtLastPrice()
    {
        SelectCar c = Open<SelectCar>("SelectCar");
        Coins = 1999;
        PlayerPrefs.SetInt("updatep1", 1);
        c.UpgradeClick();
        // At level 1, an upgrade costs more than 1999.
        Assert.True(c.EnoughCoin.enabled);
        Coins = 10000;
        c.UpgradeClick();
        c.UpgradeClick();
        c.UpgradeClick();
        // The two steps from level 1 to 3 cost 5000 together. The third click changes nothing
        // because 3 is the last level.
        Assert.Equal(5000, Coins);
        Assert.Equal(3, PlayerPrefs.GetInt("updatep1"));
        // The speed value is compared to three decimal places.
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("SpeedValue1"), 3);
    }

    [Fact]
    public void LockedAndUnlockedLevels()
    {
        PlayerPrefs.SetInt("Map_Unlock", 2);
        SelectLevel l = Open<SelectLevel>("Level");
        // With Map_Unlock at 2, lock 1 is hidden and lock 2 is shown.
        Assert.True(!l.Locks[1].activeSelf && l.Locks[2].activeSelf);
        l.Select(3);
        // A frame is run so that any scene change requested by Select can happen.
        Engine.Frame();
        Assert.Equal("Level", Scene);
        // Level 3 is refused. The scene stays on Level, and MapLevel is not written.
        Assert.Equal(0, PlayerPrefs.GetInt("MapLevel"));
        l.Select(2);
        Engine.Frame();
        Assert.Equal("Loading", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("MapLevel"));
    }

    [Fact]
    public void LevelUpAtTheLastAndOnReplay()
    {
        PlayerPrefs.SetInt("Map_Unlock", 50);
        Race(50);
        Program.Run("enter FinishPoint");
        // Finishing the last level keeps MapLevel and Map_Unlock at 50 instead of moving past the
        // end.
        Assert.Equal(50, PlayerPrefs.GetInt("MapLevel"));
        Assert.Equal(50, PlayerPrefs.GetInt("Map_Unlock"));
        Assert.Equal(5900, Coins);
        PlayerPrefs.SetInt("Map_Unlock", 7);
        Race(3);
        Program.Run("enter FinishPoint");
        // Replaying level 3 moves MapLevel to 4 but leaves the higher Map_Unlock of 7 unchanged.
        Assert.Equal(4, PlayerPrefs.GetInt("MapLevel"));
        Assert.Equal(7, PlayerPrefs.GetInt("Map_Unlock"));
    }

    [Fact]
    public void CrashWithResumesBoughtOrNone()
    {
        PlayArea p = Race();
        PlayerPrefs.SetInt("AlwaysResume", 1);
        p.GameCrashed();
        // A bought AlwaysResume shows only its own resume option, never the video or purchase
        // offers.
        Assert.True(p.AlwaysResume.activeSelf && !p.ResumeVideo.activeSelf && !p.ResumeAlways.activeSelf);
        p.crashed = 0;
        p.GameCrashed();
        // Without a resume, the crash offers only Restart and Home with the failure text.
        Assert.True(p.Restart.activeSelf && p.Home.activeSelf && !p.AlwaysResume.activeSelf);
        Assert.Equal("Better Luck Next Time", p.FailedLabel.text);
        Engine.Run(0.3f);
        // 0.3 seconds after the crash, the bike's rigidbody is fully frozen.
        Assert.Equal(RigidbodyConstraints.FreezeAll, p.RMC.rigid.constraints);
    }

    [Fact]
    public void LifeBarFallsToZero()
    {
        PlayArea p = Race();
        // Nineteen StuntObj hits leave life above zero.
        for (int i = 0; i < 19; i++)
            Program.Run("hit StuntObj");
        Assert.False(p.GameOver);
        Program.Run("hit Barrel");
        // The Barrel hit takes life to zero, which ends the game with Restart shown and crashed
        // left at 0.
        Assert.True(p.GameOver && p.Restart.activeSelf && p.crashed == 0);
    }

    [Fact]
    public void StuntNeedsAirSpeedAndTwoTriggers()
    {
        PlayArea p = Race();
        // Two Stunt triggers without a jump do not start the slow motion.
        Program.Run("enter Stunt");
        Program.Run("enter Stunt");
        Assert.Equal(1, Time.timeScale);
        // Stunt1 is cleared so triggers from the previous try do not carry over.
        p.CarScript.Stunt1 = 0;
        // A jump of 18 is too low to count.
        Program.Run("jump 18");
        Program.Run("enter Stunt");
        Program.Run("enter Stunt");
        Assert.Equal(1, Time.timeScale);
        p.CarScript.Stunt1 = 0;
        Program.Run("jump 19");
        Program.Run("enter Stunt");
        // After a jump of 19, one trigger is still not enough. The second trigger sets the time
        // scale to 0.1.
        Assert.Equal(1, Time.timeScale);
        Program.Run("enter Stunt");
        Assert.Equal(0.1f, Time.timeScale);
    }

    [Fact]
    public void VideoRewardByPathAndDailyCount()
    {
        Splash s = Object.FindObjectOfType<Splash>();
        for (int i = 0; i < 3; i++)
        {
            // Frames around each call let the ad reward be handed out before the next watch.
            Engine.Frame();
            s.WatchVideoCoins();
            Engine.Frame();
        }
        Assert.Equal(0, GoogleMobileAdsDemoScript.reward);
        // After three watches, the reward flag is back at 0 and the coin video button is hidden.
        Assert.False(s.WatchVideoCoin.activeSelf);
        Assert.Equal(1400, Coins);
        SelectCar c = Open<SelectCar>("SelectCar");
        c.WatchVideoForBike();
        Engine.Frame();
        Engine.Frame();
        c.WatchVideoCoins();
        Engine.Frame();
        // The bike video path unlocks only the first locked bike, Car_1. The next coin watch
        // raises the total to 1700.
        Assert.Equal(1700, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Car_1Lock"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car_2Lock"));
    }

    [Fact]
    public void NoNetworkForVideoButtons()
    {
        Program.Run("network off");
        Splash s = Object.FindObjectOfType<Splash>();
        s.WatchVideoCoins();
        // With the network off, a coin video shows NoInternet instead of paying.
        Assert.True(Shown(s.NoInternet));
        Engine.Frame();
        Program.Run("network on");
        Engine.Frame();
        s.WatchVideoCoins();
        Engine.Frame();
        // Once the network is back, a single watch pays out, bringing the total to 800.
        Assert.Equal(800, Coins);
        Program.Run("network off");
        SelectCar c = Open<SelectCar>("SelectCar");
        foreach (Action watch in new Action[] { c.WatchVideoCoins, c.WatchVideoForBike })
        {
            // NoInterNet is cleared and EnoughCoin raised first, so the assertion proves that each
            // button swaps one panel for the other.
            c.NoInterNet.enabled = false;
            c.EnoughCoin.enabled = true;
            watch();
            Assert.True(c.NoInterNet.enabled && !c.EnoughCoin.enabled);
        }
        PlayArea p = Race();
        // Output captures what is logged while both resume buttons are pressed offline.
        string said = Output(() =>
        {
            p.WatchVideoToResume();
            p.UnlockAlwaysResume();
            Engine.Run(0.5f);
        });
        Assert.True(Shown(p.NoInternet));
        // Offline, neither button logs anything, grants coins or unlocks a bike.
        Assert.Equal("", said);
        Assert.Equal(800, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("Car_1Lock"));
    }

    [Fact]
    public void FirstRunDefaultsSetOnce()
    {
        Coins = 7;
        // The Add object is replaced, and a TryAgain canvas is parented under it, so a new ad
        // script starts up on the next frame.
        Object.Destroy(GameObject.Find("Add"));
        new GameObject("Add").AddComponent<GoogleMobileAdsDemoScript>();
        new GameObject("TryAgain").AddComponent<Canvas>().transform.parent = GameObject.Find("Add").transform;
        Engine.Frame();
        // Coins set before start-up stay at 7, so the first-run defaults do not overwrite a saved
        // value.
        Assert.Equal(7, Coins);
        // Unity's bool conversion requires the static Instance to be a live object.
        Assert.True(GoogleMobileAdsDemoScript.Instance);
    }
}
