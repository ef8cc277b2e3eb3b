/*
 * Base asset for every shop item, whose Purchase takes one of two paths. In-game currency items
 * check the balance, spend it, save an owned flag, inform the rate-me logic and call Apply
 * straight away. Real-money items go to InAppPurchaser and finish later through
 * ProceedInAppPurchase or InAppPurchaseFail. Apply plays the success sound and raises
 * OnItemPurchased with true, while every failure path plays the fail sound and raises it with
 * false. Subclasses override Apply to grant their effect.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Shop item", menuName = "ScrObs/ShopItem")]
public class ScrOb_ShopItem : ScriptableObject
{
    public Sprite icon;
    public string titleCode;
    public string descCode;

    public string prefsKeyCode;
    public PaymentType paymentType;

    public string inAppCode;
    public int price;

    public bool isConsumable = false;
    public bool isPurchased { get => IsPurchased(); }
    public bool isRealPayment { get => paymentType == PaymentType.RealMoney; }

    public delegate void ItemPurchased(ScrOb_ShopItem shopItem, bool purchasingSucceed);
    /// <summary>
    /// Listeners such as BankItem subscribe before calling Purchase and detach when the result
    /// arrives.
    /// </summary>
    public event ItemPurchased OnItemPurchased;

    /// <summary>
    /// Consumables never count as owned. Real-money items need a receipt from an initialized store.
    /// Free in-game items (price 0) count as owned without anything being saved, and all others
    /// read the saved flag.
    /// </summary>
    private bool IsPurchased()
    {
        if (isConsumable) 
        { 
            return false; 
        }
        if (paymentType == PaymentType.RealMoney)
        {
            return IsRealPurchased();
        }

        if (price == 0)
        {
            return true;
        }
        else
        {
            return IsPurchasedSavedInfo();
        }
    }
    private bool IsRealPurchased()
    {
        if(InAppPurchaser.isInitialized)
        {
            return InAppPurchaser.IsPurchased(inAppCode);
        }

        return false;
    }
    /// <summary>
    /// Creates the flag as 0 on the first read.
    /// </summary>
    private bool IsPurchasedSavedInfo()
    {
        if (!PlayerPrefs.HasKey(prefsKeyCode))
        {
            PlayerPrefs.SetInt(prefsKeyCode, 0);
        }

        int isTrue = PlayerPrefs.GetInt(prefsKeyCode);

        return Converter.ConvertToBool(isTrue);
    }

    /// <summary>
    /// Returns true only when an in-game currency purchase finished here. Real-money purchases
    /// return false even when they were started.
    /// </summary>
    public bool Purchase()
    {
        if (isRealPayment)
        {
            InAppPurchaser.instance.BuyProduct(this);
            return false;
        }
        if (IsNotEnoughMoney())
        {
            return false;
        }

        SpendMoney();
        SaveBoughtInfo();
        SendMessageAboutPurchasingForRateMe();
        Apply();

        return true;
    }
    
    private bool IsNotEnoughMoney()
    {
        bool isNotEnough = !IsEnoughMoney();

        if(isNotEnough)
        {
            SFX.instance.PlayPurchaseFailSFX();
            NotifyAboutFailPurchasing();
        }

        return !IsEnoughMoney();
    }
    private bool IsEnoughMoney()
    {
        if (paymentType == PaymentType.SimpleMoney)
        {
            return Bank.IsEnoughSimpleMoney(price);
        }

        if (paymentType == PaymentType.ProMoney)
        {
            return Bank.IsEnoughProMoney(price);
        }

        // Any other payment type, including real money, fails this check.
        return false;
    }
    private void SpendMoney()
    {
        if(paymentType == PaymentType.SimpleMoney)
        {
            Bank.SpendSimpleMoney(price);
        }
        else if(paymentType == PaymentType.ProMoney)
        {
            Bank.SpendProMoney(price);
        }
    }
    /// <summary>
    /// Consumables stay purchasable, so no flag is written for them.
    /// </summary>
    private void SaveBoughtInfo()
    {
        if (isConsumable)
        {
            return;
        }

        PlayerPrefs.SetInt(prefsKeyCode, 1);
    }
    protected virtual void Apply()
    {
        SFX.instance.PlayPurchaseSucceedSFX();
        NotifyAboutPurchase();
    }
    private void NotifyAboutPurchase()
    {
        if(OnItemPurchased != null)
        {
            OnItemPurchased(this, true);
        }
    }
    private void SendMessageAboutPurchasingForRateMe()
    {
        RateMeScreenLoaderInfo.SetNeedByPurchasingSkin(price, paymentType);
    }

    public void InAppPurchaseFail()
    {
        SFX.instance.PlayPurchaseFailSFX();
        NotifyAboutFailPurchasing();
    }
    private void NotifyAboutFailPurchasing()
    {
        if (OnItemPurchased != null)
        {
            OnItemPurchased(this, false);
        }
    }

    /// <summary>
    /// Spends no money and saves no flag. Ownership of real-money items comes from the store
    /// receipt in IsRealPurchased.
    /// </summary>
    public virtual void ProceedInAppPurchase()
    {
        SendMessageAboutPurchasingForRateMe();
        Apply();
    }

    public string GetPrice()
    {
        if (paymentType == PaymentType.RealMoney)
        {
            return InAppPurchaser.GetPrice(inAppCode);
        }

        return price.ToString();
    }
    public string GetTitle()
    {
        string info = LocalizationDictionary.GetWords(titleCode);

        return info;
    }
    public string GetDescription()
    {
        string info = LocalizationDictionary.GetWords(descCode);

        return info;
    }

    /// <summary>
    /// Clears only the saved flag. It refunds nothing and leaves store receipts unchanged.
    /// </summary>
    public void Reset()
    {
        PlayerPrefs.SetInt(prefsKeyCode, 0);
    }
}
