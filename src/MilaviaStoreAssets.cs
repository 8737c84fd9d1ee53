/*
 * Describes the store catalog that SoomlaManager passes to SoomlaStore.Initialize. It has no
 * currencies, packs or categories, only seven single-use goods: six gem packs and one quest
 * automation item. Each good is bought through the market with a product id equal to its item id.
 * SoomlaManager.OnMarketPurchase matches on these item id constants to grant rewards. GetGoods
 * returns the static goods explicitly, so a new good must be added there as well as declared
 * below.
 */
using UnityEngine;
using Soomla.Store;

public class MilaviaStoreAssets : IStoreAssets
{
	/// <summary>
	/// Catalog version number given to Soomla along with the goods below.
	/// </summary>
	public int GetVersion() {
		return 13;
	}

	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{};
	}

	public VirtualGood[] GetGoods() {
        return new VirtualGood[] {GEM_PACK_90, GEM_PACK_550, GEM_PACK_1950, GEM_PACK_6500, GEM_PACK_11500, GEM_PACK_26500, QUEST_A_AUTO};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{};
	}

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}
  // GEM
  public const string GEM_PACK_90_PRODUCT_ID = "90_gem";
  /// <summary>
  /// Item ids are const so they can serve as case labels in SoomlaManager.OnMarketPurchase.
  /// </summary>
  public const string GEM_PACK_90_ITEM_ID    = "90_gem";

  /// <summary>
  /// A SingleUseVG can be bought repeatedly. The second PurchaseWithMarket argument is the price,
  /// 1000 here.
  /// </summary>
  public static VirtualGood GEM_PACK_90  = new SingleUseVG(
    "90 Gems",                                    // Name
    "Get 90 Gems Instantly",                      // Description
    GEM_PACK_90_ITEM_ID,                             // Item Id
    new PurchaseWithMarket(GEM_PACK_90_PRODUCT_ID, 1000));  // Product Id, price

  public const string GEM_PACK_550_PRODUCT_ID = "550_gem";
  public const string GEM_PACK_550_ITEM_ID    = "550_gem";

  /// <summary>
  /// The price rises with the pack, 5000 here against 1000 for 90 gems. The gems actually credited
  /// come from SoomlaManager's switch, which gives 620 for this item.
  /// </summary>
  public static VirtualGood GEM_PACK_550 = new SingleUseVG(
    "550 Gems",                                      // Name
    "Get 550 Gems Instantly",                        // Description
    GEM_PACK_550_ITEM_ID,                               // Item Id
    new PurchaseWithMarket(GEM_PACK_550_PRODUCT_ID, 5000)); // Product Id, price

  public const string GEM_PACK_1950_PRODUCT_ID = "1950_gem";
  public const string GEM_PACK_1950_ITEM_ID    = "1950_gem";

  public static VirtualGood GEM_PACK_1950 = new SingleUseVG(
    "1,950 Gems",                                  // Name
    "Get 1,950 Gems Instantly",                    // Description
    GEM_PACK_1950_ITEM_ID,                          // Item Id
    new PurchaseWithMarket(GEM_PACK_1950_PRODUCT_ID, 15000)); // Product Id, price

  public const string GEM_PACK_6500_PRODUCT_ID = "6500_gem";
  public const string GEM_PACK_6500_ITEM_ID    = "6500_gem";

  public static VirtualGood GEM_PACK_6500 = new SingleUseVG(
    "6,500 Gems",                                  // Name
    "Get 6,500 Gems Instantly",                    // Description
    GEM_PACK_6500_ITEM_ID,                          // Item Id
    new PurchaseWithMarket(GEM_PACK_6500_PRODUCT_ID, 30000)); // Product Id, price

  public const string GEM_PACK_11500_PRODUCT_ID = "11500_gem";
  public const string GEM_PACK_11500_ITEM_ID    = "11500_gem";

  public static VirtualGood GEM_PACK_11500 = new SingleUseVG(
    "11,500 Gems",                                  // Name
    "Get 11,500 Gems Instantly",                    // Description
    GEM_PACK_11500_ITEM_ID,                          // Item Id
    new PurchaseWithMarket(GEM_PACK_11500_PRODUCT_ID, 55000)); // Product Id, price

  public const string GEM_PACK_26500_PRODUCT_ID = "26500_gem";
  public const string GEM_PACK_26500_ITEM_ID    = "26500_gem";

  /// <summary>
  /// This is the largest pack, priced at 95000, and SoomlaManager credits 19000 gems for it.
  /// </summary>
  public static VirtualGood GEM_PACK_26500 = new SingleUseVG(
    "26,500 Gems",                                  // Name
    "Get 26,500 Gems Instantly",                    // Description
    GEM_PACK_26500_ITEM_ID,                          // Item Id
    new PurchaseWithMarket(GEM_PACK_26500_PRODUCT_ID, 95000)); // Product Id, price

  // ITEM
  public const string QUEST_A_AUTO_PRODUCT_ID = "quest_a_auto";
  public const string QUEST_A_AUTO_ITEM_ID    = "quest_a_auto";

  /// <summary>
  /// This item grants no gems. Buying it makes SoomlaManager set QuestAAuto, SpeedUp and NoAds and
  /// disable its shop button.
  /// </summary>
  public static VirtualGood QUEST_A_AUTO = new SingleUseVG(
    "Quest Automation",            // Name
    "Quest Automation Forever",    // Description
    QUEST_A_AUTO_ITEM_ID,             // Item Id
    new PurchaseWithMarket(QUEST_A_AUTO_PRODUCT_ID, 1000)); // Product Id, price
}
