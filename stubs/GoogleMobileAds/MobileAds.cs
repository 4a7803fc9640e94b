// Stand-in for the AdMob SDK (GoogleMobileAds): start-up, ad requests and the event arguments.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Starts the ads SDK. Here it only logs the app id.
    /// </summary>
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("[AdMob] Initialized with app id " + appId);
        }
    }

    /// <summary>
    /// An ad request; it carries nothing here.
    /// </summary>
    public class AdRequest
    {
        /// <summary>
        /// Makes an ad request.
        /// </summary>
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    /// <summary>
    /// The arguments of an OnAdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// The reward of a rewarded video: its type and amount.
    /// </summary>
    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    /// <summary>
    /// The arguments of a custom native template ad load; named by the ad loader fragment only.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
    }
}
