/*
 * Rotates banner ads between AdMob, driven through AndroidAdMobController, and the AdPlugin
 * banner, named Cauly here. Each banner gets a 120-second slot timed in Update. Interstitials are
 * loaded and shown by tracking a level per network: 0 is idle, 1 means a load was requested, and 2
 * means loaded. Event handlers and the public callbacks set these levels, and a failed load falls
 * back to the other network. Start keeps only a copy that finds a "StartScene"-tagged object and
 * publishes it as Instance. Initialize then wires the AdMob events, sets the unit ids, creates the
 * banner and shows the first one.
 */
using UnityEngine;



  public  class AdManager : MonoBehaviour  
  {
	private const string CAULY_AD_ID = "CAULY_APP_CODE_PLACEHOLDER";

	/// <summary>
	/// Target shares in percent, read only by NativeInterstitialAdFailed. It divides each network's
	/// shown-interstitial count by its share to see which network is furthest behind.
	/// </summary>
	private int admobRate = 50;
	private int caulyRate = 25;
	private int nativeRate = 25;

    private const int INTERSTITIALINTERVAL = 1;
    private const string MY_BANNERS_AD_UNIT_ID = "ADMOB_BANNER_UNIT_ID_PLACEHOLDER";
    private const string MY_INTERSTISIALS_AD_UNIT_ID = "ADMOB_INTERSTITIAL_UNIT_ID_PLACEHOLDER";

    public static AdManager Instance;

    private float bannerYSize;

    public bool isNativeAd;

    private GoogleMobileAdBanner banner;
    /// <summary>
    /// Interstitial state per network: 0 idle, 1 load requested, 2 loaded. ShowInitializeAd shows
    /// an ad only at 2.
    /// </summary>
    private int admobInterLevel;
    private int caulyInterLevel;
    private int nativeInterLevel;
    /// <summary>
    /// Seconds a banner stays up before Update swaps it.
    /// </summary>
    private float delayBanner = 120.0f;

    /// <summary>
    /// Banners shown per network. ShowBanner compares these two counts to alternate between
    /// networks.
    /// </summary>
    private int admobCount;
    private int caulyCount;
    private int admobInterCount;
    private int caulyInterCount;
    private int caulyNativeCount;
    private float adShowTime;
    /// <summary>
    /// None stops the banner timer in Update and makes BannerAdFailed ignore late failures.
    /// </summary>
    private AdType shownBanner = AdType.None;
    private int interstitialCount;

    private enum AdType
    {
        None = 0,
        Cauly = 1,
        Admob = 2,
    }

    // Use this for initialization
    private void Start()
    {
        // A copy in a scene without the StartScene tag destroys itself before it can overwrite
        // Instance or subscribe to events.
        if (GameObject.FindGameObjectWithTag("StartScene") == null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;

        Initialize();
    }

    // Update is called once per frame
    private void Update()
    {
        // After 120 seconds of a banner showing, the banner is hidden and ShowTimeBanner
        // restarts the timer with the next banner.
        if (shownBanner != AdType.None)
        {
            adShowTime += Time.deltaTime;
            if (adShowTime > delayBanner)
            {
                HideBanner();
                ShowTimeBanner();
            }
        }
    }

    private void OnDestroy()
    {
        AdPlugin.DestroyApp();
    }

    private void Initialize()
    {
        // These handlers keep admobInterLevel in step with the AdMob interstitial lifecycle.
        AndroidAdMobController.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
        AndroidAdMobController.instance.OnInterstitialOpened += OnInterstisialsOpen;
        AndroidAdMobController.instance.OnInterstitialClosed += OnInterstisialsClosed;
        AndroidAdMobController.instance.OnInterstitialFailedLoading += OnInterstitialFailedLoading;
        AndroidAdMobController.instance.OnInterstitialLeftApplication += OnInterstitialLeftApplication;
        InitAdMob("AdMob initialized");
        banner = AndroidAdMobController.instance.CreateAdBanner();
        // Both counts start at 0, so the first banner is the Cauly one, since ties go to
        // CaulyBanner.
        ShowBanner();
    }

    private void OnInterstisialsLoaded()
    {
        admobInterLevel = 2;
    }

    private void OnInterstisialsOpen()
    {
        admobInterLevel = 0;
    }

    private void OnInterstisialsClosed()
    {
        admobInterLevel = 0;
    }

    private void OnInterstitialFailedLoading()
    {
        admobInterLevel = 0;
    }

    private void OnInterstitialLeftApplication()
    {
    }

    public void BannerAdLoaded()
    {
    }

    /// <summary>
    /// Acts only while the Cauly banner is the one shown, and replaces it with AdMob. adShowTime is
    /// not reset, so AdMob gets the rest of the current 120-second slot.
    /// </summary>
    public void BannerAdFailed()
    {
        if (shownBanner != AdType.Cauly)
        {
            return;
        }
        HideBanner();
        AdmobBanner();
    }

    public void InterstitialAdLoaded()
    {
        caulyInterLevel = 2;
    }

    /// <summary>
    /// A failed Cauly interstitial immediately requests an AdMob one, so ShowInitializeAd can still
    /// find a level-2 network.
    /// </summary>
    public void InterstitialAdFailed()
    {
        caulyInterLevel = 0;
        AndroidAdMobController.instance.LoadInterstitialAd();
        admobInterLevel = 1;
    }

    public void InterstitialAdClosed()
    {
        caulyInterLevel = 0;
    }

    public void NativeInterstitialAdLoaded()
    {
        nativeInterLevel = 2;
    }

    /// <summary>
    /// Picks the network with the lower shown count per percent of share; ties go to AdMob.
    /// </summary>
    public void NativeInterstitialAdFailed()
    {
        nativeInterLevel = 0;
        // Integer ratio. With 2 AdMob and 1 Cauly shows: 2*100/50 = 4 and 1*100/25 = 4, so AdMob
        // loads next. At 3 and 1 it is 6 against 4, so Cauly loads.
        int admobRatio = admobInterCount * 100 / admobRate;
        int caulyRatio = caulyInterCount * 100 / caulyRate;
        if (admobRatio <= caulyRatio)
        {
            AndroidAdMobController.instance.LoadInterstitialAd();
            admobInterLevel = 1;
        }
        else
        {
            AdPlugin.LoadInterstitial();
            caulyInterLevel = 1;
        }
    }

    public void NativeClose()
    {
        isNativeAd = false;
    }

    private void InitAdMob(string msg)
    {
        AndroidAdMobController.instance.Init(MY_BANNERS_AD_UNIT_ID);
        AndroidAdMobController.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
        Debug.Log(msg);
    }

    /// <summary>
    /// Sets the bottom offset (offsetMin.y) of the UIAnchor object and then of the jobInterview
    /// object to bannerSize, keeping x. It stops at the first object it cannot find.
    /// </summary>
    private void AddMarzine(float bannerSize)
    {
        GameObject uiAnchor = GameObject.FindGameObjectWithTag("UIAnchor");
        if (uiAnchor == null)
        {
            return;
        }
        RectTransform rt = uiAnchor.transform as RectTransform;
        rt.offsetMin = new Vector2(rt.offsetMin.x, bannerSize);

        GameObject ad = GameObjectProvider.Instance.GetObject("jobInterview");
        if (ad == null)
        {
            return;
        }
        rt = ad.transform as RectTransform;
        rt.offsetMin = new Vector2(rt.offsetMin.x, bannerSize);
    }

    /// <summary>
    /// Shows AdMob and hides the plugin banner, so only one banner is visible.
    /// </summary>
    private void AdmobBanner()
    {
        banner.Show();
        AdPlugin.HideBanner();
       
        admobCount++;
        shownBanner = AdType.Admob;
    }

    private void CaulyBanner()
    {
        AdPlugin.HideBanner();
        AdPlugin.ShowBanner();
        banner.Hide();
        caulyCount++;
        shownBanner = AdType.Cauly;
        
    }


    /// <summary>
    /// Passes 0 whatever isOpen is, so the bottom margin is always cleared.
    /// </summary>
    public void BannerAddMarzine(bool isOpen = false)
    {
            AddMarzine(0.0f);
    }


    private void ShowBanner()
    {
            // Shows the network with fewer banners so far. Counts (0,0) give Cauly, (0,1) give
            // AdMob, and (1,1) give Cauly again, so the two alternate.
            if (admobCount < caulyCount)
            {
                AdmobBanner();
            }
            else
            {
                CaulyBanner();
            }
    }

    public void ShowTimeBanner()
    {
        // The timer is reset before showing so Update measures a full 120 seconds for the new
        // banner.
        adShowTime = 0;
        ShowBanner();
    }

    /// <summary>
    /// Clearing shownBanner stops Update from timing until ShowBanner or a fallback shows a banner
    /// again.
    /// </summary>
    public void HideBanner()
    {
        AdPlugin.HideBanner();
        banner.Hide();
        shownBanner = AdType.None;
    }

    /// <summary>
    /// Loads a Cauly interstitial; a failed load falls back to AdMob in InterstitialAdFailed.
    /// </summary>
    public void LoadInitializeAd()
    {
        AdPlugin.LoadInterstitial();
        caulyInterLevel = 1;
    }

    /// <summary>
    /// Shows whichever interstitial has loaded, Cauly first, and counts it for the share rule.
    /// </summary>
    public void ShowInitializeAd()
    {
        // With neither level at 2, nothing is shown. A level stays 2 until the Cauly close
        // callback or the AdMob open callback sets it to 0.
        if (caulyInterLevel == 2)
        {
            AdPlugin.ShowInterstitial();
            caulyInterCount++;
        }
        else if (admobInterLevel == 2)
        {
            AndroidAdMobController.instance.ShowInterstitialAd();
            admobInterCount++;
        }
    }
} 
