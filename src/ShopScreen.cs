/*
 * A shop screen that rebuilds its list each time it is shown: it removes the old rows, creates one
 * row per skin and per board from ShopBase, and keeps them so ResetupAllBtns can refresh them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopScreen : UIScreen
{
    public static ShopScreen instance;

    [Space(6)]
    public ShopItem skinItemPref;
    public ShopItemBoard boardItemPref;
    public Transform container;

    List<ShopItem> skinItems = new List<ShopItem>();
    List<ShopItemBoard> boardItems = new List<ShopItemBoard>();

    public override void Initialize()
    {
        base.Initialize();
        // instance is set here, not in Awake, so it stays null until Initialize is called.
        instance = this;
    }

    public override void ShowAnim()
    {
        // Rows are rebuilt before the base show animation starts, so the list is complete when the
        // screen appears.
        SetupScreen();
        base.ShowAnim();
    }

    void SetupScreen()
    {
        ClearContainer();

        foreach (ScrOb_ShopItem skin in ShopBase.instance.GetShopItems("Skins"))
        {
            ShopItem item = Instantiate(skinItemPref, container);
            item.Setup(skin);
            skinItems.Add(item);
        }

        foreach (ScrOb_ShopItem board in ShopBase.instance.GetShopItems("Boards"))
        {
            ShopItemBoard item = Instantiate(boardItemPref, container);
            item.Setup(board);
            boardItems.Add(item);
        }
    }

    void ClearContainer()
    {
        foreach (Transform child in container)
        {
            // Unity destroys objects at the end of the frame, so old rows stay children until
            // then.
            Destroy(child.gameObject);
        }

        // The lists are cleared at once, so ResetupAllBtns touches only the new rows.
        skinItems.Clear();
        boardItems.Clear();
    }

    public void ResetupAllBtns()
    {
        foreach (ShopItem item in skinItems)
        {
            item.Setup();
        }

        foreach (ShopItemBoard item in boardItems)
        {
            item.Setup();
        }
    }

    public void OnBackBtnClick()
    {
        HideAnim();
        BaseObjects.instance.HideOnlyPlatform();
        MainMenuScreen.instance.ShowAnim();
        SFX.instance.PlayClickSFX();
    }
}
