// Stand-ins for the ad services: Google Mobile Ads (GoogleMobileAds.Api) and Unity Ads
// (UnityEngine.Advertisements). No network is reached: a requested ad is ready one second of game
// time later, as a network would fill it, and what is shown is printed.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Engine.Print("[Ad] AdMob initialized");
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward { }

    /// <summary>An ad the network fills one second of game time after it is asked for.</summary>
    internal class Fill
    {
        float readyAt = float.PositiveInfinity;

        // A request while one is loading keeps that one; once one is loaded, a new load replaces it.
        public void Request() { if (float.IsPositiveInfinity(readyAt) || Ready) readyAt = Time.time + 1; }
        public bool Ready => Time.time >= readyAt;
        public bool Use(string what)
        {
            if (!Ready) return false;
            readyAt = float.PositiveInfinity;
            Engine.Print("[Ad] " + what + " shown");
            return true;
        }
    }

    public class InterstitialAd
    {
        readonly Fill fill = new Fill();
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => fill.Request();
        public bool IsLoaded() => fill.Ready;
        public void Show() => fill.Use("AdMob interstitial");
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        readonly Fill fill = new Fill();
        RewardBasedVideoAd() { }
        public void LoadAd(AdRequest request, string adUnitId) => fill.Request();
        public bool IsLoaded() => fill.Ready;
    }

    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

        public void LoadAd(AdRequest request) => Engine.Print("[Ad] AdMob banner requested");
        public void Show() => Engine.Print("[Ad] AdMob banner shown at " + position);
        public void Hide() => Engine.Print("[Ad] AdMob banner hidden");
        public void Destroy() => Engine.Print("[Ad] AdMob banner destroyed");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static GoogleMobileAds.Api.Fill fill = new GoogleMobileAds.Api.Fill();

        public static void Initialize(string gameId)
        {
            Engine.Print("[Ad] Unity Ads initialized");
            fill = new GoogleMobileAds.Api.Fill();
            fill.Request();
        }

        public static bool IsReady() => fill.Ready;

        public static void Show()
        {
            if (fill.Use("Unity Ads video")) fill.Request();
        }
    }
}
