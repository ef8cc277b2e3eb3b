/*
 * Shows the shop items of the "Bank" category as a freshly built list each time the screen opens.
 * ShowAnim and UpdateInfo both go through SetupScreen, which clears the container and then creates
 * one BankItem per product that passes CanCreateItem. Other code reaches the screen through the
 * static instance, which is set in Initialize.
 */
using UnityEngine;

public class BankScreen : UIScreen
{
    public static BankScreen instance;

    [Space(6)]
    public BankItem bankItemPref;
    public Transform container;

    public override void Initialize()
    {
        base.Initialize();
        instance = this;
    }

    public override void ShowAnim()
    {
        SetupScreen();
        base.ShowAnim();
    }

    private void SetupScreen()
    {
        ClearContainer();
        // The foreach casts each returned element to ScrOb_BankItem, so every item listed under
        // "Bank" must be of that type or the loop throws.
        ScrOb_ShopItem[] shopItems = ShopBase.instance.GetShopItems("Bank");
        foreach (ScrOb_BankItem bankItem in shopItems)
        {
            CreateAndSetupItem(bankItem);
        }
    }

    private void ClearContainer()
    {
        // Unity's Destroy takes effect at the end of the frame, so the old entries still exist
        // while the new ones are being instantiated in the same call.
        foreach (Transform child in container)
        {
            Destroy(child.gameObject);
        }
    }

    private void CreateAndSetupItem(ScrOb_BankItem bankItem)
    {
        if (CanCreateItem(bankItem))
        {
            BankItem newPref = Instantiate(bankItemPref, container);
            newPref.Setup(bankItem);
        }
    }

    private bool CanCreateItem(ScrOb_BankItem item)
    {
        // Stop creating preffab if product is real, but cannot initialize
        if (item.isRealPayment && !InAppPurchaser.isInitialized)
            return false;

        // Doesn't create preffab, if product had previously purchased.
        return !item.isPurchased;
    }

    public void OnBackBtnClick()
    {
        HideAnim();
        SFX.instance.PlayClickSFX();
    }

    /// <summary>
    /// Rebuilds the whole list, so items bought since the screen opened drop out on the next call.
    /// </summary>
    public void UpdateInfo()
    {
        SetupScreen();
    }
}
