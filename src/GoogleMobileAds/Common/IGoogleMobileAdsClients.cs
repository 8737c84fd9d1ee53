/*
 * Internal interfaces that a platform-specific ad client implements. The banner interface creates,
 * loads, shows, hides and destroys a banner. The interstitial interface creates, loads, reports
 * whether it is loaded, shows and destroys a full-screen ad.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    //
    // Banner client interface
    //
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    //
    // Interstitial client interface
    //
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);
        
        bool IsLoaded();
        
        void ShowInterstitial();
        
        void DestroyInterstitial();
    }
}
