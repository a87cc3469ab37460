/*
 * Drives a level-select menu. Start reads saved PlayerPrefs to set the volume, fill every coin
 * label, hide lock overlays for reached levels and show the profile when a login flag is set. It
 * also marks purchased items by disabling their buttons and enabling matching Purchase images.
 * Button handlers play a click sound through a "forSound" object, then slide ScrollMap with
 * SpringPanel, toggle the Store, money or no-internet canvases, or load scenes. "Map_Unlock" gates
 * both SetLocks and Select, and "MapLevel" is written just before the "Loading" scene is loaded.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour
{
    public int LevelNo;
    public Text[] CoinTxt;
    public GameObject FBLikeButton;
    public GameObject[] Locks;
    public GameObject ScrollMap;
    public Canvas Store;
    public Canvas NoInternet;
    public Canvas MoneyMenu;
    private int RTPos;

    public Text DialogUsername;
    public Image DialogProfilePic;
    public GameObject Face;
    public GameObject ProfileImage;

    public Button NoAdsBT;
    public Button UnlockCarsBT;
    public Button UnlockMissionBT;
    public Button UnlockCarsMissionBT;
    public RawImage[] Purchase;

   
    void Start()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, so the game starts muted until
        // "SoundVolume" has been saved.
        AudioListener.volume = PlayerPrefs.GetFloat("SoundVolume");
        MoneyMenu.enabled = false;
        SetLocks();
        foreach (Text i in CoinTxt)
        {
            // The "#,0" format gives 12000 as "12,000" and a zero balance as "0".
            i.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
        }
        // A flag of 1 pulls the name and picture from the FacebookManager singleton instead of
        // showing the default face.
        if(PlayerPrefs.GetInt("FBLogin")==1)
        {
            ProfileImage.SetActive(true);
            DialogUsername.text = FacebookManager.Instance.ProfileName;
            DialogProfilePic.sprite = FacebookManager.Instance.ProfilePic;
            Face.SetActive(false);
        }
        else
        {
            ProfileImage.SetActive(false);
            Face.SetActive(true);
        }
        
        // "NoAds" at 0 means ads are active, so a banner is shown only if an ad object exists in
        // the scene, and the buy button stays usable.
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            if (FindObjectOfType<GoogleMobileAdsDemoScript>())
            {
                FindObjectOfType<GoogleMobileAdsDemoScript>().ShowBannerAds();
            }
            NoAdsBT.interactable = true;
            Purchase[0].enabled = false;
        }
        else
        {
            NoAdsBT.interactable = false;
            Purchase[0].enabled = true;
        }
        if(PlayerPrefs.GetInt("CarUnlock") == 1)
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
        // The combined offer is disabled as soon as either of its two parts has been bought.
        if(PlayerPrefs.GetInt("CarUnlock") == 1 ||PlayerPrefs.GetInt("UnlockMission") == 1)
        {
            UnlockCarsMissionBT.interactable = false;
            Purchase[3].enabled = true;
        }

        // 1234 is the value FBLike stores, so the reward button stays hidden on later visits.
        if(PlayerPrefs.GetInt ("FBLike") == 1234)
        {
            FBLikeButton.SetActive(false);
        }

    }

    public void CarSelectClick()
    {
        ClickSound();
        // Spring-animates the map panel to the x position held in RTPos.
        SpringPanel.Begin(ScrollMap.gameObject, new Vector3(RTPos, 0f, 0f), 2f);
    }
    public void MoreGames()
    {
        ClickSound();
        GameObject.Find("Add").GetComponent<GoogleMobileAdsDemoScript>().MoreGames();

    }

    public void SelectLevelBackClick()
    {
        ClickSound();
        // Springs the map back to x = -5200 with a stronger spring than CarSelectClick.
        SpringPanel.Begin(ScrollMap.gameObject, new Vector3(-5200f, 0f, 0f), 8f);
    }
    public void Select(int LevelNo)
    {
        ClickSound();
        // With "Map_Unlock" at 3, Select(3) loads the level, while Select(4) only plays the click
        // sound.
        if (PlayerPrefs.GetInt("Map_Unlock") >= LevelNo)
        {
            PlayerPrefs.SetInt("MapLevel", LevelNo);

            SceneManager.LoadScene("Loading");
        }
    }

    public void ClickSound()
    {
        GameObject SoundManager = GameObject.Find("forSound");
        if (SoundManager)
        {
            SoundManager.GetComponent<BGSound>().BTEffect();
        }
    }
    public void SetLocks()
    {
        int UnlockNo = PlayerPrefs.GetInt("Map_Unlock");
        // With "Map_Unlock" at 3, Locks[0] to Locks[2] are hidden, so Locks needs at least that
        // many entries.
        for (int i = 1; i <= UnlockNo; i++)
        {
            Locks[i - 1].SetActive(false);
        }
    }

    public void OpenMoney()
    {
        ClickSound();
        MoneyMenu.enabled = true;
    }
    public void CloseMoney()
    {
        ClickSound();
        MoneyMenu.enabled = false;
    }

    public void BackClick()
    {
        ClickSound();
        // Unity finishes a scene load in the next frame, so the interstitial call below still runs
        // from this scene.
        SceneManager.LoadScene("SelectCar");

        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            if (FindObjectOfType<GoogleMobileAdsDemoScript>())
                FindObjectOfType<GoogleMobileAdsDemoScript>().Show_I();
        }
    }
    public void Storeclick()
    {
        ClickSound();
        Store.enabled = true;
    }
    public void StoreBackClick()
    {
        ClickSound();
        Store.enabled = false;
    }

    public void FBLike()
    {
        Application.OpenURL("https://www.facebook.com/ExampleGameStudio-000000000000000/");
        // Adds 8000 coins, then rewrites every label from the stored total so they all match.
        PlayerPrefs.SetInt("Total_COINS", PlayerPrefs.GetInt("Total_COINS") + 8000);
        foreach (Text i in CoinTxt)
        {
            i.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
        }
        FBLikeButton.SetActive(false);
        PlayerPrefs.SetInt("FBLike", 1234);
    }

    public void RemoveLockInAllMission()
    {
        // At 50, every Select call up to level 50 passes the >= check; the lock overlays change
        // only when Start runs again.
        PlayerPrefs.SetInt("Map_Unlock", 50);
    }

    public void OkInternetClick()
    {
        ClickSound();
        NoInternet.enabled = false;
    }
}
