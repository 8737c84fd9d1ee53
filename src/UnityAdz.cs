/*
 * Initializes Unity Ads on Start where supported and shows rewarded videos from one zone. A
 * finished video raises OnEarnedReward with 5, stores an AdTime five minutes ahead and counts
 * views, revealing the watch-ad achievement at the fifth. When no video is ready,
 * OnVideoNotAvailable is raised instead, so both static events need subscribers before
 * ShowUnityAdz is called.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdz : Singleton<UnityAdz>
{
    public delegate void EventEarnedReward(int earn);
    public static event EventEarnedReward OnEarnedReward;

    public delegate void EventVideoNotAvailable();
    public static event EventVideoNotAvailable OnVideoNotAvailable;

    const string APP_ID = "YOUR_UNITY_ADS_GAME_ID";
    const string ZONE_ID = "rewardedVideoZone";

    /// <summary>
    /// Passed to Advertisement.Initialize, where false requests live ads.
    /// </summary>
    bool testMode = false;

    /// <summary>
    /// 핸들러 등록 확인
    /// </summary>
    public bool HasEventListenerEarnGold()
    {
        return OnEarnedReward != null;
    }

    public bool HasEventListenerVideoNotAvailable()
    {
        return OnVideoNotAvailable != null;
    }

    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(APP_ID, testMode);
        }
        else
            UnityEngine.Debug.Log("Unity Ads: Not supported platform");
    }

    public void ShowUnityAdz()
    {
        if (Advertisement.IsReady(ZONE_ID))
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    Debug.Log(result.ToString());
                    // Skipped or failed results give no reward and leave AdTime unchanged.
                    if (result == ShowResult.Finished)
                    {
                        OnEarnedReward(5);
                        // AdTime is stored as text in this fixed format, so any code that parses
                        // it must use the same pattern.
                        PlayerPrefsManager.Instance.AdTime = DateTime.Now.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss");
                        PlayerPrefsManager.Instance.WatchAd5++;
                        if (PlayerPrefsManager.Instance.WatchAd5 == 5)
                            GPGS.RevealAchievement(GPGS.QUESTNAME.WATCHAD5);
                    }
                }
            };

            Advertisement.Show(ZONE_ID, options);
        }
        else
            OnVideoNotAvailable();
    }
}
