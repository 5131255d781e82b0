// Stand-in for the Heyzap SDK: no server; it prints a line for what it does.
namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = true;
            UnityEngine.Debug.Log("Heyzap: started");
        }
    }

    public static class HZInterstitialAd
    {
        /// <summary>Whether the network has an ad to show; a test turns it off (no fill).</summary>
        public static bool fill = true;

        public static bool IsAvailable() => HeyzapAds.started && fill;
        public static void Show() { UnityEngine.Debug.Log("Heyzap: interstitial shown"); }
    }
}
