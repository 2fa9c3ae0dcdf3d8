// Stand-in for the Unity Ads service: no ad is fetched or shown. Show prints the placement and
// reports the ad as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad " + placementId + " shown");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
