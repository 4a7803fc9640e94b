// Stand-in for the Chartboost SDK (ChartboostSDK): cached interstitials and rewarded videos.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    /// <summary>
    /// A named place in the game where an ad is shown.
    /// </summary>
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        private readonly string name;

        private CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Why an ad could not be cached or shown.
    /// </summary>
    public enum CBImpressionError
    {
    }

    /// <summary>
    /// Ads by location. Caching makes an ad available at once and raises the cached event; showing
    /// logs and uses it up, and with auto-caching on the ad is cached again.
    /// </summary>
    public static class Chartboost
    {
        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        private static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        private static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
        private static bool autoCache;

        static Chartboost()
        {
            Host.Resetting += () =>
            {
                interstitials.Clear();
                rewardedVideos.Clear();
                autoCache = false;
            };
        }

        /// <summary>
        /// This stub raises didInitialize with true at once and never with false, unlike the
        /// Chartboost SDK, which starts up asynchronously and reports the result later.
        /// </summary>
        public static void CreateWithAppId(string appId, string appSignature)
        {
            Debug.Log("[Chartboost] Started with app id " + appId);
            if (didInitialize != null)
            {
                didInitialize(true);
            }
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            autoCache = autoCacheAds;
        }

        /// <summary>
        /// In this stub caching always succeeds at once and raises the cached event synchronously;
        /// the SDK loads the ad over the network and can raise the failed-to-load events instead,
        /// which this stub never raises.
        /// </summary>
        public static void cacheInterstitial(CBLocation location)
        {
            interstitials.Add(location);
            if (didCacheInterstitial != null)
            {
                didCacheInterstitial(location);
            }
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            rewardedVideos.Add(location);
            if (didCacheRewardedVideo != null)
            {
                didCacheRewardedVideo(location);
            }
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitials.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitials.Remove(location))
            {
                Debug.Log("[Chartboost] No interstitial cached at " + location);
                return;
            }
            Debug.Log("[Chartboost] Interstitial shown at " + location);
            if (autoCache)
            {
                cacheInterstitial(location);
            }
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!rewardedVideos.Remove(location))
            {
                Debug.Log("[Chartboost] No rewarded video cached at " + location);
                return;
            }
            Debug.Log("[Chartboost] Rewarded video shown at " + location);
            if (didCompleteRewardedVideo != null)
            {
                didCompleteRewardedVideo(location, 1);
            }
            if (autoCache)
            {
                cacheRewardedVideo(location);
            }
        }
    }
}
