// Stand-ins for the plug-ins that src/ calls: Unity Ads (UnityEngine.Advertisements), EasyMobile,
// Vungle, the analytics service and iTween. Each ad or analytics call prints one line; nothing is
// shown or sent.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;
        public static bool isSupported => true;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Engine.Print("ad: Unity Ads initialize " + gameId);
        }

        /// <summary>Ready once initialized.</summary>
        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId) => Engine.Print("ad: Unity Ads show " + placementId);
    }
}

namespace EasyMobile
{
    public enum InterstitialAdNetwork { AudienceNetwork }
    public enum BannerAdNetwork { AudienceNetwork }
    public enum BannerAdPosition { Top }
    public enum BannerAdSize { SmartBanner }
    public enum AdPlacement { Default }

    public static class Advertising
    {
        public static void LoadInterstitialAd(InterstitialAdNetwork network, AdPlacement placement) => Engine.Print($"ad: load interstitial {network} {placement}");
        public static void ShowInterstitialAd(InterstitialAdNetwork network, AdPlacement placement) => Engine.Print($"ad: show interstitial {network} {placement}");
        public static void ShowBannerAd(BannerAdNetwork network, BannerAdPosition position, BannerAdSize size) => Engine.Print($"ad: show banner {network} {position} {size}");
        public static void HideBannerAd(BannerAdNetwork network, AdPlacement placement) => Engine.Print($"ad: hide banner {network} {placement}");
    }
}

public static class Vungle
{
    public static void init(string appId) => Engine.Print("ad: Vungle init " + appId);
    public static void playAd(string placementId) => Engine.Print("ad: Vungle play " + placementId);
}

public static class Analytics
{
    public static void init() => Engine.Print("analytics: init");
    public static void LogEvent(string category, string action, float value) => Engine.Print($"analytics: {category} / {action} / {value}");
}

public static class iTween
{
    /// <summary>Stops the iTween animations on target; nothing in this project starts one.</summary>
    public static void Stop(GameObject target) { }
}
