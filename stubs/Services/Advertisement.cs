// Stand-in for Unity Ads (UnityEngine.Advertisements): no real ads; every call is printed ("[Ads] ...")
// and kept in Advertisement.Calls. A shown ad ends with NextResult, handed to the callback on the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // "show <placement>", "banner show <placement>", "banner hide"
        public static List<string> Calls = new List<string>();
        // Only tests set this: the result of the next ads shown.
        public static ShowResult NextResult = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options)
        {
            Record("show " + placementId);
            ShowResult result = NextResult;
            if (options != null && options.resultCallback != null)
            {
                EngineHost.NextFrame(() => options.resultCallback(result));
            }
        }

        public static class Banner
        {
            public static void Show(string placementId) { Record("banner show " + placementId); }
            public static void Hide() { Record("banner hide"); }
        }

        static void Record(string call)
        {
            Calls.Add(call);
            Console.WriteLine("[Ads] " + call);
        }
    }
}
