/*
 * Shows a product's price with a coin icon, or hides the whole price object when the product is
 * already purchased.
 */
using UnityEngine;
using UnityEngine.UI;

public class Price : MonoBehaviour
{
    public Image priceIcon;
    public Text priceValue;

    [Space(6)]
    public Sprite simpleCoin;
    public Sprite proCoin;

    public void Initialize(ScrOb_ShopItem product)
    {
        SetActive(!product.isPurchased);

        if (!product.isPurchased)
        {
            SetPrice(product.GetPrice());

            // Only the two listed payment types change the icon; any other type keeps the sprite
            // that was set before.
            if (product.paymentType == PaymentType.ProMoney)
                priceIcon.sprite = proCoin;
            else if (product.paymentType == PaymentType.SimpleMoney)
                priceIcon.sprite = simpleCoin;
        }
    }

    void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    void SetPrice(string price)
    {
        priceValue.text = price;
    }
}
