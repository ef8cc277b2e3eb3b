/*
 * Shows one bank product and runs its purchase when the buy button is clicked, then plays a
 * success or failure animation based on the product's OnItemPurchased result. Setup must run
 * before any click.
 */
using UnityEngine;

public class BankItem : MonoBehaviour
{
    public BankItemProductBase bankProductBase;
    public BankItemProductInfo bankProductInfo;
    public BankItemAnimator bankItemAnimator;

    private ScrOb_BankItem bankProduct;

    public void Setup(ScrOb_BankItem _product)
    {
        bankProduct = _product;

        bankProductBase.Setup(bankProduct);
        bankProductInfo.Setup(bankProduct);
    }

    public void OnBuyBtnClick()
    {
        BuyProduct();
    }
    /// <summary>
    /// The handler is attached before Purchase because in-game currency purchases raise the event
    /// synchronously inside Purchase. Real-money results arrive later from InAppPurchaser.
    /// </summary>
    private void BuyProduct()
    {
        SignOnPurchaseEvent();
        bankProduct.Purchase();
    }
    private void SignOnPurchaseEvent()
    {
        bankProduct.OnItemPurchased += BankProduct_OnItemPurchased;
    }
    /// <summary>
    /// Detaches on the first result, so each click waits for one outcome only.
    /// </summary>
    private void BankProduct_OnItemPurchased(ScrOb_ShopItem shopItem, bool purchasingSucceed)
    {
        UnsignOnPurchaseEvent();

        if (purchasingSucceed) 
        { 
            bankItemAnimator.PlayPurchaseSucceed();
        }
        else
        {
            bankItemAnimator.PlayPurchaseFail();
        }
    }
    private void UnsignOnPurchaseEvent()
    {
        bankProduct.OnItemPurchased -= BankProduct_OnItemPurchased;
    }
}
