/*
 * Bank product asset that, once its purchase completes, adds simple and/or pro currency and can
 * turn on ad blocking.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Bank Item", menuName = "ScrObs/Bank Item")]
public class ScrOb_BankItem : ScrOb_ShopItem
{
    [Header("Bank item properties")]
    public bool simpleMoneyItem;
    public int simpleMoney;
    public bool proMoneyItem;
    public int proMoney;
    public bool adBlock;

    /// <summary>
    /// base.Apply runs first, so the success sound and OnItemPurchased fire before the balances
    /// change.
    /// </summary>
    protected override void Apply()
    {
        base.Apply();

        if(simpleMoneyItem)
        {
            Bank.AddSimpleMoney(simpleMoney);
        }
        if(proMoneyItem)
        {
            Bank.AddProMoney(proMoney);
        }
        if(adBlock)
        {
            ApplyADBlock();
        }
    }
    /// <summary>
    /// Also adds 30 pro money, on top of proMoney when proMoneyItem is set as well.
    /// </summary>
    private void ApplyADBlock()
    {
        BankScreen.instance.UpdateInfo();
        ADBlock.ADBlockPurchased();
        Bank.AddProMoney(30);
    }

    /// <summary>
    /// Simple money takes priority when both flags are set.
    /// </summary>
    public string GetCountString()
    {
        if (simpleMoneyItem)
        {
            return simpleMoney.ToString();
        }

        if (proMoneyItem)
        {
            return proMoney.ToString();
        }

        return string.Empty;
    }
}
