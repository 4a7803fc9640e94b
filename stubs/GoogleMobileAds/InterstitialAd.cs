// Stand-in for the AdMob SDK (GoogleMobileAds): the full-screen interstitial ad.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interstitial ad. LoadAd raises OnAdLoaded on the next frame; Show logs, uses the ad up
    /// and raises OnAdClosed.
    /// </summary>
    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        private readonly string adUnitId;
        private bool loaded;
        private bool destroyed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            StubFrames.Later(() =>
            {
                if (destroyed)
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
                Debug.Log("[AdMob] Interstitial not loaded: " + adUnitId);
                return;
            }
            loaded = false;
            Debug.Log("[AdMob] Interstitial shown: " + adUnitId);
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Drops the ad; a load still pending does not finish.
        /// </summary>
        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }
}
