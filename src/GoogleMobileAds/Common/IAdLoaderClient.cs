using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is an asynchronous ad loader.
    public interface IAdLoaderClient
    {
        // Called when an ad request successfully loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Request new custom native template ad.
        void LoadAd(AdRequest request);
    }
}
