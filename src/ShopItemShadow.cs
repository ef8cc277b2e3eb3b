/*
 * Shows a shadow on a shop item until its product is purchased.
 */
using UnityEngine;

public class ShopItemShadow : MonoBehaviour
{
    public GameObject shadow;

    public void Initialize(ScrOb_ShopItem product)
    {
        shadow.SetActive(!product.isPurchased);
    }
}
