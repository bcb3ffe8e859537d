// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not here: no ad is
// ever ready and a shown ad reports Failed, unless a test's own call sets ready or result.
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
        public static bool ready;
        public static ShowResult result = ShowResult.Failed;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback(result);
    }
}
