// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, AdMob): no server; it prints a line for what it does.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>Whether a load finds an ad; a test turns it off (no fill).</summary>
        public static bool fill = true;

        public static void Initialize(string appId) { UnityEngine.Debug.Log("AdMob: initialised"); }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { UnityEngine.Debug.Log("AdMob: banner loaded"); }
        public void Show() { UnityEngine.Debug.Log("AdMob: banner shown"); }
        public void Hide() { UnityEngine.Debug.Log("AdMob: banner hidden"); }
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            // Loading completes within the call here, so IsLoaded is true right after a filled
            // LoadAd, whereas the real SDK loads over the network and reports later; only the
            // failure event is put off, to the next frame.
            loaded = MobileAds.fill;
            UnityEngine.Debug.Log(loaded ? "AdMob: interstitial loaded" : "AdMob: interstitial failed to load");
            if (!loaded)
                UnityEngine.Engine.later += () => OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
        }

        public bool IsLoaded() => loaded;

        /// <summary>Shows the ad; the viewer closes it at once.</summary>
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            UnityEngine.Debug.Log("AdMob: interstitial shown");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }
}
