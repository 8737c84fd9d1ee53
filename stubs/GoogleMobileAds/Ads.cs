// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): an interstitial loads at once and
// Show prints that it was shown. AdPosition and Gender are declared by the plug-in's file in src.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool IsSmartBanner { get; private set; }
        public AdSize(int width, int height) { Width = width; Height = height; }
        AdSize(bool smart) : this(0, 0) { IsSmartBanner = smart; }

        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize SmartBanner = new AdSize(true);
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        public List<string> Keywords { get; private set; }
        public List<string> TestDevices { get; private set; }

        AdRequest(Builder builder)
        {
            Keywords = new List<string>(builder.keywords);
            TestDevices = new List<string>(builder.testDevices);
        }

        public class Builder
        {
            internal readonly List<string> keywords = new List<string>(), testDevices = new List<string>();
            public Builder AddKeyword(string keyword) { keywords.Add(keyword); return this; }
            public Builder AddTestDevice(string deviceId) { testDevices.Add(deviceId); return this; }
            public AdRequest Build() { return new AdRequest(this); }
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

        public void Destroy() { loaded = false; }
    }

    // The real constructor also takes an AdPosition, which is declared in src; nothing here creates banners.
    public class BannerView
    {
        public void LoadAd(AdRequest request) { }
        public void Show() { }
        public void Hide() { }
        public void Destroy() { }
    }
}
