/*
 * Shows one board product in the shop, using the same flow as the skin items. Setup casts to a
 * board item, spawns its UI prefab, and fills the info and shadow. Buying subscribes to the
 * purchase event before calling Purchase. The result handler unsubscribes and refreshes all shop
 * buttons. Applying sets the board skin through BoardSkinController.
 */
using UnityEngine;

public class ShopItemBoard : MonoBehaviour
{
    public Transform container;
    public ShopItemInfo itemInfo;

    ScrOb_ShopItemBoard product;

    ShopItemShadow shadow;

    public void Setup(ScrOb_ShopItem _product)
    {
        // A product that is not a board item becomes null here and breaks CreateUIPref.
        product = _product as ScrOb_ShopItemBoard;
        CreateUIPref();
        Setup();
    }

    void CreateUIPref()
    {
        GameObject uiPref = Instantiate(product.skinUIPref, container);
        // The spawned prefab must contain a ShopItemShadow for SetupShadow.
        shadow = uiPref.GetComponent<ShopItemShadow>();
    }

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
        shadow.Initialize(product);
    }

    public void OnBuyBtnClick()
    {
        SignOnInAppPurchasing();
        product.Purchase();
    }

    void SignOnInAppPurchasing()
    {
        product.OnItemPurchased += OnSkinInAppPurchased;
    }

    void OnSkinInAppPurchased(ScrOb_ShopItem shopItem, bool purchaseSucceed)
    {
        // One callback removes one subscription, whatever purchaseSucceed says.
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
        BoardSkinController.instance.SetSkin(product.skinType);

        SendMessageForUpdatingInfo();

        SFX.instance.PlayClickSFX();
    }
}
