// Stand-in for the Soomla store plug-in (Soomla.Store): the catalogue types, SoomlaStore, StoreEvents
// and StoreInventory. No market exists here: a purchase answers unpaid unless a test has called
// StoreInventory.SucceedNextPurchase() for it.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        /// <summary>
        /// Never read here, whereas Soomla uses a changed version to reload the catalogue from
        /// these assets.
        /// </summary>
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public abstract class VirtualItem
    {
        public string Name, Description, ItemId;
        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name; Description = description; ItemId = itemId;
        }
    }

    public abstract class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId;
        public double Price;
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId) { PurchaseType = purchaseType; }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
    }

    public class VirtualCategory
    {
        public string Name;
        public List<string> GoodItemIds;
        public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
    }

    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string lookupBy, string lookupVal)
            : base("Virtual item was not found when searching with " + lookupBy + "=" + lookupVal) { }
    }

    public static class StoreEvents
    {
        public static event Action OnSoomlaStoreInitialized;
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;

        internal static void Reset() { OnSoomlaStoreInitialized = null; OnMarketPurchase = null; OnMarketPurchaseCancelled = null; }
        internal static void SoomlaStoreInitialized() { OnSoomlaStoreInitialized?.Invoke(); }
        internal static void MarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
        {
            OnMarketPurchase?.Invoke(pvi, payload, extra);
        }
        internal static void MarketPurchaseCancelled(PurchasableVirtualItem pvi) { OnMarketPurchaseCancelled?.Invoke(pvi); }
    }

    public static class SoomlaStore
    {
        internal static IStoreAssets Assets;
        public static bool Initialized { get; private set; }

        // As Soomla: a second call is refused; otherwise the catalogue is kept and the store reports ready.
        public static bool Initialize(IStoreAssets storeAssets)
        {
            if (Initialized) return false;
            Assets = storeAssets;
            Initialized = true;
            StoreEvents.SoomlaStoreInitialized();
            return true;
        }

        internal static void Reset() { Assets = null; Initialized = false; }
        /// <summary>
        /// Empty here because there is no billing service, whereas Soomla starts Google Play's
        /// in-app billing service in the background.
        /// </summary>
        public static void StartIabServiceInBg() { }
        public static void StopIabServiceInBg() { }
    }

    public static class StoreInventory
    {
        static bool succeedNext;

        /// <summary>For tests only: the next BuyItem is paid (OnMarketPurchase) instead of cancelled.</summary>
        public static void SucceedNextPurchase() { succeedNext = true; }

        internal static void Reset() { succeedNext = false; }

        public static void BuyItem(string itemId) { BuyItem(itemId, ""); }

        public static void BuyItem(string itemId, string payload)
        {
            PurchasableVirtualItem pvi = Find(itemId);
            bool paid = succeedNext;
            succeedNext = false;
            // Either event fires at once, inside BuyItem, and a paid one carries a made-up order
            // id; with a real market the event comes later, after the store's purchase flow, with
            // the market's own data.
            if (paid)
                StoreEvents.MarketPurchase(pvi, payload, new Dictionary<string, string> { { "orderId", "TEST." + itemId } });
            else
                StoreEvents.MarketPurchaseCancelled(pvi);
        }

        static PurchasableVirtualItem Find(string itemId)
        {
            if (SoomlaStore.Assets != null)
            {
                foreach (VirtualGood good in SoomlaStore.Assets.GetGoods() ?? new VirtualGood[0])
                    if (good.ItemId == itemId) return good;
                foreach (VirtualCurrencyPack pack in SoomlaStore.Assets.GetCurrencyPacks() ?? new VirtualCurrencyPack[0])
                    if (pack.ItemId == itemId) return pack;
            }
            throw new VirtualItemNotFoundException("ItemId", itemId);
        }
    }
}
