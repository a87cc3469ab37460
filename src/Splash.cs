/*
 * Runs the game's main menu. Start copies saved PlayerPrefs values into the UI: language, control
 * scheme, coin total, sound state and purchase flags. Click handlers switch between the splash
 * object and the settings, share, shop and money canvases, and most of them first play a click
 * through the "forSound" object. A showroom steps CurrentCar through the Car array. Buying a car
 * or a paint color subtracts from "Total_COINS" and refreshes every CoinTxt label. Ownership is
 * stored per car in PlayerPrefs keys such as "Car_<n>Lock" and "Car_<n>UnlockColor_<k>".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ArabicSupport;
public class Splash : MonoBehaviour
{
    /// <summary>
    /// Color panel tween. UpgradeClick and ShowCar treat a local y above 150 as open and play it in
    /// reverse to close it.
    /// </summary>
    public TweenPosition ColorBox;
    /// <summary>
    /// Not-enough-coins popup. A local scale y above 0.5 counts as showing, so CarBuyClick's next
    /// click closes it instead of trying the purchase again.
    /// </summary>
    public TweenScale EnoughCoin;
    public TweenScale NoInternet;
    public TweenScale StoreCoin, Stores;
    public GameObject Select;
    public GameObject Buy;
    /// <summary>
    /// Every label that shows the coin total. Each handler that changes "Total_COINS" rewrites all
    /// of them with the "#,0" format.
    /// </summary>
    public Text[] CoinTxt;
    public UILabel CarPrice;
    public GameObject FBLikeButton;
    public UISprite[] Locks;
    public GameObject StoreBack,CarBack;
    public GameObject StoreBack1, LevelBack;
    public GameObject WatchVideoCoin;
    public GameObject[] ColorPrice;
    public Slider SoundSlider;
    public GameObject ScrollMap;
    /// <summary>
    /// Indexed by CurrentCar together with CarCoins, so CarCoins needs at least as many entries as
    /// Car or ShowCar and CarBuyClick index past its end.
    /// </summary>
    public GameObject[] Car;
    public int[] CarCoins;
    public Material CarMat;
    /// <summary>
    /// Indexed 0..7 by Color_0 through Color_7, like ColorPrice. Both arrays need eight entries for
    /// those handlers to work.
    /// </summary>
    public Color[] CarColors;
    public Canvas SettingMenu, ShareMenu, ShopMenu, MoneyMenu;
    public GameObject splash;
    public Button NoAdsBT, UnlockCarsBT, UnlockMissionBT, UnlockCarsMissionBT;
    /// <summary>
    /// Slot 0 is no-ads, 1 car unlock, 2 mission unlock, and 3 the combined unlock. An enabled
    /// image marks that item as already bought.
    /// </summary>
    public RawImage[] Purchase;
    public RawImage[] ControlImg;
    public Text[] ControlText;
    /// <summary>
    /// Kept in 0..3 by SelectLanguage's wrap-around.
    /// </summary>
    int CurrentLanguage;
    public Text LanguageText;
    public Text SoundText;
    int CurrentCar;
    /// <summary>
    /// ShowCar sets these three stat values for cars 0 to 4 only.
    /// </summary>
    float SpeedValue;
    float HandlingValue;
    float BrakeValue;
    /// <summary>
    /// Target x for the map scroll in CarSelectClick. The field is private and this class never
    /// assigns it, so it keeps its default 0.
    /// </summary>
    int RTPos;
    void Start()
    {
        // Puts the global time scale back to 1, so tweens and the scaled WaitForSeconds in Wait
        // run at normal speed whatever a previous scene set.
        Time.timeScale = 1;
        // The four canvases start hidden, leaving the splash object as the visible menu until a
        // button opens one of them.
        SettingMenu.enabled = false;
        ShareMenu.enabled = false;
        ShopMenu.enabled = false;
        MoneyMenu.enabled = false;
        // SelectLanguage adds its argument to CurrentLanguage, which is still 0 here, so passing
        // the saved index selects that language directly. Example: saved 2 gives 0 + 2 = 2, which
        // is Japanese.
        SelectLanguage(PlayerPrefs.GetInt("Language"));
      
          // The "#,0" format groups thousands, so 12500 shows as "12,500" with the current
          // culture's separator, and a total of 0 shows as "0".
          foreach (var item in CoinTxt)
       {
           
       item.text=PlayerPrefs.GetInt("Total_COINS").ToString("#,0") ;}
        // SelectController saves the value again and toggles the images. A stored value other than
        // 0 or 1 matches no case, so the images keep their scene state.
        SelectController(PlayerPrefs.GetInt("Control"));
        // The rewarded-coin button appears only while the static reward count on the ads script is
        // positive.
        if (GoogleMobileAdsDemoScript.reward > 0)
        {
            WatchVideoCoin.SetActive(true);
        }
        else
        {
            WatchVideoCoin.SetActive(false);
        }
        // FBLike stores a nonzero flag after it pays out, so any nonzero value hides the button
        // for good.
        if (PlayerPrefs.GetInt("FBLike") == 0)
        {
            FBLikeButton.SetActive(true);
        }
        else
        {
            FBLikeButton.SetActive(false);
        }
        CheckSound();
        // The banner is requested only while ads have not been removed. The request is delayed
        // through the Wait coroutine.
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            StartCoroutine("Wait");
            NoAdsBT.interactable = true;
            Purchase[0].enabled = false;
        }
        else
        {
            NoAdsBT.interactable = false;
            Purchase[0].enabled = true;
        }

        if (PlayerPrefs.GetInt("CarUnlock")==1)
        {
            UnlockCarsBT.interactable = false;
            Purchase[1].enabled = true;
        }
        else
        {
            UnlockCarsBT.interactable = true;
            Purchase[1].enabled = false;
        }
        if (PlayerPrefs.GetInt("UnlockMission") == 1)
        {
            UnlockMissionBT.interactable = false;
            Purchase[2].enabled = true;
        }
        else
        {
            UnlockMissionBT.interactable = true;
            Purchase[2].enabled = false;
        }
        // The bundle button locks once either single purchase exists. There is no else branch, so
        // otherwise it keeps whatever state the scene gave it.
        if (PlayerPrefs.GetInt("CarUnlock") == 1 || PlayerPrefs.GetInt("UnlockMission") == 1)
        {
            UnlockCarsMissionBT.interactable = false;
            Purchase[3].enabled = true;
        }
    }
    /// <summary>
    /// Waits 0.1 seconds of scaled time, then checks "NoAds" again and looks up the ads object
    /// before asking for the banner. If no such object exists, nothing is shown.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(.1f);
        if (PlayerPrefs.GetInt("NoAds") == 0 && FindObjectOfType<GoogleMobileAdsDemoScript>())
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowBannerAds();
        }
    }
    /// <summary>
    /// Each open handler here enables one canvas and hides the splash object. Its paired close
    /// handler reverses exactly those two steps.
    /// </summary>
    public void SettingMenuClick()
    {
        ClickSound();
        SettingMenu.enabled = true;
        splash.SetActive(false);
    }
    public void DoneClick()
    {
        ClickSound();
        SettingMenu.enabled = false;
        splash.SetActive(true);
    }
    public void ShareMenuClick()
    {
        ClickSound();
        ShareMenu.enabled = true;
        splash.SetActive(false);
    }
    public void closeClick()
    {
        ClickSound();
        ShareMenu.enabled = false;
        splash.SetActive(true);
    }
    public void OpenShop()
    {
        ClickSound();
        ShopMenu.enabled = true;
        splash.SetActive(false);
    }
    public void CloseShop()
    {
        ClickSound();
        ShopMenu.enabled = false;
        splash.SetActive(true);
    }
    public void OpenMoney()
    {
        ClickSound();
        MoneyMenu.enabled = true;
        splash.SetActive(false);
    }
    public void CloseMoney()
    {
        ClickSound();
        MoneyMenu.enabled = false;
        splash.SetActive(true);
    }
    public void SelectCarMenuClick()
    {
        // Switches to the loading scene by name. Unity requires that scene to be in the build
        // settings.
        SceneManager.LoadScene("Loading1");
    }
    void CheckSound()
    {
        int i = PlayerPrefs.GetInt("FCheck");
        if (i == 0)
        {

            musicOnOff();
            PlayerPrefs.SetInt("FCheck", 50);
            PlayerPrefs.SetInt("sound1", 0);//for sound
            PlayerPrefs.SetInt("soundImage", 0);
        }
        int j = PlayerPrefs.GetInt("allSound");
        if (j == 1 && PlayerPrefs.GetInt("OneTimeSound") == 0)
        {
            VolumeONOFF();
            PlayerPrefs.SetInt("OneTimeSound", 12345);
        }
        // Restores the slider from the saved volume. A key that was never saved reads as 0.
        SoundSlider.value = PlayerPrefs.GetFloat("SoundVolume");
    }
    /// <summary>
    /// Toggles on "sound1". A value of 0 stops the background music and stores 1. Any other value
    /// plays it and stores 0. Both branches stop the other two sources and set "allSound" to 1.
    /// Needs a "forSound" object carrying BGSound in the scene.
    /// </summary>
    public void musicOnOff()
    {
        int musicOff = PlayerPrefs.GetInt("sound1");
        if (musicOff == 0)
        {
            GameObject soundObj = GameObject.Find("forSound");
            BGSound bgscript = soundObj.GetComponent<BGSound>();
            bgscript.bgStop();
            bgscript.playAreaStop();
            bgscript.BTStop();
            PlayerPrefs.SetInt("sound1", 1);
            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 1);
        }
        else
        {
            GameObject soundObj = GameObject.Find("forSound");
            BGSound bgscript = soundObj.GetComponent<BGSound>();
            bgscript.bgPlay();

            bgscript.playAreaStop();
            bgscript.BTStop();
            PlayerPrefs.SetInt("sound1", 0);
            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 0);
        }
    }
    /// <summary>
    /// Applies the stored "soundImage" state without changing it. A value of 1 stops the music and
    /// anything else plays it.
    /// </summary>
    public void VolumeONOFF()
    {
        int soundImage = PlayerPrefs.GetInt("soundImage");
        if (soundImage != 1)
        {

            GameObject soundObj = GameObject.Find("forSound");
            BGSound bgscript = soundObj.GetComponent<BGSound>();
            bgscript.bgPlay();
            bgscript.playAreaStop();
            bgscript.BTStop();
        }
        else
        {
            GameObject soundObj = GameObject.Find("forSound");
            BGSound bgscript = soundObj.GetComponent<BGSound>();
            bgscript.bgStop();
            bgscript.playAreaStop();
            bgscript.BTStop();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Finds the sound object by name on every call. When the object is absent, the click is
    /// silent.
    /// </summary>
    public void ClickSound()
    {
        GameObject soundObj = GameObject.Find("forSound");
        if (soundObj)
        {
            BGSound bgscript = soundObj.GetComponent<BGSound>();
            bgscript.BTEffect();
        }
    }
    public void SettingClick() 
    {
        ClickSound();
        // Needs a PlusShare component on this same GameObject. SettingDoneClick shows the button
        // again.
        GetComponent<PlusShare>().PlusButton.Hide();
    }
    public void SettingDoneClick()
    {
        ClickSound();
        GetComponent<PlusShare>().PlusButton.Show();
    }

    public void PrivacyPolicyClick()
    {
        ClickSound();
        Application.OpenURL("http://www.studio.example/Privacy_policy.php");
    }

    public void Rate()
    {
        ClickSound();
        // Rate and MoreGames both go through the object named "Add" and its ads script component.
        GameObject.Find("Add").GetComponent<GoogleMobileAdsDemoScript>().RateUs();
    }
    public void MoreGames()
    {
        ClickSound();
        GameObject.Find("Add").GetComponent<GoogleMobileAdsDemoScript>().MoreGames();
    }
    public void UpgradeClick()
    {
        ClickSound();
        // Only an owned car can open the color panel. A value of 1 for "Car_<n>Lock" is what
        // CarBuyClick writes after payment. Example: car 2 reads "Car_2Lock".
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "Lock") == 1)
        {
            if (ColorBox.transform.localPosition.y > 150)
            {
                ColorBox.PlayReverse();
            }
            else
            {
                ColorBox.PlayForward();
            }
        }
    }
    public void CarLeftClick()
    {
        ClickSound();
        CurrentCar--;
        ShowCar();
    }
    public void CarRightClick()
    {
        ClickSound();
        CurrentCar++;
        ShowCar();
    }
    public void ShowCar()
    {
        // Wraps by one step only. With 5 cars, 5 becomes 0 and -1 becomes 4. That covers the
        // single ++ or -- that CarLeftClick and CarRightClick apply.
        if (CurrentCar >= Car.Length)
        {
            CurrentCar = 0;
        }
        else
            if (CurrentCar < 0)
        {
            CurrentCar = Car.Length - 1;
        }
        // Every car model is hidden first, then only the current one is activated below.
        foreach (var item in Car)
        {
            item.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "Lock") == 1)
        {
            Select.SetActive(true);
            Buy.SetActive(false);
            CarPrice.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Select.SetActive(false);
            Buy.SetActive(true);
            CarPrice.transform.parent.gameObject.SetActive(true);
            // Showing a locked car also closes the color panel if it is open, because upgrades are
            // only for owned cars.
            if (ColorBox.transform.localPosition.y > 150)
            {
                ColorBox.PlayReverse();
            }
        }
        // The index is saved whether or not the car is owned.
        PlayerPrefs.SetInt("UserCar", CurrentCar);
        Car[CurrentCar].SetActive(true);
        // "#,#" groups thousands, so 25000 shows as "25,000". A price of 0 gives an empty label,
        // unlike the "#,0" used for coins.
        CarPrice.text = CarCoins[CurrentCar].ToString("#,#");
        // Fixed stat table. Cars 0 and 3 share the same numbers. An index above 4 matches no
        // branch and keeps the previous car's values.
        if (CurrentCar == 0)
        {
            SpeedValue = 0.6f;
            HandlingValue = 0.4f;
            BrakeValue = 0.65f;
        }
        else
            if (CurrentCar == 1)
        {
            SpeedValue = 0.5f;
            HandlingValue = 0.55f;
            BrakeValue = 0.7f;
        }
        else
            if (CurrentCar == 2)
        {
            SpeedValue = 0.65f;
            HandlingValue = 0.56f;
            BrakeValue = 0.45f;
        }
        else
            if (CurrentCar == 3)
        {
            SpeedValue = 0.6f;
            HandlingValue = 0.4f;
            BrakeValue = 0.65f;
        }
        else
            if (CurrentCar == 4)
        {
            SpeedValue = 0.8f;
            HandlingValue = 0.6f;
            BrakeValue = 0.75f;
        }
    }
    /// <summary>
    /// The mapping is crossed: index 0 enables image 1 and index 1 enables image 0. Other indexes
    /// change nothing and save nothing.
    /// </summary>
    public void SelectController(int index)
    {
        switch (index)
        {
            case 0:
                PlayerPrefs.SetInt("Control", 0);
                ControlImg[1].enabled = true;
                ControlImg[0].enabled = false;
                break;
            case 1:
                PlayerPrefs.SetInt("Control", 1);
                ControlImg[1].enabled = false;
                ControlImg[0].enabled = true;
                break;
        }
    }

    /// <summary>
    /// Writes the "Sound" key. The music methods above read "sound1" and "soundImage" instead.
    /// </summary>
    public void Sound(int index)
    {
        switch (index)
        {
            case 0:
                SoundText.text = "ON";
                PlayerPrefs.SetInt("Sound", 0);
                break;
            case 1:
                SoundText.text = "OFF";
                PlayerPrefs.SetInt("Sound", 1);
                break;
        }
    }
    public void SelectLanguage(int index)
    {
        ClickSound();
        // index is a step, not an absolute choice. With +1 or -1 it cycles through 0..3. Example:
        // CurrentLanguage = 3 with +1 gives 4, which wraps to 0 (English).
        CurrentLanguage = CurrentLanguage + index;
        // Start passes a saved index of 0..3 while CurrentLanguage is 0, so the result already
        // lies in range. The wrap only matters for +1 and -1 steps.
        if (CurrentLanguage < 0)
        {
            CurrentLanguage = 3;
        }
        else if (CurrentLanguage > 3)
        {
            CurrentLanguage = 0;
        }
        // Each case sets the label, the I2 localization code and the absolute index, so the next
        // Start restores the same language.
        switch (CurrentLanguage)
        {
            case 0:
                LanguageText.text = "ENGLISH";
                I2.Loc.LocalizationManager.CurrentLanguageCode = "en";
                PlayerPrefs.SetInt("Language", 0);
                break;
            case 1:
                LanguageText.text = "Chinese";
                I2.Loc.LocalizationManager.CurrentLanguageCode = "zh";
                PlayerPrefs.SetInt("Language", 1);
                break;
            case 2:
                LanguageText.text = "Japanese";
                I2.Loc.LocalizationManager.CurrentLanguageCode = "ja";
                PlayerPrefs.SetInt("Language", 2);
                break;
            case 3:
                LanguageText.text = "Arabic";
                I2.Loc.LocalizationManager.CurrentLanguageCode = "ar";
                PlayerPrefs.SetInt("Language", 3);
                break;
        }
    }
    public void SteerClick()
    {
        ClickSound();
        // These three handlers write 0, 1 or 2 to "Controller", a different key from the "Control"
        // that SelectController uses.
        PlayerPrefs.SetInt("Controller", 0);
    }
    public void ArrowClick()
    {
        ClickSound();
        PlayerPrefs.SetInt("Controller", 1);
    }
    public void TiltClick()
    {
        ClickSound();
        PlayerPrefs.SetInt("Controller", 2);
    }
    public void ChangeSoundVolume()
    {
        // AudioListener.volume is global, so the slider's 0..1 value scales every sound. It is
        // also saved for CheckSound to restore.
        AudioListener.volume = SoundSlider.value;
        PlayerPrefs.SetFloat("SoundVolume", SoundSlider.value);
    }
    public void CarBuyClick()
    {
        ClickSound();
        // While the not-enough-coins popup is showing, a click only closes it, and no purchase is
        // attempted.
        if (EnoughCoin.transform.localScale.y > .5f)
        {
            EnoughCoin.PlayReverse();
        }
        else
        {
            // Example: with 5000 coins and a price of 3000, the total becomes 2000, "Car_<n>Lock"
            // becomes 1, and the Select button replaces Buy.
            int Amount = CarCoins[CurrentCar];
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "Lock", 1);
                Select.SetActive(true);
                Buy.SetActive(false);
                CarPrice.transform.parent.gameObject.SetActive(false);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
    }
    public void CarSelectClick()
    {
        ClickSound();
        // NGUI's SpringPanel springs the map panel to x = RTPos with strength 2.
        // SelectLevelBackClick uses x = -5200 and a stronger pull of 8.
        SpringPanel.Begin(ScrollMap.gameObject, new Vector3(RTPos, 0f, 0f), 2f);
    }
    public void SelectLevelBackClick()
    {
        ClickSound();
        SpringPanel.Begin(ScrollMap.gameObject, new Vector3(-5200, 0f, 0f), 8f);
    }
    public void Storeclick()
    {
        ClickSound();
        // Swaps the back buttons and closes either popup if it is showing, so the store opens
        // clean. StoreBackClick reverses each step.
        StoreBack.SetActive(true);
        CarBack.SetActive(false);
        if (Stores.transform.localScale.y > .5f)
        {
            Stores.PlayReverse();
        }
        if (StoreCoin.transform.localScale.y > .5f)
        {
            StoreCoin.PlayReverse();
        }
        GetComponent<PlusShare>().PlusButton.Hide();
    }
    public void StoreBackClick()
    {
        ClickSound();
        if (Stores.transform.localScale.y > .5f)
        {
            Stores.PlayReverse();
        }
        if (StoreCoin.transform.localScale.y > .5f)
        {
            StoreCoin.PlayReverse();
        }
        StoreBack.SetActive(false);
        CarBack.SetActive(true);
        GetComponent<PlusShare>().PlusButton.Show();
    }
    public void StoreLevelclick()
    {
        ClickSound();
        // Swaps the level back button for the store's own. StoreBack1Click reverses this and also
        // closes the coin popup if it is showing.
        StoreBack1.SetActive(true);
        LevelBack.SetActive(false);
    }
    public void StoreBack1Click()
    {
        ClickSound();
        if (StoreCoin.transform.localScale.y > .5f)
        {
            StoreCoin.PlayReverse();
        }
        StoreBack1.SetActive(false);
        LevelBack.SetActive(true);
    }
    /// <summary>
    /// Color slot 0 costs 100. Unlocks are stored per car: car 1 slot 0 uses "Car_1UnlockColor_0".
    /// Paying unlocks, applies and remembers the color. When coins are short, the popup plays
    /// forward without checking whether it already shows.
    /// </summary>
    public void Color_0()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 0) == 0)
        {

            int Amount = 100;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 0, 1);
                // ColorPrice holds one price tag per slot shared by every car, so this hides the
                // slot-0 tag whatever car is current.
                ColorPrice[0].SetActive(false);
                // CarMat is a material asset, so changing its color affects every renderer that
                // uses it.
                CarMat.color = CarColors[0];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 0);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            // Already unlocked, so the color is applied and remembered without touching coins.
            CarMat.color = CarColors[0];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 0);
        }
    }
    /// <summary>
    /// Same flow as Color_0 for slot 1 at 300 coins. Example: 450 coins leaves 150 and shows "150".
    /// </summary>
    public void Color_1()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 1) == 0)
        {

            int Amount = 300;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 1, 1);
                ColorPrice[1].SetActive(false);
                CarMat.color = CarColors[1];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 1);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            CarMat.color = CarColors[1];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 1);
        }
    }
    /// <summary>
    /// Same flow for slot 2 at 600 coins. With 599 coins the check fails and the popup appears.
    /// </summary>
    public void Color_2()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 2) == 0)
        {

            int Amount = 600;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 2, 1);
                ColorPrice[2].SetActive(false);
                CarMat.color = CarColors[2];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 2);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            CarMat.color = CarColors[2];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 2);
        }
    }
    /// <summary>
    /// Same flow for slot 3 at 900 coins. Prices rise by 300 per slot from slot 1 onward.
    /// </summary>
    public void Color_3()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 3) == 0)
        {

            int Amount = 900;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 3, 1);
                ColorPrice[3].SetActive(false);

                CarMat.color = CarColors[3];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 3);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            CarMat.color = CarColors[3];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 3);
        }
    }
    /// <summary>
    /// Same flow for slot 4 at 1200 coins. Example: 1200 coins leaves exactly 0, which shows as
    /// "0".
    /// </summary>
    public void Color_4()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 4) == 0)
        {

            int Amount = 1200;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 4, 1);
                ColorPrice[4].SetActive(false);
                CarMat.color = CarColors[4];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 4);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            CarMat.color = CarColors[4];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 4);
        }
    }
    /// <summary>
    /// Same flow for slot 5 at 1500 coins.
    /// </summary>
    public void Color_5()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 5) == 0)
        {

            int Amount = 1500;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 5, 1);
                ColorPrice[5].SetActive(false);
                CarMat.color = CarColors[5];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 5);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            CarMat.color = CarColors[5];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 5);
        }
    }
    /// <summary>
    /// Same flow for slot 6 at 1800 coins.
    /// </summary>
    public void Color_6()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 6) == 0)
        {

            int Amount = 1800;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 6, 1);
                ColorPrice[6].SetActive(false);
                CarMat.color = CarColors[6];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 6);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            CarMat.color = CarColors[6];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 6);
        }
    }
    /// <summary>
    /// Same flow for slot 7 at 2100 coins, the last index CarColors and ColorPrice need.
    /// </summary>
    public void Color_7()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("Car_" + CurrentCar + "UnlockColor_" + 7) == 0)
        {

            int Amount = 2100;
            if (PlayerPrefs.GetInt("Total_COINS") >= Amount)
            {
                PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") - Amount);
                PlayerPrefs.SetInt("Car_" + CurrentCar + "UnlockColor_" + 7, 1);
                ColorPrice[7].SetActive(false);
                CarMat.color = CarColors[7];
                PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 7);
                foreach (var item in CoinTxt)
                {
                    item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
                }
            }
            else
            {
                EnoughCoin.PlayForward();
            }
        }
        else
        {
            CarMat.color = CarColors[7];
            PlayerPrefs.SetInt("Car_" + CurrentCar + "CurrentColor", 7);
        }
    }
    public void WatchVideoCoins()
    {
        ClickSound();
        // When there is no network, the no-internet popup plays and no ad is requested.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NoInternet.PlayForward();
        }
        else
        {
            if (FindObjectOfType<GoogleMobileAdsDemoScript>())
            {
                // The static Coins flag is set just before Show_R, and only when an ads object
                // exists to show the video.
                GoogleMobileAdsDemoScript.Coins = true;
                FindObjectOfType<GoogleMobileAdsDemoScript>().Show_R();
            }
        }
    }
    void EnableVideo()
    {
        // Turns the video button's NGUI scale and button components back on and resets its default
        // tint to opaque white.
        WatchVideoCoin.GetComponent<UIButtonScale>().enabled = true;
        WatchVideoCoin.GetComponent<UIButton>().enabled = true;
        WatchVideoCoin.GetComponent<UIButton>().defaultColor = new Color(1f, 1f, 1f, 1f);
    }
    public void ExitClick()
    {
        // Application.Quit ends the player. In the editor it has no effect.
        Application.Quit();
    }
    /// <summary>
    /// These five handlers set the I2 language code directly. They do not update CurrentLanguage,
    /// LanguageText or the saved "Language". Korean's "ko" has no case in SelectLanguage.
    /// </summary>
    public void Arabic()
    {
        ClickSound();
        I2.Loc.LocalizationManager.CurrentLanguageCode = "ar";
    }
    public void Korean()
    {
        ClickSound();
        I2.Loc.LocalizationManager.CurrentLanguageCode = "ko";
    }
    public void Chinese()
    {
        ClickSound();
        I2.Loc.LocalizationManager.CurrentLanguageCode = "zh";
    }
    public void Japanese()
    {
        ClickSound();
        I2.Loc.LocalizationManager.CurrentLanguageCode = "ja";
    }
    public void English()
    {
        ClickSound();
        I2.Loc.LocalizationManager.CurrentLanguageCode = "en";
    }
    public void FBLike()
    {
        ClickSound();
        Application.OpenURL("https://social.example/ExampleStudio/") ;
        // Adds a fixed 8000 coins. Example: 500 becomes 8500, shown as "8,500".
        PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") + 8000);
        foreach (var item in CoinTxt)
        {

            item.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
        }
        FBLikeButton.SetActive(false);
        // Any nonzero value makes Start hide the button, so the bonus is paid only once per saved
        // profile.
        PlayerPrefs.SetInt("FBLike", 1234);
    }
}
