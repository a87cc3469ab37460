using UnityEngine;
using UnityEngine.UI;
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	static GoogleMobileAdsDemoScript instance;
	public static bool adscheck;
		#if UNITY_EDITOR
	private const string MY_BANNERS_AD_UNIT_ID = "unused"; 
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "unused"; 
	private const string MY_REWARDED_VIDEO_AD_UNIT_ID = "unused"; 
		#elif UNITY_ANDROID
	private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID"; 
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID"; 
	private const string MY_REWARDED_VIDEO_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/REWARDED_UNIT_ID"; 
		#elif UNITY_IPHONE
	private const string MY_BANNERS_AD_UNIT_ID = "unexpected_platform"; 
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "unexpected_platform"; 
	private const string MY_REWARDED_VIDEO_AD_UNIT_ID = "unexpected_platform"; 
		#else
	private const string MY_BANNERS_AD_UNIT_ID = "unexpected_platform"; 
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "unexpected_platform"; 
	private const string MY_REWARDED_VIDEO_AD_UNIT_ID = "unusedunexpected_platform"; 
		#endif

	GoogleMobileAdBanner banner;

	bool IsInterstisialsAdReady;
	bool IsRewardedVideoAdReady;

	bool ShowAddExit=true;

	public static GoogleMobileAdsDemoScript Instance { get { return instance; } }
	void OnEnable()
	{	
		// A later copy is destroyed in Awake, but only at the frame's end, so it must not reset
		// the session flags first.
		if (instance != this)
			return;
		PlayerPrefs.SetInt("RateAlert",0);
		PlayerPrefs.SetInt("OneTimeSound",0);
		PlayerPrefs.SetInt ("GameRunning", 0);
	}
	void Awake ()
	{
		if (instance != null && instance != this)
		{
			Destroy (gameObject);
			return;
		} else
		{
			instance = this;
		}
		TryAgain=GetComponentInChildren<Canvas>();
		DontDestroyOnLoad (gameObject);
		if(PlayerPrefs.GetInt("FirstTime")==0)
		{	
			PlayerPrefs.SetInt("Map_Unlock",1);	
			PlayerPrefs.SetInt("Car_0Lock",1); 
			PlayerPrefs.SetInt("Helmet_0Lock",1); 
			PlayerPrefs.SetInt("UniqueHelmet_0Lock",0); 
			PlayerPrefs.SetInt("Jacket_0Lock",1);                    

			PlayerPrefs.SetInt("FirstTime",123456);
			PlayerPrefs.SetInt("Total_COINS",500);


			PlayerPrefs.SetInt("Quality",2);
			PlayerPrefs.SetFloat("SoundVolume",1f);
			PlayerPrefs.SetInt("Control",1);

			PlayerPrefs.SetFloat ("SpeedValue1", 0.6f);
			PlayerPrefs.SetFloat ("HandlingValue1", 0.4f);
			PlayerPrefs.SetFloat ("BrakeValue1", 0.65f);

			PlayerPrefs.SetFloat ("SpeedValue2", 0.5f);
			PlayerPrefs.SetFloat ("HandlingValue2", 0.55f);
			PlayerPrefs.SetFloat ("BrakeValue2", 0.7f);


			PlayerPrefs.SetFloat ("SpeedValue3", 0.65f);
			PlayerPrefs.SetFloat ("HandlingValue3", 0.56f);
			PlayerPrefs.SetFloat ("BrakeValue3", 0.45f);

			PlayerPrefs.SetFloat ("SpeedValue4", 0.6f);
			PlayerPrefs.SetFloat ("HandlingValue4", 0.4f);
			PlayerPrefs.SetFloat ("BrakeValue4", 0.65f);


			PlayerPrefs.SetFloat ("SpeedValue5", 0.8f);
			PlayerPrefs.SetFloat ("HandlingValue5", 0.6f);
			PlayerPrefs.SetFloat ("BrakeValue5", 0.75f);

			PlayerPrefs.SetFloat ("SpeedValue6", 0.7f);
			PlayerPrefs.SetFloat ("HandlingValue6", 0.5f);
			PlayerPrefs.SetFloat ("BrakeValue6", 0.6f);


			PlayerPrefs.SetFloat ("SpeedValue7", 0.65f);
			PlayerPrefs.SetFloat ("HandlingValue7", 0.56f);
			PlayerPrefs.SetFloat ("BrakeValue7", 0.7f);

			PlayerPrefs.SetFloat ("SpeedValue8", 0.62f);
			PlayerPrefs.SetFloat ("HandlingValue8", 0.5f);
			PlayerPrefs.SetFloat ("BrakeValue8", 0.6f);


			PlayerPrefs.SetFloat ("SpeedValue9", 0.8f);
			PlayerPrefs.SetFloat ("HandlingValue9", 0.6f);
			PlayerPrefs.SetFloat ("BrakeValue9", 0.75f);

			PlayerPrefs.SetFloat ("SpeedValue10", 0.5f);
			PlayerPrefs.SetFloat ("HandlingValue10", 0.75f);
			PlayerPrefs.SetFloat ("BrakeValue10", 0.75f);


			PlayerPrefs.SetFloat ("SpeedValue11", 0.7f);
			PlayerPrefs.SetFloat ("HandlingValue11", 0.6f);
			PlayerPrefs.SetFloat ("BrakeValue11", 0.65f);

			PlayerPrefs.SetFloat ("SpeedValue12", 0.5f);
			PlayerPrefs.SetFloat ("HandlingValue12", 0.8f);
			PlayerPrefs.SetFloat ("BrakeValue12", 0.75f);


			PlayerPrefs.SetFloat ("SpeedValue13", 0.8f);
			PlayerPrefs.SetFloat ("HandlingValue13", 0.45f);
			PlayerPrefs.SetFloat ("BrakeValue13", 0.55f);

			PlayerPrefs.SetFloat ("SpeedValue14", 0.8f);
			PlayerPrefs.SetFloat ("HandlingValue14", 0.6f);
			PlayerPrefs.SetFloat ("BrakeValue14", 0.75f);
		}	
	}
	public static bool Coins=true;
	public static int reward=2;
	public static int TotalXPReward;

	static Canvas TryAgain;


	void Start ()
	{

		TryAgain.enabled=false;

		AndroidAdMob.Client.Init(MY_BANNERS_AD_UNIT_ID);
		AndroidAdMob.Client.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
		AndroidAdMobController.Instance.SetRewardedVideoAdUnitID(MY_REWARDED_VIDEO_AD_UNIT_ID);

		AndroidAdMob.Client.OnInterstitialLoaded += OnInterstisialsLoaded;
		AndroidAdMob.Client.OnInterstitialOpened += OnInterstisialsOpen;
		AndroidAdMob.Client.OnInterstitialClosed += OnInterstisialsClosed;
		AndroidAdMob.Client.OnInterstitialFailedLoading += OnInterstisialsFailedLoading;
		AndroidAdMob.Client.OnInterstitialLeftApplication += OnInterstisialsLeftApplication;

		AndroidAdMobController.Instance.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
		AndroidAdMobController.Instance.OnRewardedVideoAdFailedToLoad += HandleOnRewardedVideoAdFailedToLoad;
		AndroidAdMobController.Instance.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed;
		AndroidAdMobController.Instance.OnRewardedVideoAdLeftApplication += HandleOnRewardedVideoAdLeftApplication;
		AndroidAdMobController.Instance.OnRewardedVideoStarted += HandleOnRewardedVideoAdStarted;
		AndroidAdMobController.Instance.OnRewarded += HandleRewardBasedVideoRewarded;

		LoadRewardedVideoAd ();

		if(PlayerPrefs.GetInt("NoAds")==0)
		{
			LoadInterstitialAd ();
			SmartBottom ();
		}
		DateTime now=DateTime.Today;
		if(PlayerPrefs.GetString("LastDate")!=now.ToString("d")){
      
			reward=3;
			PlayerPrefs.SetString ("LastDate",now.ToString("d"));
      
		}
      



	}
	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
	}
	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	void Update ()
	{
				
	}

	void OnApplicationQuit(){
		PlayerPrefs.SetInt("RateAlert",0);
		PlayerPrefs.SetInt("OneTimeSound",0);
		PlayerPrefs.SetInt ("GameRunning", 0);
	}

	#region Interstitial Ad
	private void StartInterstitialAd()
	{
		AndroidAdMob.Client.StartInterstitialAd ();
	}
	private void LoadInterstitialAd ()
	{
		AndroidAdMob.Client.LoadInterstitialAd ();
	}
	public void Show_I()
	{
		AndroidAdMob.Client.ShowInterstitialAd ();
		LoadInterstitialAd ();
	}

	#endregion

	#region Rewarded Video
	private void LoadRewardedVideoAd ()
	{
		AndroidAdMobController.Instance.LoadRewardedVideo();
	}

	public void Show_R()
	{
		if (IsRewardedVideoAdReady)
		{
			AndroidAdMobController.Instance.ShowRewardedVideo();
			LoadRewardedVideoAd();
		}else{
			LoadRewardedVideoAd();
			TryAgain.enabled=true;
		}
	}
	public void CloseTry(){
		TryAgain.enabled=false;
	}
	#endregion

	#region Banner Ad
	public	void SmartTOP ()
	{
		banner = AndroidAdMob.Client.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
	}
	public void SmartBottom ()
	{
		banner = AndroidAdMob.Client.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
	}
	public void HideBannerAds()
	{
		if (banner != null)
			banner.Hide();
	}
	public void ShowBannerAds()
	{
		banner.Show();
	}
	private void RefreshBanner()
	{
		banner.Refresh();
	}
	private void DestroyBanner()
	{
		AndroidAdMob.Client.DestroyBanner(banner.id);
		banner = null;
	}
	#endregion


	#region InterstitialCallbacks
	void OnInterstisialsLoaded()
	{
		IsInterstisialsAdReady = true;
	}
	void OnInterstisialsOpen()
	{
		IsInterstisialsAdReady = false;
	}
	void OnInterstisialsClosed()
	{
		LoadInterstitialAd ();
	}
	void OnInterstisialsFailedLoading()
	{
		LoadInterstitialAd ();
	}
	void OnInterstisialsLeftApplication()
	{
		LoadInterstitialAd ();
	}
	#endregion

	#region RewardsBasedVideoRewarded
	void HandleOnRewardedVideoAdClosed ()
	{
		
	}

	void HandleOnRewardedVideoLoaded ()
	{
		IsRewardedVideoAdReady = true;
	}

	void HandleOnRewardedVideoAdFailedToLoad()
	{
		LoadRewardedVideoAd ();
	}

	void HandleOnRewardedVideoAdLeftApplication()
	{	
		LoadRewardedVideoAd ();
	}

	void HandleOnRewardedVideoAdStarted()
	{
	}
	public void HandleRewardBasedVideoRewarded(object sender, int args)
	{
		if(Coins){
			reward--;
			if(reward==0&&Splash.FindObjectOfType<Splash>())
				Splash.FindObjectOfType<Splash>().WatchVideoCoin.SetActive(false);
			PlayerPrefs.SetInt("Total_COINS",PlayerPrefs.GetInt("Total_COINS")+300);

			if(Splash.FindObjectOfType<Splash>())
				Splash.FindObjectOfType<Splash>().CoinTxt[0].text = PlayerPrefs.GetInt("Total_COINS").ToString ("#,0");
			else if(SelectCar.FindObjectOfType<SelectCar>()){
				Debug.Log ("call");
				SelectCar.FindObjectOfType<SelectCar>().EnoughCoin.enabled=false;
				SelectCar.FindObjectOfType<SelectCar>().CoinTxt[0].text = PlayerPrefs.GetInt("Total_COINS").ToString ("#,0");
			}
		}
		else if(PlayArea.FindObjectOfType<PlayArea>()){
			PlayArea.FindObjectOfType<PlayArea>().ResumeGame ();
		}else if(SelectCar.FindObjectOfType<SelectCar>()){  
			SelectCar.FindObjectOfType<SelectCar>().BikeUnlock ();
		}
		IsRewardedVideoAdReady = false;
		LoadRewardedVideoAd ();
	}
	#endregion
}
