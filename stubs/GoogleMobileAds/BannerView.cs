// Stand-in for the AdMob SDK (GoogleMobileAds): the banner ad.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The size of a banner.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Where a banner sits on the screen.
    /// </summary>
    public enum AdPosition
    {
        Bottom
    }

    /// <summary>
    /// A banner ad. LoadAd raises OnAdLoaded on the next frame; Show and Hide log.
    /// </summary>
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        private readonly string adUnitId;
        private readonly AdSize size;
        private readonly AdPosition position;
        private bool destroyed;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            StubFrames.Later(() =>
            {
                if (!destroyed && OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            });
        }

        public void Show()
        {
            Debug.Log("[AdMob] Banner shown: " + adUnitId + " (" + size + ", " + position + ")");
        }

        public void Hide()
        {
            Debug.Log("[AdMob] Banner hidden: " + adUnitId);
        }

        /// <summary>
        /// Drops the banner; a load still pending does not finish.
        /// </summary>
        public void Destroy()
        {
            destroyed = true;
        }
    }
}
