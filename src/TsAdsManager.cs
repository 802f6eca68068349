using UnityEngine;

/// <summary>
/// Sets up the ad networks once per app run and gives static helpers for showing banners,
/// interstitials and video ads. Start copies the inspector IDs into static fields so the static
/// methods can reach them without an instance. The two initializers read those fields, so they only
/// work after the copy. The static FirstTimeFlag keeps a second instance, such as one in a later
/// scene, from repeating the setup.
/// </summary>
public class TsAdsManager : MonoBehaviour
{
    [Header("Google Ad Id's")]
    public string PSUnityID = string.Empty;
    public string PSVungleAd = string.Empty;
    public string PSPlacementID = string.Empty;
    public string GooglePackage = string.Empty;

    [Header("Apple Ad Id's")]
    public string APUnityID = string.Empty;
    public string ApVungleAd = string.Empty;
    public string ApPlacementID = string.Empty;
    public string AppleUrlLoc = string.Empty;

    [Space(20)]
    private static string AndroidUnityIDLoc = null;
    private static string AndroidvungleIDLoc, Androidvungleplacement, GooglePackageLoc;
    private static string IOSUnityIDLoc, IOSvungleIDLoc, IOSvungleIDplacemnet, AppleUrl;

    void Start()
    {
        // FirstTimeFlag is static, so only the first Start in the whole run does the setup.
        if (!FirstTimeFlag)
        {
            FirstTimeFlag = true;
            // These copies must come before the two initializers below, which read the static
            // fields rather than the inspector ones.
            AndroidUnityIDLoc = PSUnityID;
            AndroidvungleIDLoc = PSVungleAd;
            Androidvungleplacement = PSPlacementID;
            GooglePackageLoc = GooglePackage;
            InitializeUnityAds();
            InitializevungleAds();
            // An interstitial is loaded up front so the first showfb call has one ready.
            EasyMobile.Advertising.LoadInterstitialAd(EasyMobile.InterstitialAdNetwork.AudienceNetwork, EasyMobile.AdPlacement.Default);
            EasyMobile.Advertising.ShowBannerAd(EasyMobile.BannerAdNetwork.AudienceNetwork, EasyMobile.BannerAdPosition.Top, EasyMobile.BannerAdSize.SmartBanner);
            Analytics.init();
        }
    }
    public static void ShowBanner()
    {
        EasyMobile.Advertising.ShowBannerAd(EasyMobile.BannerAdNetwork.AudienceNetwork, EasyMobile.BannerAdPosition.Top, EasyMobile.BannerAdSize.SmartBanner);
    }
    public static void HideBanner()
    {
        EasyMobile.Advertising.HideBannerAd(EasyMobile.BannerAdNetwork.AudienceNetwork, EasyMobile.AdPlacement.Default);
    }
    public void InitializeUnityAds()
    {
        string gameId = AndroidUnityIDLoc;
        // Initialization is skipped entirely on platforms where Unity Ads reports no support.
        if (UnityEngine.Advertisements.Advertisement.isSupported)
        {
            UnityEngine.Advertisements.Advertisement.Initialize(gameId);
        }
    }
    public void InitializevungleAds()
    {
        string gameId = AndroidvungleIDLoc;
        Debug.Log("gameidf" + gameId);
        Vungle.init(gameId);
    }
    public static void showvungleAds()
    {
        string gameId = Androidvungleplacement;
        Debug.Log("gameidP" + gameId);
        Vungle.playAd(gameId);
    }
    public static void ShowUnityAd()
    {
        // Shows nothing if the "video" placement is not ready yet.
        if (UnityEngine.Advertisements.Advertisement.IsReady("video"))
        {
            UnityEngine.Advertisements.Advertisement.Show("video");
        }
    }
    public static void showfb()
    {
        // Each show is followed by a load, so the next call finds a fresh interstitial.
        EasyMobile.Advertising.ShowInterstitialAd(EasyMobile.InterstitialAdNetwork.AudienceNetwork, EasyMobile.AdPlacement.Default);
        EasyMobile.Advertising.LoadInterstitialAd(EasyMobile.InterstitialAdNetwork.AudienceNetwork, EasyMobile.AdPlacement.Default);
    }
    public static void RateUs()
    {
        // The store page is not opened while GameManager has the exit dialog enabled.
        if (!GameManager.Instance.b_ExitDialogEnable)
        {
            Application.OpenURL("market://details?id=" + GooglePackageLoc);
        }
    }
    public static bool FirstTimeFlag=false;

    public static void LoadMoreFun()
    {
    }
}
