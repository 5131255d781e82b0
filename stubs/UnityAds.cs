// Stand-in for Unity Ads (UnityEngine.Advertisements): no server; it prints a line for what it does.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Whether the network has an ad to show; a test turns it off (no fill).</summary>
        public static bool fill = true;
        /// <summary>How a shown video ends; a test may set another result.</summary>
        public static ShowResult result = ShowResult.Finished;
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Unity Ads: initialised");
        }

        public static bool IsReady(string placementId = "video") => initialized && fill;

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Debug.Log("Unity Ads: " + placementId + " shown");
            options?.resultCallback?.Invoke(result);
        }
    }
}
