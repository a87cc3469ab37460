// Stand-in for the AdMob plug-in (AndroidAdMob, AndroidAdMobController, GoogleMobileAdBanner,
// GADBannerSize): answers arrive on the next frame as from a test ad network. A load fails when
// Application.internetReachability is NotReachable.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize
{
    SMART_BANNER
}

public class GoogleMobileAdBanner
{
    public int id;
    public bool IsVisible = true;

    public void Show() => IsVisible = true;
    public void Hide() => IsVisible = false;

    /// <summary>The test network has one ad, so a refresh shows the same.</summary>
    public void Refresh()
    {
    }

    public override string ToString() => IsVisible ? "banner shown" : "banner hidden";
}

public static class AndroidAdMob
{
    internal static AndroidAdMobClient client;
    public static AndroidAdMobClient Client => client ??= new AndroidAdMobClient();
    internal static bool Reachable => Application.internetReachability != NetworkReachability.NotReachable;
}

public class AndroidAdMobClient
{
    List<GoogleMobileAdBanner> banners = new List<GoogleMobileAdBanner>();
    public event Action OnInterstitialLoaded, OnInterstitialOpened, OnInterstitialClosed, OnInterstitialFailedLoading, OnInterstitialLeftApplication;

    /// <summary>
    /// The unit id is ignored here, while the real plug-in uses it to pick the ad unit it loads.
    /// </summary>
    public void Init(string bannersUnitId)
    {
    }

    public void SetInterstisialsUnitID(string unitId)
    {
    }

    public void LoadInterstitialAd() => Engine.Later(() => (AndroidAdMob.Reachable ? OnInterstitialLoaded : OnInterstitialFailedLoading)?.Invoke());

    public void ShowInterstitialAd() => Engine.Later(() =>
    {
        Debug.Log("interstitial ad");
        OnInterstitialOpened?.Invoke();
        OnInterstitialClosed?.Invoke();
    });

    public void StartInterstitialAd()
    {
        LoadInterstitialAd();
        ShowInterstitialAd();
    }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        var banner = new GoogleMobileAdBanner { id = banners.Count + 1 };
        banners.Add(banner);
        return banner;
    }

    public void DestroyBanner(int id) => banners.Find(b => b.id == id).Hide();
}

public class AndroidAdMobController
{
    internal static AndroidAdMobController instance;
    public static AndroidAdMobController Instance => instance ??= new AndroidAdMobController();
    public event Action OnRewardedVideoLoaded, OnRewardedVideoAdFailedToLoad, OnRewardedVideoAdClosed, OnRewardedVideoAdLeftApplication, OnRewardedVideoStarted;
    public event Action<object, int> OnRewarded;

    public void SetRewardedVideoAdUnitID(string unitId)
    {
    }

    public void LoadRewardedVideo() => Engine.Later(() => (AndroidAdMob.Reachable ? OnRewardedVideoLoaded : OnRewardedVideoAdFailedToLoad)?.Invoke());

    public void ShowRewardedVideo() => Engine.Later(() =>
    {
        Debug.Log("rewarded video");
        OnRewardedVideoStarted?.Invoke();
        OnRewarded?.Invoke(this, 1);
        OnRewardedVideoAdClosed?.Invoke();
    });
}
