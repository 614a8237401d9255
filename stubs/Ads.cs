// Stand-ins for the ad services the scripts call: Unity Ads (UnityEngine.Advertisements), the two
// MelrovikAds SDKs (GssAdSdk, PelderixAdSdk), AlternateAdCall and Chartboost (ChartboostSDK).
// No ad is fetched or shown: each call prints one line saying what would show.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;
        public static void Initialize(string gameId, bool testMode) { ready = true; Console.WriteLine("ads: video service initialised"); }
        public static bool IsReady() => ready;
        public static void Show() => Console.WriteLine("ads: video shows");
    }
}

namespace PelderixAdSdk
{
    public class MelrovikAds
    {
        public const int BannerTopLeftPosition = 0;
        public static void getBanner(string placement, int position, bool show) => Console.WriteLine("ads: banner " + placement);
        public static void destroyBanners() => Console.WriteLine("ads: banners cleared");
        public static void getInterestitial(string placement) => Console.WriteLine("ads: interstitial " + placement);
    }
}

namespace GssAdSdk
{
    public class MelrovikAds : PelderixAdSdk.MelrovikAds { }
}

public static class AlternateAdCall
{
    public static void CallInterstitialAd(string placement) => PelderixAdSdk.MelrovikAds.getInterestitial(placement);
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        static bool cached;
        public static void cacheInterstitial(CBLocation location) { cached = true; Console.WriteLine("ads: Chartboost caches an interstitial"); }
        public static bool hasInterstitial(CBLocation location) => cached;
        public static void showInterstitial(CBLocation location) { cached = false; Console.WriteLine("ads: Chartboost interstitial shows"); }
    }
}
