// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network; an ad "shows" in the log and finishes at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private const string DEFAULT_PLACEMENT = "video";

        public static int showCount = 0;

        private static bool initialized = false;

        public static bool isInitialized
        {
            get { return initialized; }
        }

        public static void Initialize(string gameId)
        {
            initialized = true;
            Debug.Log("[ads] initialized with game id " + gameId);
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show(ShowOptions showOptions)
        {
            Show(DEFAULT_PLACEMENT, showOptions);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showCount++;
            Debug.Log("[ads] showing " + placementId);

            if (showOptions != null && showOptions.resultCallback != null)
            {
                // Reports Finished at once and synchronously, unlike Unity Ads, which plays an ad
                // first and reports its actual result later.
                showOptions.resultCallback(ShowResult.Finished);
            }
        }
    }
}
