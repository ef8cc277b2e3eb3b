/*
 * Wraps Unity IAP. On Start it registers the real-money product IDs read from ShopBase and starts
 * store initialization, and OnInitialized stores the controller that every later query needs.
 * BuyProduct keeps track of one pending ScrOb_ShopItem at a time. The store then answers through
 * ProcessPurchase or OnPurchaseFailed, which report to that item and clear it so the next purchase
 * can start. ShopBase must have woken before Start runs, and the first InAppPurchaser to wake
 * becomes the shared instance.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchaser : MonoBehaviour, IStoreListener
{
    public static InAppPurchaser instance = null;

    /// <summary>
    /// Static and set only by OnInitialized. isInitialized requires both this and the extension
    /// provider to be set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    private string[] consumableProductIDs;
    private string[] nonConsumableProductIDs;

    /// <summary>
    /// Non-null while a store purchase is pending. New purchases are refused until it is cleared.
    /// </summary>
    private ScrOb_ShopItem purchasedItem;

    public static event OnSuccessConsumable OnPurchaseConsumable;
    public static event OnSuccessNonConsumable OnPurchaseNonConsumable;
    public static event OnFailedPurchase PurchaseFailed;
    public delegate void OnSuccessConsumable(PurchaseEventArgs args);
    public delegate void OnSuccessNonConsumable(PurchaseEventArgs args);
    public delegate void OnFailedPurchase(Product product, PurchaseFailureReason failureReason);

    public static bool isInitialized
    {
        get
        {
            return instance != null
                   && m_StoreController != null
                   && m_StoreExtensionProvider != null;
        }
    }

    void Awake()
    {
        CreateSingleton();
    }
    void Start()
    {
        InitializePurchasing();
    }

    private void CreateSingleton()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// The product list must be complete before UnityPurchasing.Initialize, because the builder
    /// passes it into the store setup.
    /// </summary>
    public void InitializePurchasing()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        InitializeProductIDsFromShopBase();
        foreach (var ID in consumableProductIDs)
        {
            builder.AddProduct(ID, ProductType.Consumable);
        }

        foreach (var ID in nonConsumableProductIDs)
        {
            builder.AddProduct(ID, ProductType.NonConsumable);
        }

        UnityPurchasing.Initialize(this, builder);
    }
    private void InitializeProductIDsFromShopBase()
    {
        if(ShopBaseIsNotInitialized())
        {
            return;
        }

        // Calling with the flag and then its negation splits the real-money IDs into consumable
        // and non-consumable lists.
        bool CONSUMABLE = true;

        consumableProductIDs = ShopBase.instance.GetProductIDs(CONSUMABLE);
        nonConsumableProductIDs = ShopBase.instance.GetProductIDs(!CONSUMABLE);
    }
    private bool ShopBaseIsNotInitialized()
    {
        return CheckIsShopBaseInitialized() == false;
    }
    private bool CheckIsShopBaseInitialized()
    {
        if (ShopBase.isInitialized == false)
        {
            Debug.LogError("ShopBase is not initialized yet.");
            return false;
        }

        return true;
    }

    public void OnInitialized(IStoreController controller,
                              IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Needs an initialized controller; ScrOb_ShopItem checks isInitialized before calling this. A
    /// receipt means a non-consumable is owned.
    /// </summary>
    public static bool IsPurchased(string id)
    {
        var product = m_StoreController.products.WithID(id);

        if (product.hasReceipt)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Returns a fixed text before initialization. Otherwise returns the store's localized price
    /// string for that ID.
    /// </summary>
    public static string GetPrice(string id)
    {
        if(isInitialized == false)
        {
            return "00.0$";
        }

        return m_StoreController.products.WithID(id).metadata.localizedPriceString;
    }

    /// <summary>
    /// A refused request notifies the item directly and leaves any pending item unchanged.
    /// purchasedItem is set before the product lookup so the unavailable branch can report back to
    /// it through OnPurchaseFailed.
    /// </summary>
    public void BuyProduct(ScrOb_ShopItem item)
    {
        if(CanNotPurchase(item))
        {
            item.InAppPurchaseFail();
            return;
        }

        purchasedItem = item;

        var product = m_StoreController.products.WithID(item.inAppCode);

        if (product != null && product.availableToPurchase)
        {
            Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

            m_StoreController.InitiatePurchase(product);
        }
        else
        {
            Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");

            OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
        }
    }
    /// <summary>
    /// Refuses when the store is not ready, a purchase is still pending, or a non-consumable
    /// already has a receipt. The checks stop at the first that fails, in that order, so
    /// IsPurchased only runs once the store is initialized.
    /// </summary>
    private bool CanNotPurchase(ScrOb_ShopItem item)
    {
        return CheckIsNotInitialized() ||
               CheckLastPurchaseIsNotOver() ||
               (item.isConsumable == false && IsPurchased(item.inAppCode));
    }
    private bool CheckIsNotInitialized()
    {
        if(isInitialized == false)
        {
            Debug.LogError("InAppPurchaser is not initialized yet.");
            return true;
        }

        return false;
    }
    private bool CheckLastPurchaseIsNotOver()
    {
        if(purchasedItem != null)
        {
            Debug.LogError("Last purchasing is proceeding.");
            return true;
        }

        return false;
    }

    /// <summary>
    /// Also called by the store. Needs a pending item, which it notifies and then clears.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        NotifyAboutFailed(product, failureReason);

        purchasedItem.InAppPurchaseFail();
        purchasedItem = null;

        Debug.Log($"OnPurchaseFailed: FAIL. Product: '{product.definition.storeSpecificId}', PurchaseFailureReason: {failureReason}");
    }
    private void NotifyAboutFailed(Product product, PurchaseFailureReason failureReason)
    {
        if(PurchaseFailed != null)
        {
            PurchaseFailed(product, failureReason);
        }
    }

    // Подтвердить операцию
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Grants the pending item rather than reading args, then clears it. Returning Complete
        // tells the store the purchase is finished.
        purchasedItem.ProceedInAppPurchase();
        purchasedItem = null; 

        return PurchaseProcessingResult.Complete;
    }
}
