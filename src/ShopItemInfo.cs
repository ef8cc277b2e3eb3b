/*
 * Fills an item's detail panel from a shop product: title, description and price, plus Buy before
 * purchase or Apply after.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemInfo : MonoBehaviour
{
    public Text titleField;
    public Text descriptionField;
    public Price price;

    [Space(6)]
    public GameObject buyBtn;
    public GameObject applyBtn;

    public void Setup(ScrOb_ShopItem product)
    {
        titleField.text = product.GetTitle();
        descriptionField.text = product.GetDescription();
        price.Initialize(product);

        buyBtn.SetActive(!product.isPurchased);
        applyBtn.SetActive(product.isPurchased);
    }
}
