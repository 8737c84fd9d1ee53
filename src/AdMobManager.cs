using GoogleMobileAds.Api;
using UnityEngine;

public class AdMobManager : Singleton<AdMobManager>
{
    private InterstitialAd interstitalAd;
    private BannerView bannerAd;

    private int playCount = 0;
    private int interCount = 1;

    private string ADUNIT_INTER = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    public void ShowInterstitalAd(int everyNTimes = 3)
    {
        // 777 is the NoAds value the purchase handler stores, and it turns interstitials off.
        if (PlayerPrefsManager.Instance.NoAds == 777)
            return;

        // playCount increments on every call. The ad is requested one play before it is due: with
        // everyNTimes 3 it loads on plays 2, 5, 8 and shows on 3, 6, 9. A due play whose ad has not
        // loaded yet still moves on to the next request.
        if (interCount * everyNTimes - 1 == ++playCount)
            RequestInterstitial();

        if (playCount % everyNTimes == 0)
        {
            if (interstitalAd.IsLoaded())
                interstitalAd.Show();
            interCount++;
        }
    }

    private void RequestInterstitial()
    {
        if (interstitalAd != null)
            interstitalAd.Destroy();
        interstitalAd = new InterstitialAd(ADUNIT_INTER);
        AdRequest request = new AdRequest.Builder().AddKeyword("game").Build();

        interstitalAd.LoadAd(request);
    }
}
