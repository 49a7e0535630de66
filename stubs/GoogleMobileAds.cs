// Stand-in for the mobile ads plug-in (GoogleMobileAds.Api): an ad service is not rebuilt. An ad
// loads at once with no network, and showing it is one line on standard output.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool zaladowana;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { zaladowana = true; }
        public bool IsLoaded() { return zaladowana; }

        public void Show()
        {
            Console.WriteLine("ShowInterstitial " + adUnitId);
            zaladowana = false;
        }
    }
}
