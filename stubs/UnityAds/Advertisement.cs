// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): video ads that end at once.
using System;

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// How a shown video ended.
    /// </summary>
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    /// <summary>
    /// Options of a shown video: the callback told how it ended.
    /// </summary>
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>
    /// Video ads. Ready once initialized; a shown video ends inside the Show call.
    /// </summary>
    public static class Advertisement
    {
        /// <summary>
        /// Host/test switch: how the next Show(placement, options) ends. It goes back to Finished
        /// once used.
        /// </summary>
        public static ShowResult NextResult = ShowResult.Finished;

        private static bool initialized;

        static Advertisement()
        {
            Host.Resetting += () =>
            {
                initialized = false;
                NextResult = ShowResult.Finished;
            };
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("[UnityAds] Initialized with game id " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        /// <summary>
        /// Shows a skippable video of the default placement.
        /// </summary>
        public static void Show()
        {
            Debug.Log("[UnityAds] Video shown (default placement)");
        }

        /// <summary>
        /// Shows a video of the placement and hands the user's result to the options' callback.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = NextResult;
            NextResult = ShowResult.Finished;
            Debug.Log("[UnityAds] Video shown (" + placementId + "): " + result);
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }
    }
}
