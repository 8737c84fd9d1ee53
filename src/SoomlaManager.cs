/*
 * Connects the in-game shop to Soomla. On Start it subscribes to store events and initializes the
 * store with MilaviaStoreAssets if needed, and the initialized event then starts the billing
 * service in the background. Each Buy method records currentProduct and asks StoreInventory to buy
 * the matching item. The result arrives later through OnMarketPurchase or
 * OnMarketPurchaseCancelled. A completed purchase plays a sound, counts purchases, reveals the
 * buy-item achievement on the first one and grants the reward for that item id.
 */
using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;

public class SoomlaManager : Singleton<SoomlaManager>
{
    bool isLock = false;

    /// <summary>
    /// These names mirror the goods in MilaviaStoreAssets. Rewards are chosen by pvi.ItemId, not by
    /// currentProduct.
    /// </summary>
    enum PRODUCT_ID { GEM_PACK_90, GEM_PACK_550, GEM_PACK_1950, GEM_PACK_6500, GEM_PACK_11500, GEM_PACK_26500, QUEST_A_AUTO }

    /// <summary>
    /// Set by each Buy method just before its purchase request.
    /// </summary>
    PRODUCT_ID currentProduct;

    void Start()
    {
        // The handlers are subscribed before Initialize so they are in place when the store raises
        // its events.
        StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;

        if (!SoomlaStore.Initialized)
            SoomlaStore.Initialize(new MilaviaStoreAssets());
    }

    /// <summary>
    /// Every Buy method follows this pattern. A UnityException from BuyItem is logged and
    /// swallowed, so the caller gets no failure signal and no reward is given.
    /// </summary>
    public void BuyGem90()
    {
        try
        {
            Debug.Log("BuyGem90");
            currentProduct = PRODUCT_ID.GEM_PACK_90;
            // The item id is passed, not the product id, and here the two are the same string.
            StoreInventory.BuyItem(MilaviaStoreAssets.GEM_PACK_90.ItemId);
        }
        catch (UnityException e)
        {
            Debug.Log("Exception: " + e.Message.ToString());
        }
    }

    public void BuyGem550()
    {
        try
        {
            Debug.Log("BuyGem550");
            currentProduct = PRODUCT_ID.GEM_PACK_550;
            StoreInventory.BuyItem(MilaviaStoreAssets.GEM_PACK_550.ItemId);
        }
        catch (UnityException e)
        {
            Debug.Log("Exception: " + e.Message.ToString());
        }
    }

    public void BuyGem1950()
    {
        try
        {
            Debug.Log("BuyGem1950");
            currentProduct = PRODUCT_ID.GEM_PACK_1950;
            StoreInventory.BuyItem(MilaviaStoreAssets.GEM_PACK_1950.ItemId);
        }
        catch (UnityException e)
        {
            Debug.Log("Exception: " + e.Message.ToString());
        }
    }

    public void BuyGem6500()
    {
        try
        {
            Debug.Log("BuyGem6500");
            currentProduct = PRODUCT_ID.GEM_PACK_6500;
            StoreInventory.BuyItem(MilaviaStoreAssets.GEM_PACK_6500.ItemId);
        }
        catch (UnityException e)
        {
            Debug.Log("Exception: " + e.Message.ToString());
        }
    }

    public void BuyGem11500()
    {
        try
        {
            Debug.Log("BuyGem11500");
            currentProduct = PRODUCT_ID.GEM_PACK_11500;
            StoreInventory.BuyItem(MilaviaStoreAssets.GEM_PACK_11500.ItemId);
        }
        catch (UnityException e)
        {
            Debug.Log("Exception: " + e.Message.ToString());
        }
    }

    public void BuyGem26500()
    {
        try
        {
            Debug.Log("BuyGem26500");
            currentProduct = PRODUCT_ID.GEM_PACK_26500;
            StoreInventory.BuyItem(MilaviaStoreAssets.GEM_PACK_26500.ItemId);
        }
        catch (UnityException e)
        {
            Debug.Log("Exception: " + e.Message.ToString());
        }
    }

    public void BuyQuestAAuto()
    {
        try
        {
            Debug.Log("BuyQuestAAuto");
            currentProduct = PRODUCT_ID.QUEST_A_AUTO;
            StoreInventory.BuyItem(MilaviaStoreAssets.QUEST_A_AUTO.ItemId);
        }
        catch (UnityException e)
        {
            Debug.Log("Exception: " + e.Message.ToString());
        }
    }

