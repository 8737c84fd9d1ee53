// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): ready once initialised; Show
// prints that a video was shown and answers Finished through the result callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        static bool isInitialized;

        internal static void Reset() { isInitialized = false; }
        public static void Initialize(string appId, bool testMode) { isInitialized = true; }

        public static bool IsReady(string zoneId) { return isInitialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            if (!IsReady(zoneId))
            {
                options?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Engine.Print("ad: video shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
