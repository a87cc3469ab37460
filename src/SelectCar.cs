/*
 * Runs a shop screen where the player previews bikes, jackets, simple helmets and unique helmets,
 * buys them with coins, upgrades bike stats and leaves for the level or splash scene. All state
 * lives in PlayerPrefs. A key such as "Car_3Lock" set to 1 marks an item as owned, "Total_COINS"
 * holds the balance, and keys such as "UserCar", "JacketTex", "HelmetType" and "updatep1" remember
 * choices and upgrade levels. Start restores the saved choices through the same select handlers
 * the buttons use, and each handler previews its item; if the item is not owned, it shows Buy and
 * rewires OkBuy to the matching buy handler. CheckUnlock then decides whether Select and Upgrade
 * appear, while Update eases the stat bars toward values set by ShowCar and UpgradeClick.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SelectCar : MonoBehaviour
{
	public Image SpeedSlider;
	public Image HandlingSlider;
	public Image BrakeSlider;

	public Canvas EnoughCoin;
	public Canvas NoInterNet;

	public Canvas Store;
	public Canvas BuyMenu;
	public Canvas MoneyMenu;
	public Button OkBuy;

	public GameObject[] Car;
	public GameObject Select;
	public GameObject Buy;
	public GameObject UpgradeBT;
	public GameObject FBLikeButton;
	public GameObject UnlockBikes;
	GameObject[] ColorPrice;

	public Button NoAdsBT;
	public Button UnlockCarsBT;
	public Button UnlockMissionBT;
	public Button UnlockCarsMissionBT;

	/// <summary>
	/// Start uses these as purchase markers: 0 for no-ads, 1 for the car unlock, 2 for the mission
	/// unlock and 3 for the combined offer; a marker is shown when its purchase is recorded.
	/// </summary>
	public RawImage[] Purchase;

	/// <summary>
	/// CarCoins, JacketCoins and UniqueHelmetCoins are indexed like their item arrays, while
	/// UpgradePrice is indexed by a bike's current upgrade level.
	/// </summary>
	public int[] CarCoins;
	public int[] JacketCoins;
	public int HelmetCoins;
	public int[] UniqueHelmetCoins;
	public int[] UpgradePrice;

	public GameObject CarPriceBG;
	public Text CarPrice;
	public Text[] CoinTxt;

	/// <summary>
	/// These lock overlays run parallel to Car, JacketImg, HelmetImg and AdvanceHelmetImg, and
	/// CheckMe loops over the partner's length, so each lock array must be at least as long as its
	/// partner.
	/// </summary>
	public GameObject[] BikeLocks;
	public GameObject[] jacketLocks;
	public GameObject[] HelmetLocks;
	public GameObject[] UniqueHelmetLocks;

	public Material Drivermat;
	public Texture[] DriverTex;

	public GameObject SimpleHelmetObj;
	public GameObject[] HelmetObj;
	public Material HelmetMat;
	public Texture[] HelmetTexture;

	/// <summary>
	/// SelectMe walks ActivePannel.Length entries of both ActivePannel and GlowBG, so GlowBG needs
	/// at least that many.
	/// </summary>
	public GameObject[] ActivePannel;

	public RawImage[] GlowBG;
	public RawImage[] AdvanceHelmetImg;
	public RawImage[] HelmetImg;
	public RawImage[] BikeImg;
	public RawImage[] JacketImg;

	private Color[] CarColors;
	/// <summary>
	/// These are the indices of the item currently previewed in each category, and CheckUnlock
	/// reads all four together.
	/// </summary>
	private int CurrentCar;
	private int CurrentJacket;
	private int CurrentHelmet;
	private int CurrentUniqueHelmet;
	/// <summary>
	/// These are target fill amounts for the stat bars, loaded per bike by ShowCar and raised by
	/// UpgradeClick.
	/// </summary>
	private float SpeedValue;
	private float HandlingValue;
	private float BrakeValue;
	private int NextUpgradePrice;

	// Use this for initialization
	void Start ()
	{
		// Both helmet-choice flags start at 1, so CheckUnlock accepts an owned helmet until
		// HelmetSelect or UniqueHelmetSelect below narrows them to the chosen kind.
		PlayerPrefs.SetInt ("SelectHelmetunique", 1);
		PlayerPrefs.SetInt ("SelectHelmet", 1);

		// A missing SoundVolume key reads as 0, which silences audio.
		AudioListener.volume = PlayerPrefs.GetFloat ("SoundVolume");
		NoInterNet.enabled = false;
		EnoughCoin.enabled = false;
		Store.enabled = false;
		BuyMenu.enabled = false;
		MoneyMenu.enabled = false;
		// Restoring through the click handlers replays their preview, ownership check and OkBuy
		// wiring. Missing keys read as 0, so a first run shows item 0 of each category.
		BikeSelect (PlayerPrefs.GetInt ("UserCar"));
		JacketSelect (PlayerPrefs.GetInt ("JacketTex"));
		// HelmetType 0 means a simple helmet and 1 a unique helmet, matching what the select and
		// buy handlers write.
		if (PlayerPrefs.GetInt ("HelmetType") == 0) {
			HelmetSelect (PlayerPrefs.GetInt ("HelmetTex"));
		} else if (PlayerPrefs.GetInt ("HelmetType") == 1) {
			UniqueHelmetSelect (PlayerPrefs.GetInt ("UniqueHelmet"));
		}
		CheckMe ();
		foreach (Text text in CoinTxt) {
			// The "#,0" format adds group separators and prints a balance of 0 as "0".
			text.text = PlayerPrefs.GetInt ("Total_COINS").ToString ("#,0");
		}
		// When NoAds is 0, the banner is hidden on this screen if an ads object exists, and the
		// no-ads button stays clickable.
		if (PlayerPrefs.GetInt ("NoAds") == 0) {
			if (FindObjectOfType<GoogleMobileAdsDemoScript> ()) {
				FindObjectOfType<GoogleMobileAdsDemoScript> ().HideBannerAds ();
			}
			NoAdsBT.interactable = true;
			Purchase [0].enabled = false;
		} else {
			NoAdsBT.interactable = false;
			Purchase [0].enabled = true;
		}
		// FBLike writes this marker after granting its reward, so the button stays hidden on later
		// visits.
		if(PlayerPrefs.GetInt("FBLike")==1234){
			FBLikeButton.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("CarUnlock") == 1) {
			UnlockCarsBT.interactable = false;
			Purchase [1].enabled = true;
		} else {
			UnlockCarsBT.interactable = true;
			Purchase [1].enabled = false;
		}

		// The unlock-bikes offer is hidden when the unlock-all purchase is recorded or when cars 0
		// through 6 are all owned.
		if (PlayerPrefs.GetInt ("CarUnlock") == 1 || (PlayerPrefs.GetInt ("Car_0Lock") == 1
		    && PlayerPrefs.GetInt ("Car_1Lock") == 1 && PlayerPrefs.GetInt ("Car_2Lock") == 1
		    && PlayerPrefs.GetInt ("Car_3Lock") == 1 && PlayerPrefs.GetInt ("Car_4Lock") == 1
		    && PlayerPrefs.GetInt ("Car_5Lock") == 1 && PlayerPrefs.GetInt ("Car_6Lock") == 1
		    && PlayerPrefs.GetInt ("Car_6Lock") == 1)) {
			UnlockBikes.SetActive (false);
		} else {
			UnlockBikes.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("UnlockMission") == 1) {
			UnlockMissionBT.interactable = false;
			Purchase [2].enabled = true;
		} else {
			UnlockMissionBT.interactable = true;
			Purchase [2].enabled = false;
		}
		// The combined offer is disabled if either part was bought; otherwise this code leaves its
		// state as it was.
		if (PlayerPrefs.GetInt ("CarUnlock") == 1 || PlayerPrefs.GetInt ("UnlockMission") == 1) {
			UnlockCarsMissionBT.interactable = false;
			Purchase [3].enabled = true;
		}
		if(PlayerPrefs.GetInt("FBLike")==1234){
			FBLikeButton.SetActive (false);
		}

	}


	void Update ()
	{
		// Mathf.Lerp clamps t to 1, so each frame closes 15*deltaTime of the remaining gap. At 60
		// fps that is a quarter of the gap, so a bar at 0.2 heading for 0.6 moves to 0.3.
		SpeedSlider.fillAmount = Mathf.Lerp (SpeedSlider.fillAmount, SpeedValue, 15 * Time.deltaTime);
		HandlingSlider.fillAmount = Mathf.Lerp (HandlingSlider.fillAmount, HandlingValue, 15 * Time.deltaTime);
		BrakeSlider.fillAmount = Mathf.Lerp (BrakeSlider.fillAmount, BrakeValue, 15 * Time.deltaTime);
	}

	public void PurcheseMeNow ()
	{
		ClickSound ();
		BuyMenu.enabled = true;
	}

	public void BuyNoClick ()
	{
		ClickSound ();
		BuyMenu.enabled = false;
	}

	//Buing elements activation
	public void CheckMe ()
	{

		// These loops only hide overlays for owned items and never re-show one, so calling the
		// method again after a purchase keeps earlier hides.
		for (int i = 0; i < Car.Length; i++) {
			if (PlayerPrefs.GetInt ("Car_" + i + "Lock") == 1) {
				BikeLocks [i].SetActive (false);
			}
		}
		for (int i = 0; i < JacketImg.Length; i++) {
			if (PlayerPrefs.GetInt ("Jacket_" + i + "Lock") == 1) {
				jacketLocks [i].SetActive (false);
			}
		}
		for (int i = 0; i < HelmetImg.Length; i++) {
			if (PlayerPrefs.GetInt ("Helmet_" + i + "Lock") == 1) {
				HelmetLocks [i].SetActive (false);
			}
		}
		for (int i = 0; i < AdvanceHelmetImg.Length; i++) {
			if (PlayerPrefs.GetInt ("UniqueHelmet_" + i + "Lock") == 1) {
				UniqueHelmetLocks [i].SetActive (false);
			}
		}
	}

	public void SelectMe (int Index)
	{
		// Tabs 2 and 3 clear every helmet highlight of both kinds, so no helmet is highlighted
		// until one is clicked.
		if (Index == 2 || Index == 3) {
			foreach (RawImage image in HelmetImg) {
				image.enabled = false;
			}
			foreach (RawImage image in AdvanceHelmetImg) {
				image.enabled = false;
			}
		}
		// Every tab and glow is switched off first, leaving exactly the chosen pair on.
		for (int i = 0; i < ActivePannel.Length; i++) {
			ActivePannel [i].SetActive (false);
			GlowBG [i].enabled = false;
		}
		ActivePannel [Index].SetActive (true);
		GlowBG [Index].enabled = true;
	}

	//Bike Selection Click
	public void BikeSelect (int Index)
	{
		ClickSound ();
		// BikeImg is indexed with the raw Index before ShowCar wraps CurrentCar, so Index must be
		// valid for BikeImg.
		for (int i = 0; i < BikeImg.Length; i++) {
			BikeImg [i].enabled = false;		
		}
		BikeImg [Index].enabled = true;
		CurrentCar = Index;
		// An owned bike goes to the select state; an unowned bike is still previewed, but Buy
		// replaces Select and Upgrade.
		if (PlayerPrefs.GetInt ("Car_" + CurrentCar + "Lock") == 1) {
			ShowCar ();
			CheckUnlock ();
		} else {
			Buy.SetActive (true);
			ShowCar ();
			Select.SetActive (false);
			UpgradeBT.SetActive (false);
			// Clearing the listeners first keeps OkBuy bound to one buy action, the one for the
			// category browsed last.
			OkBuy.onClick.RemoveAllListeners ();
			OkBuy.onClick.AddListener (() => {
				CarBuyClick ();
			});
		}
	}

	public void JacketSelect (int Index)
	{
		
		ClickSound ();
		CurrentJacket = Index;
		for (int i = 0; i < JacketImg.Length; i++) {
			JacketImg [i].enabled = false;		
		}
		JacketImg [CurrentJacket].enabled = true;
		// The driver material shows the jacket even when it is not owned, but JacketTex is saved
		// only for owned jackets.
		Drivermat.mainTexture = DriverTex [CurrentJacket];
		if (PlayerPrefs.GetInt ("Jacket_" + CurrentJacket + "Lock") == 1) {
			jacketLocks [CurrentJacket].SetActive (false);
			PlayerPrefs.SetInt ("JacketTex", CurrentJacket);
			CheckUnlock ();
		} else {
			Buy.SetActive (true);
			Select.SetActive (false);
			UpgradeBT.SetActive (false);
			OkBuy.onClick.RemoveAllListeners ();
			OkBuy.onClick.AddListener (() => {
				JacketsBuyClick ();
			});
		}
	}

	public void HelmetSelect (int Index)
	{
		ClickSound ();
		CurrentHelmet = Index;
		// All unique helmet models are hidden and the simple model is shown with the chosen
		// texture.
		for (int i = 0; i < HelmetObj.Length; i++) {
			HelmetObj[i].SetActive(false);
		}
		for (int i = 0; i < HelmetImg.Length; i++) {
			HelmetImg [i].enabled = false;		
		}
		HelmetImg [CurrentHelmet].enabled = true;
		SimpleHelmetObj.SetActive(true);

		HelmetMat.mainTexture = HelmetTexture [CurrentHelmet];
		// For an owned helmet, clearing SelectHelmetunique makes CheckUnlock count only this
		// helmet. For an unowned one, clearing SelectHelmet keeps this helmet from satisfying
		// CheckUnlock.
		if (PlayerPrefs.GetInt ("Helmet_" + CurrentHelmet + "Lock") == 1) {
			HelmetLocks [CurrentHelmet].SetActive (false);
			PlayerPrefs.SetInt ("HelmetType", 0);
			PlayerPrefs.SetInt ("HelmetTex", CurrentHelmet);
			PlayerPrefs.SetInt ("SelectHelmet", 1);
			PlayerPrefs.SetInt ("SelectHelmetunique", 0);
			CheckUnlock ();
		} else {
			PlayerPrefs.SetInt ("SelectHelmet", 0);
			Buy.SetActive (true);
			Select.SetActive (false);
			UpgradeBT.SetActive (false);
			OkBuy.onClick.RemoveAllListeners ();
			OkBuy.onClick.AddListener (() => {
				HelmetBuyClick ();

			});
		}
	}

	public void UniqueHelmetSelect (int Index)
	{
		ClickSound ();
		CurrentUniqueHelmet = Index;
		// One loop indexes both AdvanceHelmetImg and HelmetObj, so HelmetObj needs at least as
		// many entries.
		for (int i = 0; i < AdvanceHelmetImg.Length; i++) {
			AdvanceHelmetImg [i].enabled = false;
			HelmetObj [i].SetActive (false);
		}
		AdvanceHelmetImg [CurrentUniqueHelmet].enabled = true;
		SimpleHelmetObj.SetActive (false);
		HelmetObj [CurrentUniqueHelmet].SetActive (true);
		// This mirrors HelmetSelect: the flags mark the unique kind as chosen only when this
		// helmet is owned.
		if (PlayerPrefs.GetInt ("UniqueHelmet_" + CurrentUniqueHelmet + "Lock") == 1) {
			UniqueHelmetLocks [CurrentUniqueHelmet].SetActive (false);
			PlayerPrefs.SetInt ("HelmetType", 1);
			PlayerPrefs.SetInt ("UniqueHelmet", CurrentUniqueHelmet);
			PlayerPrefs.SetInt ("SelectHelmet", 0);
			PlayerPrefs.SetInt ("SelectHelmetunique", 1);
			CheckUnlock ();
		} else {
			PlayerPrefs.SetInt ("SelectHelmetunique", 0);
			Buy.SetActive (true);
			Select.SetActive (false);
			UpgradeBT.SetActive (false);
			OkBuy.onClick.RemoveAllListeners ();
			OkBuy.onClick.AddListener (() => {
				UniqueHelmetBuyClick ();
			});
		}
	}

	public void MoreGames ()
	{
		ClickSound ();
		GameObject.Find ("Add").GetComponent<GoogleMobileAdsDemoScript> ().MoreGames ();
	}

	public void Storeclick ()
	{
		
		ClickSound ();
		Store.enabled = true;
	}

	public void StoreBackClick ()
	{
		ClickSound ();
		Store.enabled = false;
	}

	public void ClickSound ()
	{
		// If no object named forSound exists, the click plays no sound and nothing fails.
		GameObject forSound = GameObject.Find ("forSound");
		if (forSound) {
			forSound.GetComponent<BGSound> ().BTEffect ();
		}
	}

	public void Back ()
	{
		ClickSound ();
		SceneManager.LoadScene ("Splash");
	}

	public void ShowCar ()
	{
		// An out-of-range index wraps around. With 7 cars, an index of 7 becomes 0 and -1 becomes
		// 6.
		if (CurrentCar >= Car.Length) {
			CurrentCar = 0;
		} else if (CurrentCar < 0) {
			CurrentCar = Car.Length - 1;
		}
		foreach (GameObject bike in Car) {
			bike.SetActive (false);
		}
		Car [CurrentCar].SetActive (true);
		CarPrice.text = CarCoins [CurrentCar].ToString ("#,#");
		// UserCar is saved even for an unowned bike, so Start restores the last previewed bike.
		PlayerPrefs.SetInt ("UserCar", CurrentCar);
		// Stat keys are 1-based, so bike 0 reads "SpeedValue1". Missing keys read as 0, which
		// gives empty bars.
		SpeedValue = PlayerPrefs.GetFloat ("SpeedValue" + (CurrentCar + 1));
		HandlingValue = PlayerPrefs.GetFloat ("HandlingValue" + (CurrentCar + 1));
		BrakeValue = PlayerPrefs.GetFloat ("BrakeValue" + (CurrentCar + 1));
		CheckUnlock ();

	}

	/// <summary>
	/// Select and Upgrade appear only when the bike, the jacket and a helmet are owned and that
	/// helmet's flag marks it as chosen. Because &amp;&amp; binds tighter than ||, each
	/// owned-helmet test pairs with its own flag. For example, an owned bike and jacket plus owned
	/// simple helmet 2 with SelectHelmet 1 gives the select state.
	/// </summary>
	private void CheckUnlock ()
	{
		if (PlayerPrefs.GetInt ("Car_" + CurrentCar + "Lock") == 1) {
			if (PlayerPrefs.GetInt ("Helmet_" + CurrentHelmet + "Lock") == 1 || PlayerPrefs.GetInt ("UniqueHelmet_" + CurrentUniqueHelmet + "Lock") == 1) {
				if (PlayerPrefs.GetInt ("Jacket_" + CurrentJacket + "Lock") == 1) {
					if (PlayerPrefs.GetInt ("UniqueHelmet_" + CurrentUniqueHelmet + "Lock") == 1 && PlayerPrefs.GetInt ("SelectHelmetunique") == 1 || PlayerPrefs.GetInt ("Helmet_" + CurrentHelmet + "Lock") == 1 && PlayerPrefs.GetInt ("SelectHelmet") == 1) {
						Select.SetActive (true);
						UpgradeBT.SetActive (true);
						BuyMenu.enabled = false;
						Buy.SetActive (false);
						CarPrice.gameObject.SetActive (false);
						CarPriceBG.gameObject.SetActive (false);
						return;
					} else {
						Select.SetActive (false);
						UpgradeBT.SetActive (false);
						CarPrice.gameObject.SetActive (true);
						CarPriceBG.gameObject.SetActive (true);
						return;
					}
				}
			}
		}
		// Every other case falls through to the price display, with Select and Upgrade hidden.
		Select.SetActive (false);
		UpgradeBT.SetActive (false);
		CarPrice.gameObject.SetActive (true);
		CarPriceBG.gameObject.SetActive (true);


	}

	public void UpgradeClick ()
	{
		ClickSound ();

		// "updatepN" is bike N's upgrade level, 1-based like the stat keys, and once it reaches
		// UpgradePrice.Length the click does nothing. For example, level 0 with UpgradePrice {500,
		// 1000} charges 500 and moves the bike to level 1.
		if (PlayerPrefs.GetInt ("updatep" + (CurrentCar + 1)) < UpgradePrice.Length) {
			NextUpgradePrice = UpgradePrice [PlayerPrefs.GetInt ("updatep" + (CurrentCar + 1))];
			if (PlayerPrefs.GetInt ("Total_COINS") >= NextUpgradePrice) {
				PlayerPrefs.SetInt ("Total_COINS", PlayerPrefs.GetInt ("Total_COINS") - NextUpgradePrice);
				PlayerPrefs.SetInt ("updatep" + (CurrentCar + 1), PlayerPrefs.GetInt ("updatep" + (CurrentCar + 1)) + 1);
				// Each upgrade adds 0.1 to all three stats and stores them, and Update then eases
				// the bars to the new values.
				SpeedValue = SpeedValue + 0.1f;
				PlayerPrefs.SetFloat ("SpeedValue" + (CurrentCar + 1), SpeedValue);
				HandlingValue = HandlingValue + 0.1f;
				PlayerPrefs.SetFloat ("HandlingValue" + (CurrentCar + 1), HandlingValue);
				BrakeValue = BrakeValue + 0.1f;
				PlayerPrefs.SetFloat ("BrakeValue" + (CurrentCar + 1), BrakeValue);
				foreach (Text text in CoinTxt) {
					text.text = PlayerPrefs.GetInt ("Total_COINS").ToString ("#,0");
				}
			} else {
				EnoughCoin.enabled = true;
				BuyMenu.enabled = false;
			}
		}
	}

	public void CarSelectClick ()
	{

		ClickSound ();
		SceneManager.LoadScene ("Level");
	}

	public void OkInternetClick ()
	{
		ClickSound ();
		NoInterNet.enabled = false;
	}

	//COIN CLICK
	public void CarBuyClick ()
	{
		ClickSound ();
		int C_Coins = CarCoins [CurrentCar];
		// The purchase needs a balance at least equal to the price, so an exact balance ends at
		// zero.
		if (PlayerPrefs.GetInt ("Total_COINS") >= C_Coins) {
			PlayerPrefs.SetInt ("Total_COINS", PlayerPrefs.GetInt ("Total_COINS") - C_Coins);
			PlayerPrefs.SetInt ("Car_" + CurrentCar + "Lock",1);
			BikeLocks [CurrentCar].SetActive (false);
			BuyMenu.enabled = false;
			ShowCar ();
			CheckUnlock ();
			// After ShowCar and CheckUnlock run, Select and Upgrade are switched on directly, so a
			// freshly bought bike shows them even when CheckUnlock hid them for an unowned jacket
			// or helmet.
			Select.SetActive (true);
			UpgradeBT.SetActive (true);
			foreach (Text text in CoinTxt) {
				text.text = PlayerPrefs.GetInt ("Total_COINS").ToString ("#,0");
			}
		} else {
			EnoughCoin.enabled = true;
			BuyMenu.enabled = false;
		}
	}

	public void HelmetBuyClick ()
	{
		ClickSound ();
		// Every simple helmet costs the single HelmetCoins price, unlike the per-index prices of
		// the other items.
		int HelCoin = HelmetCoins;
		if (PlayerPrefs.GetInt ("Total_COINS") >= HelCoin) {
			PlayerPrefs.SetInt ("Total_COINS", PlayerPrefs.GetInt ("Total_COINS") - HelCoin);
			// These flags match the owned branch of HelmetSelect, so the bought helmet becomes the
			// chosen one.
			PlayerPrefs.SetInt ("Helmet_" + CurrentHelmet + "Lock", 1);
			HelmetLocks [CurrentHelmet].SetActive (false);
			PlayerPrefs.SetInt ("SelectHelmet", 1);
			PlayerPrefs.SetInt ("SelectHelmetunique", 0);
			PlayerPrefs.SetInt ("HelmetType", 0);
			PlayerPrefs.SetInt ("HelmetTex", CurrentHelmet);
			HelmetMat.mainTexture = HelmetTexture [CurrentHelmet];
			BuyMenu.enabled = false;
			CheckUnlock ();
			foreach (Text text in CoinTxt) {
				text.text = PlayerPrefs.GetInt ("Total_COINS").ToString ("#,0");
			}
		} else {
			BuyMenu.enabled = false;
			EnoughCoin.enabled = true;
		}
	}

	public void UniqueHelmetBuyClick ()
	{
		ClickSound ();
		int UHelCoin = UniqueHelmetCoins [CurrentUniqueHelmet];
		if (PlayerPrefs.GetInt ("Total_COINS") >= UHelCoin) {
			PlayerPrefs.SetInt ("Total_COINS", PlayerPrefs.GetInt ("Total_COINS") - UHelCoin);
			PlayerPrefs.SetInt ("UniqueHelmet_" + CurrentUniqueHelmet + "Lock", 1);
			UniqueHelmetLocks [CurrentUniqueHelmet].SetActive (false);
			PlayerPrefs.SetInt ("SelectHelmet", 0);
			PlayerPrefs.SetInt ("SelectHelmetunique", 1);
			PlayerPrefs.SetInt ("HelmetType", 1);
			PlayerPrefs.SetInt ("UniqueHelmet", CurrentUniqueHelmet);
			BuyMenu.enabled = false;
			CheckUnlock ();
			foreach (Text text in CoinTxt) {
				text.text = PlayerPrefs.GetInt ("Total_COINS").ToString ("#,0");
			}
		} else {
			BuyMenu.enabled = false;
			EnoughCoin.enabled = true;
		}
	}

	public void JacketsBuyClick ()
	{
		ClickSound ();
		// No texture is set here because JacketSelect already put this jacket on the driver
		// material during the preview.
		int JacketCoin = JacketCoins [CurrentJacket];
		if (PlayerPrefs.GetInt ("Total_COINS") >= JacketCoin) {
			
			PlayerPrefs.SetInt ("Total_COINS", PlayerPrefs.GetInt ("Total_COINS") - JacketCoin);
			PlayerPrefs.SetInt ("Jacket_" + CurrentJacket + "Lock", 1);
			jacketLocks[CurrentJacket].SetActive (false);
			PlayerPrefs.SetInt("JacketTex", CurrentJacket);
			BuyMenu.enabled = false;
			CheckUnlock ();
			foreach (Text text in CoinTxt) {
				text.text = PlayerPrefs.GetInt ("Total_COINS").ToString ("#,0");
			}
		} else {
			BuyMenu.enabled = false;
			EnoughCoin.enabled = true;
		}
	}

	public void WatchVideoCoins ()
	{
		ClickSound ();
		// With no network, the not-enough-coins panel is swapped for the no-internet panel.
		// Otherwise the rewarded ad plays only if an ads object exists.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			EnoughCoin.enabled = false;
			NoInterNet.enabled = true;
		} else {
			if (FindObjectOfType<GoogleMobileAdsDemoScript> ()) {
				// This static flag is set true here and false by WatchVideoForBike, so the rewarded
				// ad can tell a coin reward apart from the bike reward.
				GoogleMobileAdsDemoScript.Coins = true;
				FindObjectOfType<GoogleMobileAdsDemoScript> ().Show_R ();
			}
		}
	}

	public void WatchVideoForBike ()
	{
		ClickSound ();
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			EnoughCoin.enabled = false;
			NoInterNet.enabled = true;
		} else {
			if (FindObjectOfType<GoogleMobileAdsDemoScript> ()) {
				GoogleMobileAdsDemoScript.Coins = false;
				FindObjectOfType<GoogleMobileAdsDemoScript> ().Show_R ();
			}
		}
	}

	public void BikeUnlock ()
	{
		// This unlocks the car after the highest-numbered owned car among 0 to 6, checking from 6
		// down. For example, when cars 0 and 1 are owned it sets Car_2Lock, and if Car_0Lock is
		// not 1 nothing changes. Only the stored flags are written, so overlays update when
		// CheckMe or a select handler next runs.
		if (PlayerPrefs.GetInt ("Car_6Lock") == 1) {
			return;
		} else if (PlayerPrefs.GetInt ("Car_5Lock") == 1) {
			PlayerPrefs.SetInt ("Car_6Lock", 1);
		} else if (PlayerPrefs.GetInt ("Car_4Lock") == 1) {
			PlayerPrefs.SetInt ("Car_5Lock", 1);
		} else if (PlayerPrefs.GetInt ("Car_3Lock") == 1) {
			PlayerPrefs.SetInt ("Car_4Lock", 1);
		} else if (PlayerPrefs.GetInt ("Car_2Lock") == 1) {
			PlayerPrefs.SetInt ("Car_3Lock", 1);
		} else if (PlayerPrefs.GetInt ("Car_1Lock") == 1) {
			PlayerPrefs.SetInt ("Car_2Lock", 1);
		} else if (PlayerPrefs.GetInt ("Car_0Lock") == 1) {
			PlayerPrefs.SetInt ("Car_1Lock", 1);
		} 
	}

	public void NoCoin ()
	{
		ClickSound ();
		EnoughCoin.enabled = false;
	}

	public void OpenMoney ()
	{
		ClickSound ();
		MoneyMenu.enabled = true;
	}

	public void CloseMoney ()
	{
		ClickSound ();
		MoneyMenu.enabled = false;
	}

	public void FBLike(){
		Application.OpenURL ("https://www.facebook.com/example-studio-page/");
		// This grants 8000 coins, refreshes every balance label and writes the marker that Start
		// checks to keep the button hidden.
		PlayerPrefs.SetInt ("Total_COINS", PlayerPrefs.GetInt ("Total_COINS") + 8000);
		foreach (Text text in CoinTxt) {
			text.text = PlayerPrefs.GetInt("Total_COINS").ToString("#,0");
		}
		FBLikeButton.SetActive (false);
		PlayerPrefs.SetInt ("FBLike",1234);
	}

	/// <summary>
	/// This switches the panel to the select state and records every index in Car as owned. The
	/// BikeLocks overlays are left as they are until CheckMe next runs.
	/// </summary>
	public void RemoveLockInAllCars(){
		Select.SetActive (true);
		UpgradeBT.SetActive (true);
		Buy.SetActive (false);
		CarPrice.gameObject.SetActive (false);
		CarPriceBG.gameObject.SetActive (false);
		for (int i = 0; i < Car.Length; i++) {
			PlayerPrefs.SetInt ("Car_" + i + "Lock", 1);
		}

	}
}
