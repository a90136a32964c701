// Stand-in for the Google Mobile Ads service: reaches no network; each call prints one line of what
// the game asked and the counts may be read by a test.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class BannerView
    {
        public static int destroyed;
        string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Debug.Log("ads: banner " + adUnitId + " loaded"); }
        public void Destroy() { destroyed++; Debug.Log("ads: banner " + adUnitId + " destroyed"); }
    }

    public class InterstitialAd
    {
        public static int shown;
        string adUnitId;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Debug.Log("ads: interstitial " + adUnitId + " loaded"); }
        public void Show() { shown++; Debug.Log("ads: interstitial " + adUnitId + " shown"); }
        public void Destroy() { Debug.Log("ads: interstitial " + adUnitId + " destroyed"); }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
