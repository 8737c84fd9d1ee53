/*
 * Drives the in-stage shop screen: it binds NGUI labels, sprites and buttons by scene object name,
 * shows prices and stat previews read from PlayerPrefsManager, and applies purchases that spend
 * gold or gems. Each Upgrade method refreshes its labels. When called with true, it first buys one
 * level through PurchaseAndUpgradeStat, which prices the level with GetPriceByLevel and charges
 * Money or Gem through AddMoney or AddGem. Awake must run before Start, because InitStats calls
 * every refresh method without a purchase, and those methods write to the labels Awake looked up.
 * Player feedback goes through TogglePanelToast, which picks Korean or English text and hides
 * itself after a second. The rewarded-ad flow shares the watchAdLock flag and the fill of
 * spriteWatchAdAlone between EarnedRewardHandler, which empties the fill, and CheckEverySecond,
 * which refills it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Other code reaches this class through the Singleton base, as watchAdAloneStart does with
/// StageShopUIManager.Instance.
/// </summary>
public class StageShopUIManager : Singleton<StageShopUIManager>
{
    /// <summary>
    /// NGUI sprite whose fillAmount, between 0 and 1, is emptied when an ad reward arrives and then
    /// refilled step by step by CheckEverySecond.
    /// </summary>
    UISprite spriteWatchAdAlone;
    /// <summary>
    /// True while the ad sprite is refilling. EarnedRewardHandler resets the fill only while this
    /// is false, so a second reward during a refill does not restart the fill from zero.
    /// </summary>
    bool watchAdLock = false;
    public bool IsPanelOn = false;
    /// <summary>
    /// Toast container toggled by TogglePanelToast. It must be active when Awake runs, since
    /// GameObject.Find returns only active objects. Start hides it afterwards.
    /// </summary>
    GameObject panelToast;

    UILabel lblMoney;
    UILabel lblGem;
    UILabel lblToast;

    UILabel lblArmsSwordStat;
    UILabel lblArmsShieldStat;
    UILabel lblArmsHelmetStat;
    UILabel lblArmsVestStat;
    UILabel lblArmsGlovesStat;
    UILabel lblArmsBootsStat;

    UILabel lblArmsSwordPrice;
    UILabel lblArmsShieldPrice;
    UILabel lblArmsHelmetPrice;
    UILabel lblArmsVestPrice;
    UILabel lblArmsGlovesPrice;
    UILabel lblArmsBootsPrice;

    UISprite sprArmsSwordBefore;
    UISprite sprArmsSwordAfter;

    UILabel lblQuestAStat;
    UILabel lblQuestBStat;
    UILabel lblQuestCStat;

    UILabel lblQuestAPrice;
    UILabel lblQuestBPrice;
    UILabel lblQuestCPrice;

    UISprite sprQuestAAuto;
    UISprite sprQuestBAuto;
    UISprite sprQuestCAuto;

    UILabel lblIncMaxHpStat;
    UILabel lblIncMaxSdStat;
    UILabel lblIncCriticalRateStat;
    UILabel lblIncCriticalDmgStat;
    UILabel lblBloodSuckStat;
    UILabel lblDodgeStat;

    UILabel lblIncMaxHpPrice;
    UILabel lblIncMaxSdPrice;
    UILabel lblIncCriticalRatePrice;
    UILabel lblIncCriticalDmgPrice;
    UILabel lblBloodSuckPrice;
    UILabel lblDodgePrice;

    UILabel lblDoubleCoinPrice;
    UILabel lblQuickProgressPrice;
    UILabel lblStrongShieldPrice;

    /// <summary>
    /// Shows the gem price of the gold-doubling offer in etcGet10000Gold, although Awake binds it
    /// to the object named Label GemToGold50 Price.
    /// </summary>
    UILabel lblDoubleGoldItem;

    /// <summary>
    /// Fill added to spriteWatchAdAlone per CheckEverySecond call. That call repeats once a second,
    /// so a full refill from 0 takes roughly 250 seconds.
    /// </summary>
    float watchAdStep = 0.004f;

    void Awake()
    {
        // Every lookup below throws NullReferenceException at GetComponent if no active object has
        // that exact name, so these strings must match the scene.
        panelToast = GameObject.Find("Panel Toast");

        lblMoney = GameObject.Find("Label Money").GetComponent<UILabel>();
        lblGem = GameObject.Find("Label Gem").GetComponent<UILabel>();
        lblToast = GameObject.Find("Label Toast").GetComponent<UILabel>();

        lblArmsSwordStat = GameObject.Find("Label ArmsSwordStat").GetComponent<UILabel>();
        lblArmsShieldStat = GameObject.Find("Label ArmsShieldStat").GetComponent<UILabel>();
        lblArmsHelmetStat = GameObject.Find("Label ArmsHelmetStat").GetComponent<UILabel>();
        lblArmsVestStat = GameObject.Find("Label ArmsVestStat").GetComponent<UILabel>();
        lblArmsGlovesStat = GameObject.Find("Label ArmsGlovesStat").GetComponent<UILabel>();
        lblArmsBootsStat = GameObject.Find("Label ArmsBootsStat").GetComponent<UILabel>();

        lblArmsSwordPrice = GameObject.Find("Label ArmsSword Price").GetComponent<UILabel>();
        lblArmsShieldPrice = GameObject.Find("Label ArmsShield Price").GetComponent<UILabel>();
        lblArmsHelmetPrice = GameObject.Find("Label ArmsHelmet Price").GetComponent<UILabel>();
        lblArmsVestPrice = GameObject.Find("Label ArmsVest Price").GetComponent<UILabel>();
        lblArmsGlovesPrice = GameObject.Find("Label ArmsGloves Price").GetComponent<UILabel>();
        lblArmsBootsPrice = GameObject.Find("Label ArmsBoots Price").GetComponent<UILabel>();

        sprArmsSwordBefore = GameObject.Find("Sprite ArmsSwordBefore").GetComponent<UISprite>();
        sprArmsSwordAfter = GameObject.Find("Sprite ArmsSwordAfter").GetComponent<UISprite>();

        lblQuestAStat = GameObject.Find("Label QuestAStat").GetComponent<UILabel>();
        lblQuestBStat = GameObject.Find("Label QuestBStat").GetComponent<UILabel>();
        lblQuestCStat = GameObject.Find("Label QuestCStat").GetComponent<UILabel>();
        lblQuestAPrice = GameObject.Find("Label QuestA Price").GetComponent<UILabel>();
        lblQuestBPrice = GameObject.Find("Label QuestB Price").GetComponent<UILabel>();
        lblQuestCPrice = GameObject.Find("Label QuestC Price").GetComponent<UILabel>();

        sprQuestAAuto = GameObject.Find("Sprite QuestAAuto").GetComponent<UISprite>();
        sprQuestBAuto = GameObject.Find("Sprite QuestBAuto").GetComponent<UISprite>();
        sprQuestCAuto = GameObject.Find("Sprite QuestCAuto").GetComponent<UISprite>();
               
        lblIncMaxHpStat = GameObject.Find("Label IncMaxHpStat").GetComponent<UILabel>();
        lblIncMaxSdStat = GameObject.Find("Label IncMaxSdStat").GetComponent<UILabel>();
        lblIncCriticalRateStat = GameObject.Find("Label IncCriticalRateStat").GetComponent<UILabel>();
        lblIncCriticalDmgStat = GameObject.Find("Label IncCriticalDmgStat").GetComponent<UILabel>();
        lblBloodSuckStat = GameObject.Find("Label BloodSuckStat").GetComponent<UILabel>();
        lblDodgeStat = GameObject.Find("Label DodgeStat").GetComponent<UILabel>();

        lblIncMaxHpPrice = GameObject.Find("Label IncMaxHp Price").GetComponent<UILabel>();
        lblIncMaxSdPrice = GameObject.Find("Label IncMaxSd Price").GetComponent<UILabel>();
        lblIncCriticalRatePrice = GameObject.Find("Label IncCriticalRate Price").GetComponent<UILabel>();
        lblIncCriticalDmgPrice = GameObject.Find("Label IncCriticalDmg Price").GetComponent<UILabel>();
        lblBloodSuckPrice = GameObject.Find("Label BloodSuck Price").GetComponent<UILabel>();
        lblDodgePrice = GameObject.Find("Label Dodge Price").GetComponent<UILabel>();

        lblDoubleCoinPrice = GameObject.Find("Label DoubleCoin Price").GetComponent<UILabel>();
        lblQuickProgressPrice = GameObject.Find("Label QuickProgress Price").GetComponent<UILabel>();
        lblStrongShieldPrice = GameObject.Find("Label StrongShield Price").GetComponent<UILabel>();
        lblDoubleGoldItem = GameObject.Find("Label GemToGold50 Price").GetComponent<UILabel>();

        spriteWatchAdAlone = GameObject.Find("Sprite WatchAd Alone").GetComponent<UISprite>();
        // Calls CheckEverySecond by name, first after 0.01 seconds and then once per second.
        // Renaming that method breaks the call without a compile error.
        InvokeRepeating("CheckEverySecond", 0.01f, 1.0f);

        // BUTTON VALIDITY CHECK
        if (PlayerPrefsManager.Instance.GlovesLv >= 20)
        {
            // The caps here are tested with >=, so a stored level at or past its cap disables the
            // button. The Upgrade methods test the same caps with == when a purchase is attempted.
            GameObject.Find("Sprite ArmsGloves").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.BootsLv >= 15)
        {
            GameObject.Find("Sprite ArmsBoots").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.QuestAAuto)
        {
            GameObject.Find("Sprite QuestAAuto").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.QuestBAuto)
        {
            GameObject.Find("Sprite QuestBAuto").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.QuestCAuto)
        {
            GameObject.Find("Sprite QuestCAuto").GetComponent<UIButton>().isEnabled = false;
        }

        if (PlayerPrefsManager.Instance.MaxHpLv >= 35)
        {
            GameObject.Find("Sprite IncMaxHp").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.MaxSdLv >= 35)
        {
            GameObject.Find("Sprite IncMaxSd").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.CriticalRateLv >= 10)
        {
            GameObject.Find("Sprite IncCriticalRate").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.CriticalDmgLv >= 15)
        {
            GameObject.Find("Sprite IncCriticalDmg").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.BloodSuckLv >= 20)
        {
            GameObject.Find("Sprite BloodSuck").GetComponent<UIButton>().isEnabled = false;
        } 
        if (PlayerPrefsManager.Instance.DodgeRateLv >= 10)
        {
            GameObject.Find("Sprite Dodge").GetComponent<UIButton>().isEnabled = false;
        }
        // Timed boosts whose flag is still on keep their button disabled each time this screen
        // loads.
        if (PlayerPrefsManager.Instance.DoubleCoinIsOn)
        {
            GameObject.Find("Sprite DoubleCoin").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.QuickProgressIsOn)
        {
            GameObject.Find("Sprite QuickProgress").GetComponent<UIButton>().isEnabled = false;
        }
        if (PlayerPrefsManager.Instance.StrongShieldIsOn)
        {
            GameObject.Find("Sprite StrongShield").GetComponent<UIButton>().isEnabled = false;
        }
    }

    void Start()
    {
        // Runs after Awake, so the labels are already bound. InitStats spends nothing, because
        // each call uses the default of no purchase.
        InitStats();

        // Hiding here, after Awake has found the toast panel while it was active, keeps the toast
        // off until the first message.
        HideAllPanels();
    }

    void InitStats()
    {
        // Zero amounts leave the balances unchanged and only write them to the labels.
        AddGem();
        AddMoney();

        UpgradeArmsSword();
        UpgradeArmsShield();
        UpgradeArmsHelmet();
        UpgradeArmsVest();
        UpgradeArmsGloves();
        UpgradeArmsBoots();

        UpgradeQuestA();
        UpgradeQuestB();
        UpgradeQuestC();

        UpgradeItemsMaxHp();
        UpgradeItemsMaxSd();
        UpgradeItemsCriticalRate();
        UpgradeItemsCriticalDmg();
        UpgradeItemsBloodSuck();
        UpgradeItemsDodge();

        // Also refreshes the gold-doubling price label.
        etcGet10000Gold();
    }

    public void HideAllPanels()
    {
        TogglePanelToast(false);
    }

    /// <summary>
    /// Shows or hides the toast. When showing, Application.systemLanguage selects the Korean text
    /// only on a Korean system and the English text for every other language. Hiding ignores both
    /// messages.
    /// </summary>
    public void TogglePanelToast(bool flag, string messageKor = "", string messageEng = "")
    {
        NGUITools.SetActive(panelToast, flag);
        if (flag)
        {
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                lblToast.text = messageKor;
            }
            else
            {
                lblToast.text = messageEng;
            }
            // A toast shown again restarts the hide coroutine, so it stays its full second.
            StopCoroutine("HideInSeconds");
            // The coroutine is started by name so that StopCoroutine with the same name can find
            // it. A coroutine started from an IEnumerator value is not stopped by the string form.
            StartCoroutine("HideInSeconds", 1f);
        }
    }
    /// <summary>
    /// Hides the toast after the given delay. If a newer toast stops this coroutine first, this
    /// hide never happens and the new coroutine's delay applies instead.
    /// </summary>
    IEnumerator HideInSeconds(float second = 1f)
    {
        yield return new WaitForSeconds(second); // wait 1 sec
        TogglePanelToast(false);
    }

    // 광고 관련 이벤트 처리
    void OnEnable()
    {
        // Subscribes to the static ad events while enabled. OnDisable removes the same handlers so
        // an inactive or destroyed manager is not called back.
        UnityAdz.OnEarnedReward += EarnedRewardHandler;
        UnityAdz.OnVideoNotAvailable += VideoNotAvailableHandler;
    }
    void OnDisable()
    {
        UnityAdz.OnEarnedReward -= EarnedRewardHandler;
        UnityAdz.OnVideoNotAvailable -= VideoNotAvailableHandler;
    }
    /// <summary>
    /// Credits whatever gem count the ad event passes in, writing Gem directly rather than through
    /// AddGem, and then starts the cooldown display.
    /// </summary>
    private void EarnedRewardHandler(int earn)
    {
        PlayerPrefsManager.Instance.Gem += earn;
        lblGem.text = PlayerPrefsManager.Instance.Gem.ToString("N0");
        if (!watchAdLock)
        {
            // Emptying the fill and setting the lock starts the refill that CheckEverySecond
            // advances.
            spriteWatchAdAlone.fillAmount = 0f;
            watchAdLock = true;
        }
        // A zero reward still updates the balance label but shows no toast.
        if (earn > 0)
        {
            TogglePanelToast(true, "보석 5개가 지급되었습니다", "You've just earned 5 Gems");
        }
    }
    private void VideoNotAvailableHandler()
    {
        // Logs the failure and tells the player; gems and the cooldown display are left as they
        // are.
        Debug.Log("MainButtons - VideoNotAvailableHandler() ");
        TogglePanelToast(true, "광고 요청이 실패했습니다. 잠시후 시도하세요.", "No Ads Available. Plz try later");
    }

    /// <summary>
    /// Requests an ad only when the time stored in AdTime is less than one second ahead of now, or
    /// already past. For example, a stored 10:05:00 checked at 10:03:00 gives 120 seconds, so the
    /// toast appears instead. Checked at 10:06:00, it gives -60 and the ad is requested.
    /// </summary>
    public void watchAdAloneStart()
    {
        DateTime dtS;
        TimeSpan ts;

        string punchIn = PlayerPrefsManager.Instance.AdTime;
        // ParseExact throws FormatException if AdTime does not match this pattern. The null
        // provider means the current culture's formatting rules are used.
        dtS = DateTime.ParseExact(punchIn, "yyyy-M-d H:m:s", null);     
        DateTime dtE = DateTime.Now;
        // The subtraction is stored time minus now, so time still to wait comes out positive.
        ts = dtS - dtE;

        if (ts.TotalSeconds < 1)
        {
            Singleton<UnityAdz>.Instance.ShowUnityAdz();
        }
        else
        {
            StageShopUIManager.Instance.TogglePanelToast(true, "광고는 5분당 1회씩 볼 수 있습니다", "Watching Ad can be done every 5 mins");
        }       
    }
    /// <summary>
    /// Invoked by name once per second from Awake. It does work only while watchAdLock is set.
    /// </summary>
    void CheckEverySecond()
    {
        if (watchAdLock)
        {
            // Adds one step per call until the fill is within one step of full, then releases the
            // lock. At 0.004 per call, a refill from 0 takes about 250 calls.
            if (spriteWatchAdAlone.fillAmount <= 1.0f - watchAdStep)
            {
                spriteWatchAdAlone.fillAmount += watchAdStep;
            }
            else
            {
                // The fill can stop up to one step short of 1, because a step is taken only when
                // it would not pass 1. For example, a fill of 0.998 is above 0.996, so the lock is
                // released at 0.998.
                watchAdLock = false;
            }
        }
    }

    /// <summary>
    /// Adds a signed amount to the saved gold and rewrites the label with group separators. Callers
    /// pass negative values to spend. This method does no balance check, so PurchaseAndUpgradeStat
    /// and the shop methods check first.
    /// </summary>
    public void AddMoney(long i = 0)
    {
        PlayerPrefsManager.Instance.Money += i;
        lblMoney.text = PlayerPrefsManager.Instance.Money.ToString("N0");
    }

    public void AddGem(long i = 0)
    {
        // The long amount is cast to int before it is added to Gem.
        PlayerPrefsManager.Instance.Gem += (int)i;
        lblGem.text = PlayerPrefsManager.Instance.Gem.ToString("N0");
    }

    /// <summary>
    /// Price of buying the next level from currentLv: initialPrice times multiplier to the power
    /// currentLv, truncated to a whole number and then rounded down to a multiple of ten. For 50 at
    /// level 3 with 1.3: 50 × 2.197 = 109.85, cast to 109, then 109 / 10 × 10 = 100. At level 0 the
    /// price is initialPrice rounded down to ten.
    /// </summary>
    long GetPriceByLevel(int initialPrice, int currentLv, float multiplier = 1.3f)
    {
        // The cast binds only to the product, so the division and multiplication by ten are
        // integer operations on the long.
        return (long)(initialPrice * Mathf.Pow(multiplier, currentLv)) / 10 * 10;
    }

    /// <summary>
    /// Stat value for a level: initialStat times multiplier to the power currentLv, with the
    /// fraction dropped by the int cast. A negative level is allowed and shrinks the value, so 15
    /// at level -1 with 1.15 gives 13.
    /// </summary>
    int GetStatByLevel(int initialStat, int currentLv, float multiplier = 1.2f)
    {
        return (int)(initialStat * Mathf.Pow(multiplier, currentLv));
    }
    /// <summary>
    /// With toUpgrade true, buys a sword level with gold, then shows +10 per level, current and
    /// next. The price uses base 50 growing by 1.15 per level, so level 2 costs 50 × 1.3225 = 66.1,
    /// shown as 60.
    /// </summary>
    public void UpgradeArmsSword(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            PlayerPrefsManager.Instance.SwordLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.SwordLv, 50, 1.15f);
        }
        int lv = PlayerPrefsManager.Instance.SwordLv;

        lblArmsSwordStat.text = string.Format("+{0:N0} → +{1:N0}", 10 * lv, 10 * (1 + lv));
        // Sprite art runs up to sword47. Below 47 the previews show the current and next art. From
        // 47 on, both previews show sword47, while the level itself can keep rising with
        // purchases.
        if (lv < 47)
        {
            sprArmsSwordBefore.spriteName = string.Format("sword{0}", lv);
            sprArmsSwordAfter.spriteName = string.Format("sword{0}", lv + 1);
        }
        else
        {
            sprArmsSwordBefore.spriteName = string.Format("sword{0}", 47);
            sprArmsSwordAfter.spriteName = string.Format("sword{0}", 47);
        }

        // The price shown is for the next purchase, recomputed from the level after any purchase
        // above.
        lblArmsSwordPrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.15f));
    }
    /// <summary>
    /// Shield, helmet and vest share the same gold pattern, with base price 50 and growth 1.3. They
    /// differ only in the stat step, 3 for the shield and 5 for the other two, and no level cap is
    /// checked in these methods.
    /// </summary>
    public void UpgradeArmsShield(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            PlayerPrefsManager.Instance.ShieldLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.ShieldLv, 50, 1.3f);
        }
        int lv = PlayerPrefsManager.Instance.ShieldLv;
        lblArmsShieldStat.text = string.Format("+{0:N0} → +{1:N0}", 3 * lv, 3 * (1 + lv));
        lblArmsShieldPrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.3f));
    }
    public void UpgradeArmsHelmet(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            PlayerPrefsManager.Instance.HelmetLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.HelmetLv, 50, 1.3f);
        }
        int lv = PlayerPrefsManager.Instance.HelmetLv;
        lblArmsHelmetStat.text = string.Format("+{0:N0} → +{1:N0}", 5 * lv, 5 * (1 + lv));
        lblArmsHelmetPrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.3f));
    }
    public void UpgradeArmsVest(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            PlayerPrefsManager.Instance.VestLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.VestLv, 50, 1.3f);
        }
        int lv = PlayerPrefsManager.Instance.VestLv;
        lblArmsVestStat.text = string.Format("+{0:N0} → +{1:N0}", 5 * lv, 5 * (1 + lv));
        lblArmsVestPrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.3f));
    }
    /// <summary>
    /// Gloves cap at level 20, at one percent per level, priced in gold from 50 growing by 1.5. At
    /// the cap, a purchase attempt shows a toast, writes the final label, disables the button and
    /// returns before any charge.
    /// </summary>
    public void UpgradeArmsGloves(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.GlovesLv == 20)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                lblArmsGlovesStat.text = "+20%";
                GameObject.Find("Sprite ArmsGloves").GetComponent<UIButton>().isEnabled = false;
                return;
            }
            PlayerPrefsManager.Instance.GlovesLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.GlovesLv, 50, 1.5f);
        }

        int lv = PlayerPrefsManager.Instance.GlovesLv;
        // At the cap the label shows only the final value, while the price label below is still
        // computed from the stored level.
        if (PlayerPrefsManager.Instance.GlovesLv == 20)
        {
            lblArmsGlovesStat.text = "+20%"; 
        }
        else
        {
            lblArmsGlovesStat.text = string.Format("+{0}% → +{1}%", 1 * lv, 1 * (1 + lv));
        }
        lblArmsGlovesPrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.5f));
    }
    /// <summary>
    /// Boots follow the gloves pattern, with a cap of 15 and a steeper 1.7 price growth. Level 14
    /// costs 50 × 1.7^14, roughly 84,000 gold after rounding down to ten.
    /// </summary>
    public void UpgradeArmsBoots(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.BootsLv == 15)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                lblArmsBootsStat.text = "+15%";
                GameObject.Find("Sprite ArmsBoots").GetComponent<UIButton>().isEnabled = false;
                return;
            }            
            PlayerPrefsManager.Instance.BootsLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.BootsLv, 50, 1.7f);
        }
        int lv = PlayerPrefsManager.Instance.BootsLv;
        if (PlayerPrefsManager.Instance.BootsLv == 15)
        {
            lblArmsBootsStat.text = "+15%";
        }
        else
        {
            lblArmsBootsStat.text = string.Format("+{0}% → +{1}%", 1 * lv, 1 * (1 + lv));
        }
        lblArmsBootsPrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.7f));
    }
    /// <summary>
    /// Quest A costs gold from 75, growing by 1.25 per level. Its label shows the stat at lv - 1 as
    /// current and at lv as next. At level 1 that is 15 → 17, since 15 × 1.15 = 17.25 is truncated.
    /// </summary>
    public void UpgradeQuestA(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            PlayerPrefsManager.Instance.QuestALevel = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.QuestALevel, 75, 1.25f);
        }
        int lv = PlayerPrefsManager.Instance.QuestALevel;
        
        lblQuestAStat.text = string.Format("+{0:N0} → +{1:N0}", GetStatByLevel(15, lv-1, 1.15f), GetStatByLevel(15, lv, 1.15f));
        lblQuestAPrice.text = string.Format("{0:N0}", GetPriceByLevel(75, lv, 1.25f));
    }
    /// <summary>
    /// Same scheme as quest A, with price base 155 and stat base 23.
    /// </summary>
    public void UpgradeQuestB(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            PlayerPrefsManager.Instance.QuestBLevel = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.QuestBLevel, 155, 1.25f);
        }
        int lv = PlayerPrefsManager.Instance.QuestBLevel;

        lblQuestBStat.text = string.Format("+{0:N0} → +{1:N0}", GetStatByLevel(23, lv-1, 1.15f), GetStatByLevel(23, lv, 1.15f));
        lblQuestBPrice.text = string.Format("{0:N0}", GetPriceByLevel(155, lv, 1.25f));
    }
    /// <summary>
    /// Same scheme, with price base 315 and stat base 37. Level 2 costs 315 × 1.5625 = 492.2, shown
    /// as 490.
    /// </summary>
    public void UpgradeQuestC(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            PlayerPrefsManager.Instance.QuestCLevel = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.QuestCLevel, 315, 1.25f);
        }
        int lv = PlayerPrefsManager.Instance.QuestCLevel;

        lblQuestCStat.text = string.Format("+{0:N0} → +{1:N0}", GetStatByLevel(37, lv-1, 1.15f), GetStatByLevel(37, lv, 1.15f));
        lblQuestCPrice.text = string.Format("{0:N0}", GetPriceByLevel(315, lv, 1.25f));
    }
    /// <summary>
    /// Quest A's automation is bought through SoomlaManager rather than with gems. This method
    /// neither sets QuestAAuto nor disables the button; Awake disables the button whenever the flag
    /// is already true.
    /// </summary>
    public void UpgradeQuestAAuto()
    {
        if (!PlayerPrefsManager.Instance.QuestAAuto)
        {
            SoomlaManager.Instance.BuyQuestAAuto();
        }
        else
        {
            TogglePanelToast(true, "이미 구매했습니다", "You have bought it already");
        }
    }
    public void UpgradeQuestBAuto()
    {
        // Quests B and C are unlocked for 500 gems each. The flag is saved and the button disabled
        // right away, so the button stops responding after the purchase.
        if (PlayerPrefsManager.Instance.Gem >= 500)
        {
            AddGem(-500);
            PlayerPrefsManager.Instance.QuestBAuto = true;
            GameObject.Find("Sprite QuestBAuto").GetComponent<UIButton>().isEnabled = false;
            TogglePanelToast(true, "자동 퀘스트가 시작됩니다", "Automatic Quest activated.");
        }
        else
        {
            TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
        }
    }
    public void UpgradeQuestCAuto()
    {
        if (PlayerPrefsManager.Instance.Gem >= 500)
        {
            AddGem(-500);
            PlayerPrefsManager.Instance.QuestCAuto = true;
            GameObject.Find("Sprite QuestCAuto").GetComponent<UIButton>().isEnabled = false;
            TogglePanelToast(true, "자동 퀘스트가 시작됩니다", "Automatic Quest activated.");
        }
        else
        {
            TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
        }
    }

    /// <summary>
    /// Max HP levels are bought with gems (the true passed to PurchaseAndUpgradeStat), at +100 per
    /// level up to level 35, which displays as +3,500. The price is 30 × 1.2^lv, so level 10 costs
    /// 30 × 6.19 = 185.7, shown and charged as 180 gems.
    /// </summary>
    public void UpgradeItemsMaxHp(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.MaxHpLv == 35)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                lblIncMaxHpStat.text = "+3,500";
                if (PlayerPrefsManager.Instance.MaxHpLv >= 35)
                {
                    GameObject.Find("Sprite IncMaxHp").GetComponent<UIButton>().isEnabled = false;
                }
                return;
            }
            PlayerPrefsManager.Instance.MaxHpLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.MaxHpLv, 30, 1.2f, true);
        }
        int lv = PlayerPrefsManager.Instance.MaxHpLv;
        if (PlayerPrefsManager.Instance.MaxHpLv == 35)
        {
            lblIncMaxHpStat.text = "+3,500";
        }
        else
        {
            lblIncMaxHpStat.text = string.Format("+{0:N0} → +{1:N0}", 100 * lv, 100 * (1 + lv));
        }
        lblIncMaxHpPrice.text = string.Format("{0:N0}", GetPriceByLevel(30, lv, 1.2f));
    }
    /// <summary>
    /// Same gem-priced scheme and cap as max HP, applied to MaxSdLv.
    /// </summary>
    public void UpgradeItemsMaxSd(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.MaxSdLv == 35)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                lblIncMaxSdStat.text = "+3,500";
                if (PlayerPrefsManager.Instance.MaxSdLv >= 35)
                {
                    GameObject.Find("Sprite IncMaxSd").GetComponent<UIButton>().isEnabled = false;
                }
                return;
            }
            PlayerPrefsManager.Instance.MaxSdLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.MaxSdLv, 30, 1.2f, true);
        }
        int lv = PlayerPrefsManager.Instance.MaxSdLv;
        if (PlayerPrefsManager.Instance.MaxSdLv == 35)
        {
            lblIncMaxSdStat.text = "+3,500";
        }
        else
        {
            lblIncMaxSdStat.text = string.Format("+{0:N0} → +{1:N0}", 100 * lv, 100 * (1 + lv));
        }
        lblIncMaxSdPrice.text = string.Format("{0:N0}", GetPriceByLevel(30, lv, 1.2f));
    }
    /// <summary>
    /// Critical rate gives +5% per level, with a gem price from 50 growing by 1.5, capped at level
    /// 10 (+50%).
    /// </summary>
    public void UpgradeItemsCriticalRate(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.CriticalRateLv == 10)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                if (PlayerPrefsManager.Instance.CriticalRateLv >= 10)
                {
                    GameObject.Find("Sprite IncCriticalRate").GetComponent<UIButton>().isEnabled = false;
                }
                lblIncCriticalRateStat.text = "+50%";
                return;
            }
            PlayerPrefsManager.Instance.CriticalRateLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.CriticalRateLv, 50, 1.5f, true);
        }
        int lv = PlayerPrefsManager.Instance.CriticalRateLv;
        if (PlayerPrefsManager.Instance.CriticalRateLv == 10)
        {
            lblIncCriticalRateStat.text = "+50%";
        }
        else
        {
            lblIncCriticalRateStat.text = string.Format("+{0}% → +{1}%", 5 * lv, 5 * (1 + lv));
        }
        lblIncCriticalRatePrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.5f));
    }
    /// <summary>
    /// Critical damage gives +30% per level, with a gem price from 50 growing by 1.3, capped at
    /// level 15 (+450%).
    /// </summary>
    public void UpgradeItemsCriticalDmg(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.CriticalDmgLv == 15)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                if (PlayerPrefsManager.Instance.CriticalDmgLv >= 15)
                {
                    GameObject.Find("Sprite IncCriticalDmg").GetComponent<UIButton>().isEnabled = false;
                }
                lblIncCriticalDmgStat.text = "+450%";
                return;
            }
            PlayerPrefsManager.Instance.CriticalDmgLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.CriticalDmgLv, 50, 1.3f, true);
        }
        int lv = PlayerPrefsManager.Instance.CriticalDmgLv;
        if (PlayerPrefsManager.Instance.CriticalDmgLv == 15)
        {
            lblIncCriticalDmgStat.text = "+450%";
        }
        else
        {
            lblIncCriticalDmgStat.text = string.Format("+{0}% → +{1}%", 30 * lv, 30 * (1 + lv));
        }
        lblIncCriticalDmgPrice.text = string.Format("{0:N0}", GetPriceByLevel(50, lv, 1.3f));
    }
    /// <summary>
    /// Blood suck gives +3% per level, with a gem price from 75 growing by 1.3, capped at level 20
    /// (+60%).
    /// </summary>
    public void UpgradeItemsBloodSuck(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.BloodSuckLv == 20)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                lblBloodSuckStat.text = "+60%";
                if (PlayerPrefsManager.Instance.BloodSuckLv >= 20)
                {
                    GameObject.Find("Sprite BloodSuck").GetComponent<UIButton>().isEnabled = false;
                }
                return;
            }
            PlayerPrefsManager.Instance.BloodSuckLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.BloodSuckLv, 75, 1.3f, true);
        }
        int lv = PlayerPrefsManager.Instance.BloodSuckLv;
        if (PlayerPrefsManager.Instance.BloodSuckLv == 20)
        {
            lblBloodSuckStat.text = "+60%";
        }
        else
        {
            lblBloodSuckStat.text = string.Format("+{0}% → +{1}%", 3 * lv, 3 * (1 + lv));
        }
        lblBloodSuckPrice.text = string.Format("{0:N0}", GetPriceByLevel(75, lv, 1.3f));
    }
    /// <summary>
    /// Dodge gives +3% per level, with a gem price from 75 growing by 1.5, capped at level 10
    /// (+30%). Level 9 costs 75 × 38.44 = 2,883, charged as 2,880 gems.
    /// </summary>
    public void UpgradeItemsDodge(bool toUpgrade = false)
    {
        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.DodgeRateLv == 10)
            {
                TogglePanelToast(true, "이미 최대 강화를 완료했습니다", "No more enhancement available");
                lblDodgeStat.text = "+30%";
                if (PlayerPrefsManager.Instance.DodgeRateLv >= 10)
                {
                    GameObject.Find("Sprite Dodge").GetComponent<UIButton>().isEnabled = false;
                }
                return;
            }
            PlayerPrefsManager.Instance.DodgeRateLv = PurchaseAndUpgradeStat(PlayerPrefsManager.Instance.DodgeRateLv, 75, 1.5f, true);
        }
        int lv = PlayerPrefsManager.Instance.DodgeRateLv;
        if (PlayerPrefsManager.Instance.DodgeRateLv == 10)
        {
            lblDodgeStat.text = "+30%";
        }
        else
        {
            lblDodgeStat.text = string.Format("+{0}% → +{1}%", 3 * lv, 3 * (1 + lv));
        }
        lblDodgePrice.text = string.Format("{0:N0}", GetPriceByLevel(75, lv, 1.5f));
    }

    /// <summary>
    /// Spends 50 gems to reset quest progress: QuestBool is set to a string of nine '0' characters,
    /// and each listed counter goes back to zero. No ad is shown here; the method only charges gems
    /// and resets progress.
    /// </summary>
    public void EtcWatchAd()
    {
        if (PlayerPrefsManager.Instance.Gem >= 50)
        {
            AddGem(-50);
            PlayerPrefsManager.Instance.QuestBool = "000000000";
            PlayerPrefsManager.Instance.Mob10 = 0;
            PlayerPrefsManager.Instance.Mob100 = 0;
            PlayerPrefsManager.Instance.Potion10 = 0;
            PlayerPrefsManager.Instance.Fire10 = 0;
            PlayerPrefsManager.Instance.ScreenshotShare = 0;
            PlayerPrefsManager.Instance.WatchAd5 = 0;
            PlayerPrefsManager.Instance.BuyItem = 0;
            PlayerPrefsManager.Instance.Trophy = 0;
            PlayerPrefsManager.Instance.Quest = 0;
            TogglePanelToast(true, "퀘스트 초기화 완료", "Quests have been reset");
        }
        else
        {
            TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
        }
    }
    /// <summary>
    /// Doubles the player's gold for gems, priced at 100 × 2^DoubleGoldLv: 100 at level 0, 200 at
    /// level 1, 800 at level 3. With false it only refreshes the price label, which is how
    /// InitStats uses it.
    /// </summary>
    public void etcGet10000Gold(bool toUpgrade = false)
    {
        // lv is read before the increment, so the charge below matches the price that was on the
        // label when the player pressed.
        int lv = PlayerPrefsManager.Instance.DoubleGoldLv;

        if (toUpgrade)
        {
            if (PlayerPrefsManager.Instance.Gem >= GetPriceByLevel(100, lv, 2))
            {
                PlayerPrefsManager.Instance.DoubleGoldLv++;
                AddGem(-1 * GetPriceByLevel(100, lv, 2));
                // Money is doubled in storage, and AddMoney with no amount then rewrites the
                // label.
                PlayerPrefsManager.Instance.Money *= 2;
                AddMoney();
                AudioManager.Instance.Play(AudioManager.AudioTag.CHIMES);
                TogglePanelToast(true, "골드 2배 뻥튀기를 성공했습니다", "Your gold just got doubled");
            }
            else
            {
                TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
            }
        }

        // Reads the level again, so after a purchase the label shows the price of the next
        // doubling.
        lblDoubleGoldItem.text = string.Format("{0:N0}", GetPriceByLevel(100, PlayerPrefsManager.Instance.DoubleGoldLv, 2));
    }
    /// <summary>
    /// Fixed exchange of 10 gems for 500 gold, with no level or price growth.
    /// </summary>
    public void etcGet130000Gold()
    {        
        if (PlayerPrefsManager.Instance.Gem >= 10)
        {
            AddGem(-10);
            AddMoney(500);
            AudioManager.Instance.Play(AudioManager.AudioTag.CHIMES);
            TogglePanelToast(true, "환전이 완료되었습니다", "Gold Exchange Done.");
        }
        else
        {
            TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
        }
    }
    /// <summary>
    /// Double coin, quick progress and strong shield are timed boosts costing 25 gems each. Each
    /// sets its IsOn flag, stores an end time 20 minutes from now as local time text in yyyy-MM-dd
    /// HH:mm:ss form, and disables its button. While the flag is on, a second purchase is refused
    /// before gems are checked.
    /// </summary>
    public void etcGetDoubleCoin()
    {
        if (PlayerPrefsManager.Instance.DoubleCoinIsOn)
        {
            TogglePanelToast(true, "이미 적용중입니다", "It is already active");
            return;
        }
        if (PlayerPrefsManager.Instance.Gem >= 25)
        {
            AddGem(-25);
            AudioManager.Instance.Play(AudioManager.AudioTag.CHIMES);
            PlayerPrefsManager.Instance.DoubleCoinIsOn = true;
            // For example, if bought at 14:05:30, the stored text ends in 14:25:30.
            PlayerPrefsManager.Instance.DoubleCoinTime = DateTime.Now.AddMinutes(20.0).ToString("yyyy-MM-dd HH:mm:ss");
            GameObject.Find("Sprite DoubleCoin").GetComponent<UIButton>().isEnabled = false;
            TogglePanelToast(true, "골드 2배 효과가 적용되었습니다", "Double Coin Mode is now on");
        }
        else
        {
            TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
        }
    }
    /// <summary>
    /// Same flow as etcGetDoubleCoin, on the QuickProgress flag and time.
    /// </summary>
    public void etcGetQuickProgress()
    {
        if (PlayerPrefsManager.Instance.QuickProgressIsOn)
        {
            TogglePanelToast(true, "이미 적용중입니다", "It is already in active");
            return;
        }
        if (PlayerPrefsManager.Instance.Gem >= 25)
        {
            AddGem(-25);
            AudioManager.Instance.Play(AudioManager.AudioTag.CHIMES);
            PlayerPrefsManager.Instance.QuickProgressIsOn = true;
            PlayerPrefsManager.Instance.QuickProgressTime = DateTime.Now.AddMinutes(20.0).ToString("yyyy-MM-dd HH:mm:ss");
            GameObject.Find("Sprite QuickProgress").GetComponent<UIButton>().isEnabled = false;
            TogglePanelToast(true, "스킬 쿨타임 50% 적용되었습니다", "Skill Cooltime -50% activated");
        }
        else
        {
            TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
        }
    }
    /// <summary>
    /// Same flow again, on the StrongShield flag and time.
    /// </summary>
    public void etcGetStrongShield()
    {
        if (PlayerPrefsManager.Instance.StrongShieldIsOn)
        {
            TogglePanelToast(true, "이미 적용중입니다", "It is already active");
            return;
        }
        if (PlayerPrefsManager.Instance.Gem >= 25)
        {
            AddGem(-25);
            AudioManager.Instance.Play(AudioManager.AudioTag.CHIMES);
            PlayerPrefsManager.Instance.StrongShieldIsOn = true;
            PlayerPrefsManager.Instance.StrongShieldTime = DateTime.Now.AddMinutes(20.0).ToString("yyyy-MM-dd HH:mm:ss");
            GameObject.Find("Sprite StrongShield").GetComponent<UIButton>().isEnabled = false;
            TogglePanelToast(true, "쉴드 재생력 5배 효과가 적용되었습니다.", "Shield Recovery x5 is now active");
        }
        else
        {
            TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
        }
    }
    /// <summary>
    /// Shared purchase step for the Upgrade methods. It prices the next level from the current one,
    /// charges gems when byGem is true and gold otherwise, and returns the new level. On a
    /// shortfall it shows the matching toast and returns the level unchanged, so callers can always
    /// assign the result back without a separate success check.
    /// </summary>
    int PurchaseAndUpgradeStat(int currentStatLevel, int initPrice, float multiplier = 1.3f, bool byGem = false)
    {
        // Example: a gold purchase at level 4 with base 50 and 1.3 costs 50 × 2.8561 = 142.8, so
        // 140. With 150 gold the level becomes 5 and 10 gold remain; with 130 gold it stays 4.
        long price = GetPriceByLevel(initPrice, currentStatLevel, multiplier);

        if (byGem)
        {
            if (PlayerPrefsManager.Instance.Gem >= price)
            {
                AddGem(-1 * price);
                // The pre-increment returns the raised level. The int parameter is a copy, so the
                // stored level changes only when the caller assigns the result.
                return ++currentStatLevel;
            }
            else
            {
                TogglePanelToast(true, "보석이 부족합니다", "Not enough Gems");
                return currentStatLevel;
            }
        }
        else
        {
            if (PlayerPrefsManager.Instance.Money >= price)
            {
                AddMoney(-1 * price);
                return ++currentStatLevel;
            }
            else
            {
                TogglePanelToast(true, "골드가 부족합니다", "Not enough Gold");
                return currentStatLevel;
            }
        }
    }
}
