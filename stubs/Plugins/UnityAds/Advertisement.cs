// Stand-in for Unity Ads: no ad network; a shown ad reports Advertisement.outcome.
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
        // What the next shown ad reports; a test may set Skipped or Failed.
        public static ShowResult outcome = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(outcome);
        }
    }
}
