// Stand-in for the Google Mobile Ads plug-in: no ad network is reached; banners and interstitials
// print what they do. An interstitial is shown once per load.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public bool childDirected;

        public class Builder
        {
            bool childDirected;
            public Builder TagForChildDirectedTreatment(bool value) { childDirected = value; return this; }
            public AdRequest Build() => new AdRequest { childDirected = childDirected };
        }
    }

    public class BannerView
    {
        readonly string id;
        readonly AdPosition position;
        /// <summary>
        /// The size is ignored here; the plug-in requests a banner of that size.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position) { id = adUnitId; this.position = position; }
        public void LoadAd(AdRequest request) => Console.WriteLine("AdMob banner " + id + " loading at " + position + (request.childDirected ? ", child-directed" : ""));
        public void Show() => Console.WriteLine("AdMob banner shown");
        public void Hide() => Console.WriteLine("AdMob banner hidden");
    }

    public class InterstitialAd
    {
        readonly string id;
        bool loaded;
        public InterstitialAd(string adUnitId) { id = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            // Loading completes at once here; the plug-in loads over the network and reports
            // through events.
            loaded = true;
            Console.WriteLine("AdMob interstitial " + id + " loaded");
        }

        public void Show()
        {
            Console.WriteLine(loaded ? "AdMob interstitial shown" : "AdMob interstitial not loaded");
            loaded = false;
        }

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("AdMob interstitial " + id + " destroyed");
        }
    }
}
