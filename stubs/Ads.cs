// Stand-ins for the ad networks' SDKs (Heyzap, Leadbolt's AdController, Chartboost) and the share
// plug-in (SocialNetworks). Each call prints one line with the network, the call and its ids, and
// does no more.
using System;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 1;

    public static void start(string publisherId, int options) =>
        Console.WriteLine($"[ad] Heyzap start {publisherId} options={options}");
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Console.WriteLine($"[ad] Heyzap interstitial show '{tag}'");
}

public static class AdController
{
    public const int TYPE_DISPLAY = 1;

    public static void initAdWithSectionId(string sectionId, int type) =>
        Console.WriteLine($"[ad] Leadbolt init {sectionId} type={type}");

    public static void loadAdToCache() => Console.WriteLine("[ad] Leadbolt loadAdToCache");

    public static void loadAd() => Console.WriteLine("[ad] Leadbolt loadAd");
}

namespace Chartboost
{
    public static class CBBinding
    {
        public static void init(string appId, string appSignature) =>
            Console.WriteLine($"[ad] Chartboost init {appId} {appSignature}");

        public static void showInterstitial(string location) =>
            Console.WriteLine($"[ad] Chartboost interstitial show {location}");
    }
}

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Console.WriteLine($"[share] {title} {url}");
}
