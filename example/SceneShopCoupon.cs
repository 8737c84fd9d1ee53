// The host's builders of Scene Shop, Scene Coupon.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>A shop row: its button (StageShopButtons) holding the labels the shop scripts fill.</summary>
    static void ShopRow(string name, params string[] labels)
    {
        Group("Sprite " + name, () => Labels(labels), typeof(UISprite), typeof(UIButton), typeof(StageShopButtons));
    }

    static void SceneShop()
    {
        Labels("Label Money", "Label Gem", "Label Noti");
        foreach (string tab in new[] { "Weapon", "Quest", "Item", "Etc", "Gem" })
            Button<TabClick>("Tab " + tab, "Label Tab " + tab);
        // Rows with a name, a stat and a price label: weapons and quests for gold, items for gems.
        foreach (string n in new[] { "ArmsSword", "ArmsShield", "ArmsHelmet", "ArmsVest", "ArmsGloves", "ArmsBoots", "QuestA", "QuestB", "QuestC",
            "IncMaxHp", "IncMaxSd", "IncCriticalRate", "IncCriticalDmg", "BloodSuck", "Dodge" })
            ShopRow(n, "Label " + n, "Label " + n + "Stat", "Label " + n + " Price");
        Obj("Sprite ArmsSwordBefore", typeof(UISprite));
        Obj("Sprite ArmsSwordAfter", typeof(UISprite));
        ShopRow("QuestAAuto", "Label QuestAAuto", "Label QuestAAuto Tag", "Label QuestAAuto Price", "Label Unlock SpeedUp");
        ShopRow("QuestBAuto", "Label QuestBAuto");
        ShopRow("QuestCAuto", "Label QuestCAuto");
        ShopRow("WatchAd", "Label WatchAd");
        ShopRow("GemToGold500", "Label GemToGold500");
        foreach (string n in new[] { "GemToGold50", "DoubleCoin", "QuickProgress", "StrongShield" })
            ShopRow(n, "Label " + n, "Label " + n + " Price");
        ShopRow("90", "Label Gem Pack90", "Label Gem Pack90 Price", "Label Gem Pack90 NoAds");
        foreach (string n in new[] { "550", "1950", "6500", "11500", "26500" })
            ShopRow(n, "Label Gem Pack" + n, "Label Gem Pack" + n + " Price");
        Group("Sprite WatchAd Icon", () => { Obj("Sprite WatchAd Alone", typeof(UISprite)); Labels("Label WatchAd Alone"); },
            typeof(UISprite), typeof(UIButton), typeof(StageShopButtons));
        Button<StageShopButtons>("Sprite Coupon Icon", "Label Coupon");
        Buttons<StageShopButtons>("Sprite Back");
        Group("Item Panel", () =>
        {
            Obj("Sprite ItemIcon", typeof(UISprite));
            Labels("Label ItemName", "Label ItemPrice", "Label ItemPriceDiamond", "Label ItemOwnState", "Label ItemFeature", "Label ShopCancel", "Label ShopBuyOrUpgrade");
        }, typeof(ShopMultiLang));
        Group("Panel Toast", () => Labels("Label Toast"));
        Obj("Scene Shop Manager", typeof(StageShopManager), typeof(StageShopLangManager), typeof(StageShopUIManager));
        // The store and the rewarded video (Singleton<T>.Instance finds them): awake and started before the first tap.
        Obj("SoomlaManager", typeof(SoomlaManager));
        Obj("UnityAdz", typeof(UnityAdz));
    }

    static void SceneCoupon()
    {
        Labels("Label Title", "Label CodeEntered");
        foreach (char c in "1234567890QWERTYUIOPASDFGHJKLZXCVBNM") Buttons<StageCouponButtons>("Sprite " + c);
        Buttons<StageCouponButtons>("Sprite Backspace", "Sprite Enter", "Sprite Back");
        Group("Panel Toast", () => Labels("Label Toast"));
        Obj("Scene Coupon UI Manager", typeof(StageCouponUIManager));
    }
}
