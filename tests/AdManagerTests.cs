using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdManagerTests : SceneTest
{
	private List<string> Banners()
	{
		return Log().Where(l => l == "AdPlugin.ShowBanner" || l == "GoogleMobileAdBanner.Show").ToList();
	}

	[Fact]
	public void BannersAlternateEvery120Seconds()
	{
		StartGame();
		Assert.Equal(new[] { "AdPlugin.ShowBanner" }, Banners());

		Update(120);
		Assert.Empty(Banners());
		Update(1);
		Assert.Equal(new[] { "GoogleMobileAdBanner.Show" }, Banners());
		Update(121);
		Assert.Equal(new[] { "AdPlugin.ShowBanner" }, Banners());
	}

	[Fact]
	public void OutsideTheStartSceneItRemovesItself()
	{
		AdManager before = AdManager.Instance;
		GameObject other = new GameObject("Other");
		other.tag = "Other";
		other.AddComponent<AdManager>();

		other.SendMessage("Start");

		Assert.Same(before, AdManager.Instance);
		Assert.Null(GameObject.FindGameObjectWithTag("Other"));
		Assert.Equal(new[] { "AdPlugin.DestroyApp" }, Log());
	}

	[Fact]
	public void AFailedCaulyBannerGivesWayToAdMob()
	{
		StartGame();
		Log();

		Find("StartScene").SendMessage("BannerAdFailed");
		Assert.Equal(new[] { "GoogleMobileAdBanner.Show" }, Banners());

		// AdMob is showing now, so a late Cauly failure changes nothing.
		Find("StartScene").SendMessage("BannerAdFailed");
		Assert.Empty(Log());
	}

	[Fact]
	public void FailedInterstitialsLoadAnotherByTheShareRule()
	{
		StartGame();
		GameObject start = Find("StartScene");
		Log();

		start.SendMessage("InterstitialAdFailed");
		Assert.Equal(new[] { "AndroidAdMobController.LoadInterstitialAd" }, Log());

		// With no interstitial shown yet the shares tie, and a tie goes to AdMob.
		start.SendMessage("NativeInterstitialAdFailed");
		Assert.Equal(new[] { "AndroidAdMobController.LoadInterstitialAd" }, Log());

		// One AdMob interstitial shown puts AdMob over its share, so Cauly loads next.
		AndroidAdMobController.instance.LoadInterstitialAd();
		AdManager.Instance.ShowInitializeAd();
		Assert.Contains("AndroidAdMobController.ShowInterstitialAd", Log());
		start.SendMessage("NativeInterstitialAdFailed");
		Assert.Equal(new[] { "AdPlugin.LoadInterstitial" }, Log());
	}

	[Fact]
	public void ALoadedInterstitialShowsAndCounts()
	{
		StartGame();
		AdManager ads = AdManager.Instance;
		GameObject start = Find("StartScene");
		Log();

		ads.LoadInitializeAd();
		Assert.Equal(new[] { "AdPlugin.LoadInterstitial" }, Log());
		ads.ShowInitializeAd();
		Assert.Empty(Log());

		AndroidAdMobController.instance.LoadInterstitialAd();
		ads.ShowInitializeAd();
		Assert.Contains("AndroidAdMobController.ShowInterstitialAd", Log());
		start.SendMessage("InterstitialAdLoaded");
		ads.ShowInitializeAd();
		Assert.Equal(new[] { "AdPlugin.ShowInterstitial" }, Log());

		// One of each shown leaves AdMob under its 50% share, so AdMob loads next.
		start.SendMessage("NativeInterstitialAdFailed");
		Assert.Equal(new[] { "AndroidAdMobController.LoadInterstitialAd" }, Log());
	}

	[Fact]
	public void BannerMarginMovesTheBottomEdges()
	{
		StartGame();
		RectTransform anchor = Find("UIAnchor").transform as RectTransform;
		RectTransform jobInterview = Find("jobInterview").transform as RectTransform;
		anchor.offsetMin = new Vector2(4, 50);
		jobInterview.offsetMin = new Vector2(6, 50);

		AdManager.Instance.BannerAddMarzine();
		Assert.Equal((4f, 0f), (anchor.offsetMin.x, anchor.offsetMin.y));
		Assert.Equal((6f, 0f), (jobInterview.offsetMin.x, jobInterview.offsetMin.y));

		// Without the anchor it stops before touching jobInterview.
		jobInterview.offsetMin = new Vector2(6, 50);
		Object.Destroy(Find("UIAnchor"));
		AdManager.Instance.BannerAddMarzine();
		Assert.Equal(50f, jobInterview.offsetMin.y);
	}
}
