// Stand-in for the Unity Ads video ad service (UnityEngine.Advertisements): plays no ad. An ad is
// ready unless a host says otherwise, and Show answers at once with the result a host chose.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowOptions
    {
        public bool pause { get; set; }
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool isReady(string zoneId = null)
        {
            return ready;
        }

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            Debug.Log("Unity Ads video shown: " + result);
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }
    }
}
