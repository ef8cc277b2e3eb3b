/*
 * Shows one skin product in the shop. Setup casts the product to a skin item, instantiates its UI
 * prefab under container, and fills the info and shadow from the product. Buying subscribes to the
 * product's purchase event and then starts the purchase. The handler unsubscribes and asks
 * ShopScreen to refresh every button. Applying sets the skin and refreshes in the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    public Transform container;
    public ShopItemInfo itemInfo;

    ScrOb_ShopItemSkin product;

    ShopItemShadow shopSkinShadow;

    public void Setup(ScrOb_ShopItem _product)
    {
        // The as cast yields null for a product that is not a skin item, and the next step then
        // fails on product.skinUIPref.
        product = _product as ScrOb_ShopItemSkin;
        CreateUIPref();
        Setup();
    }

    void CreateUIPref()
    {
        GameObject uiPref = Instantiate(product.skinUIPref, container);
        // The prefab must carry a ShopItemShadow, because SetupShadow uses it without a check.
        shopSkinShadow = uiPref.GetComponent<ShopItemShadow>();
    }

    /// <summary>
    /// Public so the item can be refreshed without creating its prefab again.
    /// </summary>
    public void Setup()
    {
        SetupInfo();
        SetupShadow();
    }

    void SetupInfo()
    {
        itemInfo.Setup(product);
    }

    void SetupShadow()
    {
        shopSkinShadow.Initialize(product);
    }

    public void OnBuyBtnClick()
    {
        // The handler is attached before Purchase runs, so a result raised during Purchase is
        // still caught. Each click adds one subscription.
        SignOnInAppPurchasing();
        product.Purchase();
    }

    void SignOnInAppPurchasing()
    {
        product.OnItemPurchased += OnSkinInAppPurchased;
    }

    void OnSkinInAppPurchased(ScrOb_ShopItem shopItem, bool purchaseSucceed)
    {
        // The handler detaches on the first result, whether or not the purchase succeeded, and
        // then refreshes the shop.
        UnsignOnInAppPurchasing();
        SendMessageForUpdatingInfo();
    }

    void UnsignOnInAppPurchasing()
    {
        product.OnItemPurchased -= OnSkinInAppPurchased;
    }

    void SendMessageForUpdatingInfo()
    {
        ShopScreen.instance.ResetupAllBtns();
    }

    public void OnApplyBtnClick()
    {
        SkinController.instance.SetSkin(product.skinType);
        SendMessageForUpdatingInfo();

        SFX.instance.PlayClickSFX();
    }
}
