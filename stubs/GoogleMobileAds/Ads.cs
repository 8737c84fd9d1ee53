// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): an interstitial loads at once and
// Show prints that it was shown. AdPosition and Gender are declared by the plug-in's file in src.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddKeyword(string keyword) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        // An interstitial is shown once; it must be loaded again before the next show.
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Engine.Print("ad: interstitial shown");
        }

        // Releases the ad: a destroyed interstitial is no longer loaded.
        public void Destroy() { loaded = false; }
    }

    public class BannerView { }
}
