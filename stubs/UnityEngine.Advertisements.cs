// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached. An ad
// "shown" answers through its callback with Finished, unless the setting ADS_RESULT (an environment
// variable, or Advertisement.result) says Skipped or Failed.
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static ShowResult result = Enum.TryParse(Environment.GetEnvironmentVariable("ADS_RESULT"), out ShowResult setting) ? setting : ShowResult.Finished;

        public static bool isSupported { get { return true; } }

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        public static bool IsReady() { return isInitialized; }

        public static bool IsReady(string zoneId) { return isInitialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("Ad (" + zoneId + "): " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