    public void OnSoomlaStoreInitialized()
    {
        // The background billing service starts only once the store reports it is initialized.
        SoomlaStore.StartIabServiceInBg();
    }

    /// <summary>
    /// pvi identifies the good that was bought; purchaseToken and payload are not used here.
    /// </summary>
    public void OnMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, Dictionary<string, string> payload)
    {
        Debug.Log("Purchase Done");
        isLock = false;

        AudioManager.Instance.PlayEffect(AudioManager.AudioTag.LEVELUP, false);

        // BuyItem counts completed purchases. The achievement is revealed only when the count is
        // exactly 1, and RevealAchievement itself ignores repeats.
        PlayerPrefsManager.Instance.BuyItem++;

        if (PlayerPrefsManager.Instance.BuyItem == 1)
            GPGS.RevealAchievement(GPGS.QUESTNAME.BUYITEM);

        // Each gem case credits a fixed amount that differs from the pack's name, for example 200
        // for the 90-gem pack and 19000 for the 26,500 pack. It then shows a toast with Korean and
        // English text.
        switch (pvi.ItemId)
        {
            case MilaviaStoreAssets.GEM_PACK_90_ITEM_ID:
                // This case and QUEST_A_AUTO set NoAds to 777, the value at which
                // AdMobManager.ShowInterstitalAd returns early.
                PlayerPrefsManager.Instance.NoAds = 777;
                StageShopUIManager.Instance.AddGem(200);
                StageShopUIManager.Instance.TogglePanelToast(true, "보석 충전이 완료되었습니다", "Purchase has been made successfully");
                break;
            case MilaviaStoreAssets.GEM_PACK_550_ITEM_ID:
                StageShopUIManager.Instance.AddGem(620);
                StageShopUIManager.Instance.TogglePanelToast(true, "보석 충전이 완료되었습니다", "Purchase has been made successfully");
                break;
            case MilaviaStoreAssets.GEM_PACK_1950_ITEM_ID:
                StageShopUIManager.Instance.AddGem(2000);
                StageShopUIManager.Instance.TogglePanelToast(true, "보석 충전이 완료되었습니다", "Purchase has been made successfully");
                break;
            case MilaviaStoreAssets.GEM_PACK_6500_ITEM_ID:
                StageShopUIManager.Instance.AddGem(4000);
                StageShopUIManager.Instance.TogglePanelToast(true, "보석 충전이 완료되었습니다", "Purchase has been made successfully");
                break;
            case MilaviaStoreAssets.GEM_PACK_11500_ITEM_ID:
                StageShopUIManager.Instance.AddGem(7900);
                StageShopUIManager.Instance.TogglePanelToast(true, "보석 충전이 완료되었습니다", "Purchase has been made successfully");
                break;
            case MilaviaStoreAssets.GEM_PACK_26500_ITEM_ID:
                StageShopUIManager.Instance.AddGem(19000);
                StageShopUIManager.Instance.TogglePanelToast(true, "보석 충전이 완료되었습니다", "Purchase has been made successfully");
                break;
            case MilaviaStoreAssets.QUEST_A_AUTO_ITEM_ID:
                PlayerPrefsManager.Instance.NoAds = 777;
                PlayerPrefsManager.Instance.QuestAAuto = true;
                PlayerPrefsManager.Instance.SpeedUp = true;
                StageShopUIManager.Instance.TogglePanelToast(true, "아이템 구매가 완료되었습니다", "Purchase has been made successfully");
                // Finds the shop button by object name and disables it, so the item can't be
                // bought again from that button.
                GameObject.Find("Sprite QuestAAuto").GetComponent<UIButton>().isEnabled = false;
                break;
        }
    }

    /// <summary>
    /// Only logs and clears isLock. Nothing needs reverting because rewards are granted only in
    /// OnMarketPurchase.
    /// </summary>
    public void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
        Debug.Log("Purchase Failed");
        isLock = false;
    }

    /// <summary>
    /// Undoes Start: it stops the background billing service and removes the three handlers from
    /// the static StoreEvents, so they no longer call into this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        SoomlaStore.StopIabServiceInBg();
        StoreEvents.OnSoomlaStoreInitialized -= OnSoomlaStoreInitialized;
        StoreEvents.OnMarketPurchase -= OnMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
    }
}
