// Stand-in for Google Mobile Ads: no ad network; a banner logs when it shows or hides, and a
// full-screen ad loads at once and, shown, reports InterstitialAd.outcome.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }

    public enum AdOutcome
    {
        Finished,
        Skipped,
        Failed
    }

    public class AdRequest
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        public BannerView(AdSize size, AdPosition position)
        {
        }

        public void Show() => Debug.Log("Banner shown");
        public void Hide() => Debug.Log("Banner hidden");
        public void Destroy() => Debug.Log("Banner destroyed");
    }

    public class InterstitialAd
    {
        // What the next ad reports; a test may set Skipped or Failed (which fails its load).
        public static AdOutcome outcome = AdOutcome.Finished;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            if (outcome == AdOutcome.Failed) OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            else OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Debug.Log(GetType().Name + " shown");
            if (outcome == AdOutcome.Finished) Finished();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Finished()
        {
        }
    }

    public class RewardedAd : InterstitialAd
    {
        public event EventHandler<EventArgs> OnUserEarnedReward;

        protected override void Finished() => OnUserEarnedReward?.Invoke(this, EventArgs.Empty);
    }
}
