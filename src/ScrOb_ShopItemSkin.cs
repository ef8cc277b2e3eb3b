/*
 * Skin asset whose Apply sets the skin through SkinController before the base success sound and
 * event, so listeners see it already applied.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Shop Item Skin", menuName = "ScrObs/Shop Item Skin")]
public class ScrOb_ShopItemSkin : ScrOb_ShopItem
{
    [Header("Skin item properties")]
    public GameObject skinPref;
    public GameObject skinUIPref;
    public SkinType skinType;

    protected override void Apply()
    {
        SkinController.instance.SetSkin(skinType);

        base.Apply();
    }
}
