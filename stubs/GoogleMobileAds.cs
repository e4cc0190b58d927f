// Stands in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api): ads load on a later frame (fail when MobileAds.FailLoads),
// Show prints a line, then the ad closes or rewards on the next frame. EngineHost.Frame calls AdQueue.Drain() at each frame's start.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    internal static class AdQueue
    {
        internal static List<Action> pending = new List<Action>();

        internal static void Drain()
        {
            List<Action> due = new List<Action>(pending);
            pending.Clear();
            foreach (Action action in due)
            {
                action();
            }
        }
    }

    public static class MobileAds
    {
        public static bool FailLoads;

        // A game start begins afresh: a new rewarded video and no queued events, so a new scene never reaches an old one's handlers.
        public static void Initialize(string appId)
        {
            AdQueue.pending.Clear();
            RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad;

        protected void Load()
        {
            bool fail = MobileAds.FailLoads;
            AdQueue.pending.Add(() => (fail ? OnAdFailedToLoad : OnAdLoaded)?.Invoke(this, EventArgs.Empty));
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        public void LoadAd(AdRequest request) { Load(); }
        public void Show() { Console.WriteLine("[ads] banner shown"); }
        public void Destroy() { Console.WriteLine("[ads] banner removed"); }
    }

    public class InterstitialAd : Ad
    {
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { Load(); }
        public void Destroy() { }

        public void Show()
        {
            Console.WriteLine("[ads] interstitial shown");
            AdQueue.pending.Add(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; internal set; }
        public event EventHandler<EventArgs> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) { Load(); }

        public void Show()
        {
            Console.WriteLine("[ads] rewarded video shown");
            AdQueue.pending.Add(() => OnAdRewarded?.Invoke(this, EventArgs.Empty));
        }
    }
}
