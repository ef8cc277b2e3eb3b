/*
 * Board skin asset whose Apply switches the board skin before the base success sound and event, so
 * listeners see the new skin already in place.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Shop Item Board", menuName = "ScrObs/Shop Item Board")]
public class ScrOb_ShopItemBoard : ScrOb_ShopItem
{
    [Header("Board item properties")]
    public GameObject skinPref;
    public GameObject skinUIPref;
    public BoardSkinType skinType;

    protected override void Apply()
    {
        BoardSkinController.instance.SetSkin(skinType);

        base.Apply();
    }
}
