// Test code only: a store that answers paid, put in place of the billing stand-in's controller.
using System.Reflection;
using UnityEngine.Purchasing;

public class PaidStore : IStoreController
{
    readonly IStoreController unpaid;

    PaidStore(IStoreController unpaid)
    {
        this.unpaid = unpaid;
    }

    public ProductCollection products
    {
        get { return unpaid.products; }
    }

    public void InitiatePurchase(Product product)
    {
        InAppPurchaser.instance.ProcessPurchase(new PurchaseEventArgs(product));
    }

    public static void Install()
    {
        FieldInfo controller = typeof(InAppPurchaser).GetField("m_StoreController", BindingFlags.Static | BindingFlags.NonPublic);
        controller.SetValue(null, new PaidStore((IStoreController)controller.GetValue(null)));
    }
}
