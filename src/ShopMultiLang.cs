/*
 * On every enable, finds the shop's item icon sprite and its labels by scene object name and
 * stores them in private fields. The labels cover name, price, diamond price, feature, ownership
 * state, cancel and buy-or-upgrade. GameObject.Find returns null for inactive objects, so each
 * named object must be active when OnEnable runs. Otherwise the chained GetComponent call throws.
 */
#region Usings

using UnityEngine;

#endregion

public class ShopMultiLang : MonoBehaviour
{
    #region Fields

    private UISprite spriteItemIcon;

    private UILabel lblItemName;

    private UILabel lblItemPrice;
    
    private UILabel lblItemPriceDiamond;

    private UILabel lblItemFeature;

    private UILabel lblItemOwnState;

    private UILabel lblShopCancel;

    private UILabel lblShopBuyOrUpgrade;

    private int stack;

    #endregion

    #region Methods

    private void OnEnable()
    {
        spriteItemIcon = GameObject.Find("Sprite ItemIcon").GetComponent<UISprite>();
        lblItemName = GameObject.Find("Label ItemName").GetComponent<UILabel>();
        lblItemPrice = GameObject.Find("Label ItemPrice").GetComponent<UILabel>();
        lblItemPriceDiamond = GameObject.Find("Label ItemPriceDiamond").GetComponent<UILabel>();
        lblItemOwnState = GameObject.Find("Label ItemOwnState").GetComponent<UILabel>();
        lblItemFeature = GameObject.Find("Label ItemFeature").GetComponent<UILabel>();
        lblShopCancel = GameObject.Find("Label ShopCancel").GetComponent<UILabel>();
        lblShopBuyOrUpgrade = GameObject.Find("Label ShopBuyOrUpgrade").GetComponent<UILabel>();
    }

    #endregion
}
