// A plain stand-in for the Unity Ads service; no ad network is reached. No ad is ready until the
// host or a test readies one with the result its viewer gives; Show uses it up.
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
        /// <summary>The one ready ad's result, set by the host or a test; null when none is ready.</summary>
        public static ShowResult? ready;

        public static bool IsReady(string placementId) => ready != null;

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            var result = ready ?? ShowResult.Failed;
            ready = null;
            Engine.Say($"ad {placementId} {result}");
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
