/*
 * Builds and runs one bike level from saved player settings: Awake loads the map, finish point and
 * chosen bike for the current level, hands the bike to the camera, applies driver and helmet
 * textures and starts the first-run tutorial. Start restores time and volume, picks a random
 * environment and sky, and requests a banner ad. During play it shows speed and runs a timed
 * boost; a crash or a win pauses the game through tweened panels and then freezes the bike's
 * rigidbody. Win and fail panels lead back through resume, restart or home buttons, and a win pays
 * coins and advances the saved level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class PlayArea : MonoBehaviour
{
    public Material HelmetMat;
    public Texture[] HelmetTexture;

    public GameObject[] Driver;
    public Material Drivermat;
    public Texture[] DriverTex;

    public GameObject[] Envirment;

    public GameObject PlayMenu;
    public TweenScale MissionFailed;
    public TweenScale MissionComplete;
    public TweenScale NoInternet;
    public TweenScale SavePoint;
    public UILabel FailedLabel;
    public GameObject Demo;
    public TweenScale[] Tutorials;
    public GameObject[] Hands;

    public GameObject Restart;
    public GameObject Home;
    public GameObject ResumeVideo;
    public GameObject ResumeAlways;
    public GameObject AlwaysResume;
    public GameObject WatchVideoCoin;

    public UISprite Controller;

    public UILabel Rewards;

    public bool GameOver = false;
    public GameObject FinishPoint;
    public CarDrive CarScript;
    public RMCRealisticMotorcycleController RMC;

    public GameObject Car;
    public GameObject Bike;
    /// <summary>
    /// Crashes left that still offer a resume: starting at 50, crashes 1 to 50 each take one, and
    /// the 51st finds 0 and offers only restart and home.
    /// </summary>
    public int crashed = 50;
    /// <summary>
    /// CarPositions, CarRotations, FinishPoints, Map_SavePoints and RewardPoints are all indexed by
    /// MapLevel - 1, so level 1 uses entry 0; each needs an entry for every playable level.
    /// </summary>
    public Vector3[] CarPositions;
    public Vector3[] CarRotations;
    public Vector3[] FinishPoints;
    public GameObject[] Map_SavePoints;
    public int[] RewardPoints;
    /// <summary>
    /// Index of the tutorial step on screen, from 0 to 5; Tutorials needs at least six entries and
    /// Hands at least five.
    /// </summary>
    private int tutorialNo = 0;

    public UISprite LifeBar;

    public Material[] Skyboximg;
    bool Boost = true;
    public UIButton BoostImg;

    public UISprite BoosterBar;
    public UISprite Accelerator, Break;
    public UILabel Speed;

    void Awake()
    {
        // MapLevel is 1-based, so a saved value of 0 or above the array lengths fails here.
        Map_SavePoints[PlayerPrefs.GetInt("MapLevel") - 1].SetActive(true);

        Instantiate(Resources.Load("Maps/Level_" + PlayerPrefs.GetInt("MapLevel")));

        Instantiate(FinishPoint, FinishPoints[PlayerPrefs.GetInt("MapLevel") - 1], FinishPoint.transform.rotation);

        // Car holds the spawned bike, so CarScript and RMC are that spawned instance's components,
        // not the prefab's.
        Car = Instantiate(Resources.Load("Bikes/Bike_" + PlayerPrefs.GetInt("UserCar"))) as GameObject;
        CarScript = Car.GetComponent<CarDrive>();
        RMC = Car.GetComponent<RMCRealisticMotorcycleController>();

        Car.transform.position = CarPositions[PlayerPrefs.GetInt("MapLevel") - 1];
        Car.transform.rotation = Quaternion.Euler(CarRotations[PlayerPrefs.GetInt("MapLevel") - 1]);

        // The RCC camera follows whichever bike was spawned for this run.
        FindObjectOfType<RCC_Camera>().playerCar = Car.transform;


        TextureMe();

        // The tutorial opens the first time only; any nonzero Tutorial value skips it on later
        // loads.
        if (PlayerPrefs.GetInt("Tutorial") == 0)
        {
            PlayMenu.SetActive(false);
            Demo.SetActive(true);
            Tutorials[tutorialNo].PlayForward();
            Hands[tutorialNo].SetActive(true);
            PlayerPrefs.SetInt("Tutorial", 12345);
        }
        else
        {
            PlayMenu.SetActive(true);
            Demo.SetActive(false);
        }
    }

    void Start()
    {
        // Resets the time scale, which PauseClick sets to 0 and which can survive a scene load.
        Time.timeScale = 1;
        AudioListener.volume = PlayerPrefs.GetFloat("SoundVolume");

        GameObject Sound = GameObject.Find("forSound");
        if (Sound)
        {
            // The scene's own listener takes over; HomeClick and RestartClick add one back to
            // forSound before leaving the scene.
            Destroy(Sound.GetComponent<AudioListener>());
        }

        ChangeController();
        ChangeTex();
        VolumeONOFF();
        ChangeSkyBox();
        // Wait shows the banner after 0.1 seconds.
        StartCoroutine("Wait");
    }
    public void TextureMe()
    {
        Drivermat.mainTexture = DriverTex[PlayerPrefs.GetInt("JacketTex")];

        // HelmetType 0 hides every special helmet and tints the simple one; HelmetType 1 shows the
        // single helmet picked by UniqueHelmet; other values change nothing.
        if (PlayerPrefs.GetInt("HelmetType") == 0)
        {
            for (int i = 0; i < CarScript.HelmetObj.Length; i++)
            {
                CarScript.HelmetObj[i].SetActive(false);
            }
            CarScript.SimpleHelmetObj.SetActive(true);
            HelmetMat.mainTexture = HelmetTexture[PlayerPrefs.GetInt("HelmetTex")];
        }
        else if (PlayerPrefs.GetInt("HelmetType") == 1)
        {
            CarScript.SimpleHelmetObj.SetActive(false);
            CarScript.HelmetObj[PlayerPrefs.GetInt("UniqueHelmet")].SetActive(true);
        }
    }

    public void Stunt1Anim()
    {
        Car.GetComponentInChildren<Animation>().Play("Take 001");
    }
    public void ChangeSkyBox()
    {
        // Random.Range with integers excludes the top value, so this gives 0, 1 or 2; 2 activates
        // neither environment.
        int environment = UnityEngine.Random.Range(0, 3);
        if (environment == 0 || environment == 1)
        {
            Envirment[environment].SetActive(true);
        }

        // Picks one of five skyboxes; all five use exponential squared fog at density 0.01 and
        // differ only in fog colour.
        int sky = UnityEngine.Random.Range(0, 5);
        if (sky == 0)
        {
            RenderSettings.skybox = Skyboximg[0];

            RenderSettings.fogColor = new Color32(61, 93, 125, 255);
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            RenderSettings.fogDensity = 0.01f;
        }
        else if (sky == 1)
        {
            RenderSettings.skybox = Skyboximg[1];

            RenderSettings.fogColor = new Color32(41, 45, 48, 255);
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            RenderSettings.fogDensity = 0.01f;
        }
        else if (sky == 2)
        {
            RenderSettings.skybox = Skyboximg[2];

            RenderSettings.fogColor = new Color32(61, 93, 125, 255);
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            RenderSettings.fogDensity = 0.01f;
        }
        else if (sky == 3)
        {
            RenderSettings.skybox = Skyboximg[3];

            RenderSettings.fogColor = new Color32(41, 45, 48, 255);
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            RenderSettings.fogDensity = 0.01f;
        }
        else
        {
            RenderSettings.skybox = Skyboximg[4];

            RenderSettings.fogColor = new Color32(104, 90, 87, 255);
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            RenderSettings.fogDensity = 0.01f;
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(.1f);

        if (PlayerPrefs.GetInt("NoAds") == 0 && FindObjectOfType<GoogleMobileAdsDemoScript>())
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowBannerAds();           
        }
    }

    public void VolumeONOFF()
    {
        // Both branches stop the background music first; a soundImage of 1 keeps play-area sound
        // off, and any other value starts it. Requires an object named forSound with a BGSound.
        int SImage = PlayerPrefs.GetInt("soundImage");
        if (SImage != 1)
        {
            GameObject Sound = GameObject.Find("forSound");
            BGSound ForBg = Sound.GetComponent<BGSound>();
            ForBg.bgStop();
            ForBg.playAreaPlay();
        }
        else
        {
            GameObject Sound = GameObject.Find("forSound");
            BGSound ForBg = Sound.GetComponent<BGSound>();
            ForBg.bgStop();
            ForBg.playAreaStop();
        }
    }

    void ChangeTex()
    {
        if (PlayerPrefs.GetInt("Controller") == 0)
        {
            Controller.spriteName = "steering icon";
        }
        else if (PlayerPrefs.GetInt("Controller") == 1)
        {
            Controller.spriteName = "aerrow icon";
        }
        else if (PlayerPrefs.GetInt("Controller") == 2)
        {
            Controller.spriteName = "tilt icon";
        }
    }

    public void ClickSound()
    {
        GameObject Sound = GameObject.Find("forSound");
        if (Sound)
        {
            Sound.GetComponent<BGSound>().BTEffect();
        }
    }

    public void NextTutorialClick()
    {
        ClickSound();
        // Step 5 is the last: it closes the demo, opens the play menu and enables the bike
        // controller.
        if (tutorialNo == 5)
        {
            Tutorials[tutorialNo].delay = 0;
            Tutorials[tutorialNo].PlayReverse();
            PlayMenu.SetActive(true);
            Demo.SetActive(false);
            RMC.enabled = true;
            RMC.GetBUttons();
        }
        else
        {
            Tutorials[tutorialNo].delay = 0;
            Tutorials[tutorialNo].PlayReverse();
            // Step 3's hand is left active when moving on.
            if (tutorialNo != 3)
            {
                Hands[tutorialNo].SetActive(false);
            }
            tutorialNo++;
            Tutorials[tutorialNo].PlayForward();
            // Step 5 has no hand, so only steps below 5 show one and start its position or scale
            // tween.
            if (tutorialNo < 5)
            {
                Hands[tutorialNo].SetActive(true);
                if (Hands[tutorialNo].GetComponent<TweenPosition>())
                {
                    Hands[tutorialNo].GetComponent<TweenPosition>().PlayForward();
                }
                else if (Hands[tutorialNo].GetComponent<TweenScale>())
                {
                    Hands[tutorialNo].GetComponent<TweenScale>().PlayForward();
                }
            }
        }
    }

    void Update()
    {
        // The cast drops the fraction, so 57.9 shows as "57".
        int s = (int)RMC.Speed;
        Speed.text = s.ToString();
    }

    public void Boostcar_click()
    {
        ClickSound();
        StartCoroutine("Booster");
    }
    /// <summary>
    /// One boost lasts 3 seconds, then the button stays hidden for another 15, so boosts start at
    /// least 18 seconds apart; WaitForSeconds uses scaled time, so a pause stretches both waits.
    /// </summary>
    IEnumerator Booster()
    {
        Boost = false;
        BoostImg.gameObject.SetActive(false);
        for (int i = 0; i < CarScript.Boosters.Length; i++)
        {
            CarScript.Boosters[i].SetActive(true);
        }
        // Raises the speed cap from 100 to 150 and torque from 3000 to 3500, and adds a one-off
        // forward velocity change of 300.
        Car.GetComponent<RMCRealisticMotorcycleController>().maxSpeed = 150f;
        Car.GetComponent<RMCRealisticMotorcycleController>().EngineTorque = 3500;
        Car.GetComponent<Rigidbody>().AddForce(Car.transform.forward * 300, ForceMode.VelocityChange);
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < CarScript.Boosters.Length; i++)
        {
            CarScript.Boosters[i].SetActive(false);
        }
        Boost = true;
        Car.GetComponent<RMCRealisticMotorcycleController>().maxSpeed = 100f;
        Car.GetComponent<RMCRealisticMotorcycleController>().EngineTorque = 3000;
        yield return new WaitForSeconds(15f);
        BoostImg.gameObject.SetActive(true);
        StopCoroutine("Booster");
    }

    void TimeZero()
    {
        // Freezes every position and rotation axis of the bike's rigidbody; the time scale is left
        // as it is.
        CarScript.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }

    public void GameWin()
    {
        AudioListener.volume = 0;
        GameOver = true;
        // Reads the reward before LevelUp changes MapLevel, so the panel and the coins both match
        // the level just won.
        Rewards.text = RewardPoints[PlayerPrefs.GetInt("MapLevel") - 1].ToString();
        PlayMenu.SetActive(false);
        MissionComplete.PlayForward();
        PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") + RewardPoints[PlayerPrefs.GetInt("MapLevel") - 1]);
        LevelUp();
        // Freezes the bike one second later, letting it keep moving briefly behind the complete
        // panel.
        Invoke("TimeZero", 1f);
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            StartCoroutine("Ads");
        }
    }

    IEnumerator Ads()
    {
        yield return new WaitForSeconds(.75f);
        if (FindObjectOfType<GoogleMobileAdsDemoScript>())
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().Show_I();
        }
    }

    public void GameCrashed()
    {
        // With no crashes left, only restart and home are offered and every resume button is
        // hidden.
        if (crashed == 0)
        {
            FailedLabel.GetComponent < I2.Loc.Localize>().SetTerm("Better Luck Next Time");
            AudioListener.volume = 0;
            GameOver = true;
            PlayMenu.SetActive(false);
            Restart.SetActive(true);
            Home.SetActive(true);
            ResumeVideo.SetActive(false);
            ResumeAlways.SetActive(false);
            AlwaysResume.SetActive(false);
            MissionFailed.PlayForward();
            Invoke("TimeZero", .2f);
        }
        else
        {
            crashed--;
            FailedLabel.GetComponent<I2.Loc.Localize>().SetTerm("mission failed");
            AudioListener.volume = 0;
            GameOver = true;
            PlayMenu.SetActive(false);
            Restart.SetActive(false);
            Home.SetActive(false);
            // Players who bought AlwaysResume see a direct resume button; the others see the video
            // resume and the purchase option.
            if (PlayerPrefs.GetInt("AlwaysResume") == 0)
            {
                ResumeVideo.SetActive(true);
                ResumeAlways.SetActive(true);
                AlwaysResume.SetActive(false);
            }
            else
            {
                ResumeVideo.SetActive(false);
                ResumeAlways.SetActive(false);
                AlwaysResume.SetActive(true);
            }
            MissionFailed.PlayForward();
            Invoke("TimeZero", .2f);
        }
    }
    /// <summary>
    /// MapLevel and Map_Unlock advance only while below 50, and Map_Unlock only ever rises.
    /// Winning level 7 with Map_Unlock 7 sets both to 8. Replaying level 3 sets MapLevel 4 and
    /// leaves Map_Unlock alone.
    /// </summary>
    void LevelUp()
    {
        int mapLevel = PlayerPrefs.GetInt("MapLevel");
        if (mapLevel < 50)
        {
            PlayerPrefs.SetInt("MapLevel", mapLevel + 1);
        }
        if (mapLevel < 50 && mapLevel + 1 > PlayerPrefs.GetInt("Map_Unlock"))
        {
            PlayerPrefs.SetInt("Map_Unlock", mapLevel + 1);
        }
    }

    public void PauseClick()
    {
        ClickSound();
        // Time scale 0 halts physics and scaled timers; ResumeClick sets it back to 1.
        Time.timeScale = 0;
        AudioListener.volume = 0;
        PlayMenu.SetActive(false);
    }
    public void ResumeClick()
    {
        ClickSound();
        Time.timeScale = 1;
        // Volume goes back to the saved setting rather than to 1.
        AudioListener.volume = PlayerPrefs.GetFloat("SoundVolume");
        PlayMenu.SetActive(true);
    }
    public void HomeClick()
    {
        ClickSound();
        Time.timeScale = 1;
        // Leaving sets volume to 1, not to the saved setting; Start in the next level reads
        // SoundVolume again.
        AudioListener.volume = 1;
        GameObject Sound = GameObject.Find("forSound");
        if (Sound)
        {
            Sound.AddComponent<AudioListener>();
        }
        // LoadScene takes effect on the next frame, so the interstitial call below still runs in
        // this scene.
        SceneManager.LoadScene("Splash");
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            if (FindObjectOfType<GoogleMobileAdsDemoScript>())
            {
                FindObjectOfType<GoogleMobileAdsDemoScript>().Show_I();
            }
        }
    }
    public void RestartClick()
    {
        ClickSound();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        GameObject Sound = GameObject.Find("forSound");
        if (Sound)
        {
            Sound.AddComponent<AudioListener>();
        }
        SceneManager.LoadScene("Loading");
    }

    public void ChangeController()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Control") == 0)
        {
            RMC.useAccelerometerForSteer = true;
        }
        else if (PlayerPrefs.GetInt("Control") == 1)
        {
            RMC.useAccelerometerForSteer = false;
        }
    }
    public void WatchVideoToResume()
    {
        ClickSound();
        // With no network only the no-internet panel shows and no ad is requested.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NoInternet.PlayForward();
        }
        else
        {
            if (FindObjectOfType<GoogleMobileAdsDemoScript>())
            {
                GoogleMobileAdsDemoScript.Coins = false;
                // Greys the button to 40 percent alpha and blocks it for 5 seconds so the rewarded
                // video can't be requested twice; EnableVideo restores it.
                WatchVideoCoin.GetComponent<UIButtonScale>().enabled = false;
                WatchVideoCoin.GetComponent<UIButton>().enabled = false;
                WatchVideoCoin.GetComponent<UIButton>().defaultColor = new Color(1f, 1f, 1f, .4f);
                Invoke("EnableVideo", 5f);
                FindObjectOfType<GoogleMobileAdsDemoScript>().Show_R();
            }
        }
    }
    void EnableVideo()
    {
        WatchVideoCoin.GetComponent<UIButtonScale>().enabled = true;
        WatchVideoCoin.GetComponent<UIButton>().enabled = true;
        WatchVideoCoin.GetComponent<UIButton>().defaultColor = new Color(1f, 1f, 1f, 1f);
    }
    public void ResumeGame()
    {
        AudioListener.volume = PlayerPrefs.GetFloat("SoundVolume");
        GameOver = false;
        MissionFailed.PlayReverse();
        PlayMenu.SetActive(true);
        CarScript.ResumeGame();
        // Clears the pressing flag of the RCCUIController under the play menu.
        PlayMenu.GetComponentInChildren<RCCUIController>().pressing = false;
    }
    public void UnlockAlwaysResume()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NoInternet.PlayForward();
        }
        else
        {
            // Offline players get the no-internet panel; otherwise the "resumealways" product
            // purchase starts.
            GameBillingManagerExample.purchase("resumealways");
        }
    }
    public void ShowSavePoint()
    {
        SavePoint.PlayForward();
        // The save point banner shows for 2 seconds, then plays its tween backwards.
        Invoke("DisableSavePoint", 2f);
    }
    void DisableSavePoint()
    {
        SavePoint.PlayReverse();
    }
}
