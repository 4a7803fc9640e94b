// Stand-in for the AdMob SDK (GoogleMobileAds): the rewarded video ad.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The single rewarded video ad. LoadAd raises OnAdLoaded on the next frame; Show logs, uses
    /// the ad up and raises OnAdRewarded, then OnAdClosed.
    /// </summary>
    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        private string adUnitId;
        private bool loaded;

        static RewardBasedVideoAd()
        {
            // A fresh ad after a host reset: no handlers, nothing loaded.
            Host.Resetting += () => instance = new RewardBasedVideoAd();
        }

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            StubFrames.Later(() =>
            {
                if (instance != this)
                {
                    return;
                }
                loaded = true;
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            });
        }

        public void Show()
        {
            if (!loaded)
            {
                Debug.Log("[AdMob] Rewarded video not loaded: " + adUnitId);
                return;
            }
            loaded = false;
            Debug.Log("[AdMob] Rewarded video shown: " + adUnitId);
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, new Reward { Type = "Reward", Amount = 1 });
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
