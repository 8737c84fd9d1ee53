// The shop, its in-app purchases and the coupon screen, played through the host.
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Holds the current test's Play, which Start assigns. Quit, Click and Typed all use it, so
    /// Start or Shop must run first.
    /// </summary>
    Play p;

    /// <summary>A fresh start whose save file holds these "Key=Value" ints ('text' for a string).</summary>
    Play Start(params string[] saved)
    {
        // Turns each Key=Value entry into a typed save line. For example, Money=1000 becomes int
        // Money 1000. A quoted value becomes a string: QuestBool='120000000' becomes string
        // QuestBool 120000000.
        return p = Play.WithSave("en_US.UTF-8", saved.Select(s => s.Split('='))
            .Select(kv => (kv[1].StartsWith("'") ? "string " : "int ") + kv[0] + " " + kv[1].Trim('\'')).ToArray());
    }

    /// <summary>The same, opened at the shop from the main menu.</summary>
    void Shop(params string[] saved) { Start(saved).Do("click Sprite Shop", "wait 1"); }

    /// <summary>
    /// Quits first, so the value read is the one written by the save on quit.
    /// </summary>
    string Quit(string key) { p.Do("quit"); return p.Saved(key); }

    /// <summary>Money, Gem and NoAds are saved encrypted after the first save.</summary>
    static int Plain(string saved) { return (int.Parse(saved) ^ 94) - 19; }

    /// <summary>
    /// Prefixes each name with click and appends show, so the result is the screen after all the
    /// clicks.
    /// </summary>
    string Click(params string[] names) { return p.Do(names.Select(n => "click " + n).Append("show").ToArray()); }

    /// <summary>
    /// Each line only has to occur somewhere in the screen text, as a substring.
    /// </summary>
    static void Has(string screen, params string[] lines) { foreach (string l in lines) Assert.Contains(l, screen); }

    [Theory]
    [InlineData("en_US.UTF-8", "label Label Money = 100", "label Label Title = ")]
    [InlineData("ko_KR.UTF-8", "label Label Tab Weapon = 무기", "label Label Title = 쿠폰 코드를 입력하세요")]
    [InlineData("ja_JP.UTF-8", "label Label Gem Pack90 NoAds = +\\n広告\\n削除", "label Label Title = クーポンコードを入力")]
    public void ShopAndCouponAreReachedFromTheMainMenu(string lang, string shopLabel, string couponLabel)
    {
        p = new Play(lang);
        string shop = p.Do("click Sprite Shop", "wait 10", "show");
        Has(shop, "scene Scene Shop", shopLabel, "label Label Gem = 0", "label Label ArmsSword Price = 50", "music BGM_SHOP");
        Assert.DoesNotContain("panel Panel Toast", shop);
        string coupon = p.Do("click Sprite Coupon Icon", "wait 10", "show");
        Has(coupon, "scene Scene Coupon", couponLabel);
        Assert.DoesNotContain("exception:", shop + coupon);
    }

    [Fact]
    public void UpgradesSpendGoldOrGems()
    {
        Shop("Money=1000", "Gem=100");
        // Gold falls from 1000 to 860, the sword's 50 plus quest A's 90. Gems fall from 100 to 70,
        // which is IncMaxHp's 30.
        Has(Click("Sprite ArmsSword", "Sprite QuestA", "Sprite IncMaxHp"), "label Label Money = 860", "label Label Gem = 70",
            "ArmsSwordStat = +10 → +20", "QuestAStat = +17 → +19", "QuestA Price = 110", "IncMaxHpStat = +100 → +200");
        // SwordLv and MaxHpLv go from 0 to 1. QuestALevel goes from 1 to 2.
        Assert.Equal("1", Quit("SwordLv"));
        Assert.Equal("2", p.Saved("QuestALevel"));
        Assert.Equal("1", p.Saved("MaxHpLv"));
    }

    [Fact]
    public void ShortOfGoldOrGemsChangesNothing()
    {
        Shop();
        // Quest C costs more than the starting 100 gold, so a toast appears and its stat is
        // unchanged.
        string screen = Click("Sprite QuestC");
        Has(screen, "label Label Toast = Not enough Gold", "label Label Money = 100", "QuestCStat = +37 → +42");
        // Each gem button is refused at 0 gems and leaves the count at 0.
        foreach (string b in new[] { "Sprite IncMaxHp", "Sprite QuestBAuto", "Sprite DoubleCoin", "Sprite GemToGold50", "Sprite GemToGold500", "Sprite WatchAd" })
            Has(Click(b), "label Label Toast = Not enough Gems", "label Label Gem = 0");
        // Refused purchases leave every button enabled.
        Assert.DoesNotContain("disabled", p.Show());
        Assert.Equal("0", Quit("MaxHpLv"));
        Assert.Equal("0", p.Saved("QuestBAuto"));
    }

    [Fact]
    public void ButtonsAtTheirCapsAreDisabledOnOpening()
    {
        // Every listed level or flag is at its cap; QuestAAuto and DoubleCoin are left out and
        // stay enabled.
        Shop("GlovesLv=20", "BootsLv=15", "MaxHpLv=35", "MaxSdLv=35", "CriticalRateLv=10", "CriticalDmgLv=15", "BloodSuckLv=20", "DodgeRateLv=10",
            "QuestBAuto=1", "QuestCAuto=1", "QuickProgressIsOn=1", "StrongShieldIsOn=1");
        string screen = p.Show();
        foreach (string b in new[] { "ArmsGloves", "ArmsBoots", "IncMaxHp", "IncMaxSd", "IncCriticalRate", "IncCriticalDmg", "BloodSuck", "Dodge",
            "QuestBAuto", "QuestCAuto", "QuickProgress", "StrongShield" })
            Assert.Contains("disabled Sprite " + b + "\n", screen);
        // A capped stat shows only its final value, with no arrow to a next level.
        Has(screen, "ArmsGlovesStat = +20%\n", "ArmsBootsStat = +15%\n", "IncMaxHpStat = +3,500\n", "IncMaxSdStat = +3,500\n",
            "IncCriticalRateStat = +50%\n", "IncCriticalDmgStat = +450%\n", "BloodSuckStat = +60%\n", "DodgeStat = +30%\n");
        Assert.DoesNotContain("disabled Sprite QuestAAuto", screen);
        Assert.DoesNotContain("disabled Sprite DoubleCoin", screen);
    }

    [Fact]
    public void ReachingACapToastsAndDisablesTheButton()
    {
        Shop("Money=200000", "Gem=20000", "GlovesLv=19", "MaxHpLv=34");
        // From 200,000 gold and 20,000 gems, the last gloves level costs 110,840 and leaves
        // 89,160. The last MaxHp level costs 14,760 and leaves 5,240.
        Has(p.Show(), "ArmsGloves Price = 110,840", "IncMaxHp Price = 14,760");
        Has(Click("Sprite ArmsGloves", "Sprite IncMaxHp"), "ArmsGlovesStat = +20%\n", "IncMaxHpStat = +3,500\n", "Label Money = 89,160", "Label Gem = 5,240");
        // Clicking again at the cap gives a toast and charges nothing.
        string capped = Click("Sprite ArmsGloves", "Sprite IncMaxHp");
        Has(capped, "label Label Toast = No more enhancement available", "disabled Sprite ArmsGloves", "disabled Sprite IncMaxHp", "Label Money = 89,160", "Label Gem = 5,240");
        Assert.Equal("20", Quit("GlovesLv"));
        Assert.Equal("35", p.Saved("MaxHpLv"));
    }

    [Fact]
    public void PricesFallToTensAndGrowByLevel()
    {
        Shop("Money=1000", "SwordLv=3", "BootsLv=2", "QuestCLevel=3", "CriticalRateLv=1", "DodgeRateLv=2", "DoubleGoldLv=3");
        // GemToGold50 doubles in price with each level: 200 at level 1, 400 at level 2 and 800 at
        // level 3.
        Has(p.Show(), "ArmsSword Price = 70\n", "ArmsBoots Price = 140\n", "QuestC Price = 610\n", "IncCriticalRate Price = 70\n",
            "Dodge Price = 160\n", "GemToGold50 Price = 800\n", "ArmsShield Price = 50\n", "QuestA Price = 90\n");
        // SwordLv goes from 3 to 4 for 70 gold. The price rises to 80, and the stat moves from +40
        // to +50, 10 per level.
        Has(Click("Sprite ArmsSword"), "label Label Money = 930", "ArmsSword Price = 80\n", "ArmsSwordStat = +40 → +50");
    }

    [Fact]
    public void AutoQuestsAndTimedBoostsTakeGemsOnce()
    {
        Shop("Gem=1100");
        // Starting from 1100 gems, the two automatic quests cost 500 each, which leaves 100.
        Has(Click("Sprite QuestBAuto", "Sprite QuestCAuto"), "label Label Toast = Automatic Quest activated.", "label Label Gem = 100",
            "disabled Sprite QuestBAuto", "disabled Sprite QuestCAuto");
        // Double coin costs 25, leaving 75.
        Has(Click("Sprite DoubleCoin"), "label Label Toast = Double Coin Mode is now on", "label Label Gem = 75", "disabled Sprite DoubleCoin");
        // The second DoubleCoin click reaches a disabled button and spends nothing. QuickProgress
        // and StrongShield then take 50 together, leaving 25.
        Has(Click("Sprite DoubleCoin", "Sprite QuickProgress", "Sprite StrongShield"), "disabled: Sprite DoubleCoin",
            "label Label Toast = Shield Recovery x5 is now active", "label Label Gem = 25", "disabled Sprite QuickProgress", "disabled Sprite StrongShield");
        Assert.Equal("1", Quit("DoubleCoinIsOn"));
        // QuickProgressTime is saved as an end moment about 20 minutes after the purchase.
        double minutes = (DateTime.Parse(p.Saved("QuickProgressTime")) - DateTime.Now).TotalMinutes;
        Assert.InRange(minutes, 19, 20);
        Assert.Equal(25, Plain(p.Saved("Gem")));
        Assert.Equal("1", p.Saved("QuestCAuto"));
    }

    [Fact]
    public void GoldDoublingAndGemExchange()
    {
        Shop("Money=1000", "Gem=300");
        // Doubling takes gold from 1000 to 2000 for 200 gems and raises the next price to 400.
        Has(Click("Sprite GemToGold50"), "label Label Toast = Your gold just got doubled", "label Label Money = 2,000", "label Label Gem = 100", "GemToGold50 Price = 400\n");
        // The exchange adds 500 gold for 10 gems.
        Has(Click("Sprite GemToGold500"), "label Label Toast = Gold Exchange Done.", "label Label Money = 2,500", "label Label Gem = 90");
        // The 90 gems left cannot pay the doubling price of 400.
        Has(Click("Sprite GemToGold50"), "label Label Toast = Not enough Gems", "label Label Money = 2,500");
        Assert.Equal("2", Quit("DoubleGoldLv"));
    }

    [Fact]
    public void QuestResetClearsEveryCounterForFiftyGems()
    {
        Shop("Gem=60", "QuestBool='120000000'", "Quest=3", "Mob10=7", "Mob100=20", "Potion10=4", "Fire10=2", "ScreenshotShare=1", "WatchAd5=3", "BuyItem=1", "Trophy=1");
        // In this shop the WatchAd sprite resets the quests for 50 gems: 60 becomes 10.
        Has(Click("Sprite WatchAd"), "label Label Toast = Quests have been reset", "label Label Gem = 10");
        p.Do("quit");
        // Every quest counter, including the nine-digit QuestBool string, is saved back as zero.
        Assert.Equal("000000000", p.Saved("QuestBool"));
        foreach (string k in new[] { "Quest", "Mob10", "Mob100", "Potion10", "Fire10", "ScreenshotShare", "WatchAd5", "BuyItem", "Trophy" })
            Assert.Equal("0", p.Saved(k));
    }

    [Fact]
    public void RewardedVideoGivesFiveGemsEveryFiveMinutesAndRefills()
    {
        Shop();
        // The refill sprite of the video button: a reward empties it, and it fills again over the
        // five-minute wait.
        UISprite fill = GameObject.Find("Sprite WatchAd Alone").GetComponent<UISprite>();
        Has(Click("Sprite WatchAd Icon"), "ad: video shown", "label Label Toast = You've just earned 5 Gems", "label Label Gem = 5");
        Assert.InRange(fill.fillAmount, 0f, 0.01f);
        Has(Click("Sprite WatchAd Icon"), "label Label Toast = Watching Ad can be done every 5 mins", "label Label Gem = 5");
        p.Do("wait 10");
        // Ten seconds of a 300 s wait is about 0.033.
        Assert.InRange(fill.fillAmount, 0.03f, 0.05f);
        p.Do("wait 250");
        Assert.True(fill.fillAmount > 0.99f);
        // The device clock five minutes on: the next video is allowed, and its reward empties the refilled button again.
        PlayerPrefsManager.Instance.AdTime = DateTime.Now.AddSeconds(-1).ToString("yyyy-M-d H:m:s");
        Has(Click("Sprite WatchAd Icon"), "label Label Gem = 10");
        Assert.InRange(fill.fillAmount, 0f, 0.01f);
        // Two rewarded videos are counted under WatchAd5.
        Assert.Equal("2", Quit("WatchAd5"));
    }

    [Fact]
    public void BackButtonAndBackKeyReturnToTheMainMenu()
    {
        Shop();
        Has(p.Do("click Sprite Back", "wait 1", "show"), "scene Scene Main", "music BGM_MAIN");
        // The back key returns to the main menu just as the Back button does.
        string back = p.Do("click Sprite Shop", "wait 1", "key Escape", "wait 1", "show");
        Has(back, "scene Scene Main");
        Assert.DoesNotContain("exception:", back);
    }

    [Fact]
    public void FromPlayTheBackKeyReturnsToPlayAndBackToTheMap()
    {
        // The loop visits the shop twice from a game over.
        Start("IsFirstRun=1").Do("click Sprite Play", "wait 1", "click Sprite Dungeon 1", "wait 1", "click Sprite GameModeNewStart");
        for (int visit = 0; visit < 2; visit++)
        {
            p.Do("wait 3");
            // Contacts continue until the game-over panel shows, bounded at 200 so that a run that
            // never ends fails at the next assert.
            for (int i = 0; i < 200 && !p.Show().Contains("panel Panel GameOver"); i++) p.Do("collide Player Mob(Clone)", "wait 0.5");
            Has(p.Do("click Sprite Shop", "wait 1", "show"), "scene Scene Shop");
            // The first visit's back key returns to Play; on the second visit the Back button
            // leads to the map.
            Has(p.Do(visit == 0 ? "key Escape" : "click Sprite Back", "wait 1", "show"), visit == 0 ? "scene Scene Play" : "scene Scene Map");
        }
    }

    [Fact]
    public void PurchasesAnswerUnpaidAndGrantNothing()
    {
        Shop();
        // With no successful purchase prepared, all seven buys fail.
        string screen = Click("Sprite 90", "Sprite 550", "Sprite 1950", "Sprite 6500", "Sprite 11500", "Sprite 26500", "Sprite QuestAAuto");
        // Split on the message gives one more piece than there are occurrences, hence the minus
        // one.
        Assert.Equal(7, screen.Split("log: Purchase Failed").Length - 1);
        Has(screen, "label Label Gem = 0");
        Assert.DoesNotContain("disabled Sprite QuestAAuto", screen);
        Assert.Equal(0, Plain(Quit("NoAds")));
        Assert.Equal("0", p.Saved("QuestAAuto"));
        Assert.Equal("0", p.Saved("BuyItem"));
    }

    [Fact]
    public void PaidPurchasesGrantGemsNoAdsAndQuestAutomation()
    {
        Shop();
        // Each SucceedNextPurchase call covers one purchase; the later 550 pack fails because none
        // was prepared for it.
        StoreInventory.SucceedNextPurchase();
        string screen = Click("Sprite 90");
        Has(screen, "log: Purchase Done", "label Label Gem = 200", "label Label Toast = Purchase has been made successfully", "achievement ");
        StoreInventory.SucceedNextPurchase();
        // The 26500 pack adds 19,000 to the 200 already held.
        Has(Click("Sprite 26500"), "label Label Gem = 19,200");
        StoreInventory.SucceedNextPurchase();
        string auto = Click("Sprite QuestAAuto");
        Has(auto, "disabled Sprite QuestAAuto", "label Label Gem = 19,200");
        // The quest automation purchase triggers no achievement line, unlike the gem pack.
        Assert.DoesNotContain("achievement ", auto);
        Has(Click("Sprite 550"), "log: Purchase Failed", "label Label Gem = 19,200");
        // After the gem pack and the automation purchase, the decoded NoAds value is 777, SpeedUp
        // is 1 and BuyItem counts three.
        Assert.Equal(777, Plain(Quit("NoAds")));
        Assert.Equal("1", p.Saved("QuestAAuto"));
        Assert.Equal("1", p.Saved("SpeedUp"));
        Assert.Equal("3", p.Saved("BuyItem"));
    }

    /// <summary>
    /// Clicks one keyboard sprite per character of the code, then shows the screen.
    /// </summary>
    string Typed(string code) { return p.Do(code.Select(c => "click Sprite " + c).Append("show").ToArray()); }

    [Fact]
    public void CouponsRedeemOnceEach()
    {
        Shop();
        p.Do("click Sprite Coupon Icon", "wait 1");
        Has(Typed("MILAVIAX"), "label Label CodeEntered = MILAVIAX");
        // Backspace removes the last character, leaving the valid code MILAVIA.
        Has(p.Do("click Sprite Backspace", "show"), "label Label CodeEntered = MILAVIA\n");
        string first = p.Do("click Sprite Enter", "show");
        // A valid code pays 30 gems and clears the entry field.
        Has(first, "label Label Toast = You got 30 Gems", "label Label CodeEntered = \n");
        Assert.DoesNotContain("panel Panel Toast", p.Do("wait 1", "show"));
        Typed("MILAVIA");
        // A second entry of the same code is refused.
        Has(p.Do("click Sprite Enter", "show"), "label Label Toast = You have already used this code");
        Typed("MILAVIA1");
        // An unknown code is refused, and the field is cleared.
        Has(p.Do("click Sprite Enter", "show"), "label Label Toast = Invalid Coupon Code", "label Label CodeEntered = \n");
        Typed("GMV2015JTP");
        Has(p.Do("click Sprite Enter", "show"), "label Label Toast = GMV 2015 Special Item Applied!");
        // The 30 gems from the coupon are shown after going back to the shop.
        Has(p.Do("click Sprite Back", "wait 1", "show"), "scene Scene Shop", "label Label Gem = 30");
        Assert.Equal("1", Quit("TreasureGMV"));
        Assert.Equal("__EDZAMFOVBCQPG_", p.Saved("CouponCode"));
    }
}
