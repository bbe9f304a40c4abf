// Stand-ins for the Cauly and AdMob ad networks (ad services, not rebuilt): each call logs.
// Cauly answers through Unity messages that the host sends to AdManager; AdMob answers a load at
// once with its loaded event, and a show with opened then closed.
using System;
using UnityEngine;

public static class AdPlugin
{
	public static void ShowBanner() { Debug.Log("AdPlugin.ShowBanner"); }
	public static void HideBanner() { Debug.Log("AdPlugin.HideBanner"); }
	public static void LoadInterstitial() { Debug.Log("AdPlugin.LoadInterstitial"); }
	public static void ShowInterstitial() { Debug.Log("AdPlugin.ShowInterstitial"); }
	public static void DestroyApp() { Debug.Log("AdPlugin.DestroyApp"); }
}

public class GoogleMobileAdBanner
{
	public void Show() { Debug.Log("GoogleMobileAdBanner.Show"); }
	public void Hide() { Debug.Log("GoogleMobileAdBanner.Hide"); }
}

public class AndroidAdMobController
{
	public static AndroidAdMobController instance = new AndroidAdMobController();

	public event Action OnInterstitialLoaded;
	public event Action OnInterstitialFailedLoading;
	public event Action OnInterstitialOpened;
	public event Action OnInterstitialClosed;
	public event Action OnInterstitialLeftApplication;

	public void Init(string bannerUnitId)
	{
		Debug.Log("AndroidAdMobController.Init " + bannerUnitId);
	}

	public void SetInterstisialsUnitID(string interstitialUnitId)
	{
		Debug.Log("AndroidAdMobController.SetInterstisialsUnitID " + interstitialUnitId);
	}

	public GoogleMobileAdBanner CreateAdBanner()
	{
		Debug.Log("AndroidAdMobController.CreateAdBanner");
		return new GoogleMobileAdBanner();
	}

	public void LoadInterstitialAd()
	{
		Debug.Log("AndroidAdMobController.LoadInterstitialAd");
		if (OnInterstitialLoaded != null) OnInterstitialLoaded();
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("AndroidAdMobController.ShowInterstitialAd");
		if (OnInterstitialOpened != null) OnInterstitialOpened();
		if (OnInterstitialClosed != null) OnInterstitialClosed();
	}
}
