/*
 * Fills in a bank item's localized title, description and price from its asset.
 */
using UnityEngine;
using UnityEngine.UI;

public class BankItemProductInfo : MonoBehaviour
{
    //info
    public Text titleField;
    public Text descriptionField;

    //price
    [Space(6)]
    public GameObject priceIcon;
    public Text priceField;

    public void Setup(ScrOb_BankItem bankItem)
    {
        SetTextInfo(bankItem);
        SetPriceInfo(bankItem);
    }
    private void SetTextInfo(ScrOb_BankItem bankItem)
    {
        titleField.text = bankItem.GetTitle();
        descriptionField.text = bankItem.GetDescription();
    }
    /// <summary>
    /// Hides the price icon for real-money items, whose price is a store string from
    /// InAppPurchaser.GetPrice. Shows it beside the plain number for in-game currency prices.
    /// </summary>
    private void SetPriceInfo(ScrOb_BankItem bankItem)
    {
        bool activeState;

        if (bankItem.isRealPayment)
        {
            activeState = false;
        }
        else
        {
            activeState = true;
        }

        priceIcon.SetActive(activeState);
        priceField.text = bankItem.GetPrice();
    }
}
