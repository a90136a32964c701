/*
 * Loads ads from an AdRequest and reports either a loaded custom native template ad or a failure
 * through events.
 */
using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;


        void LoadAd(AdRequest request);
    }
}
