/*
 * Holds the shop's item packs, set in the inspector, and answers lookups on them. The first
 * ShopBase to wake becomes the instance, and later ones remove their own component. InAppPurchaser
 * reads the real-money store IDs from it, split into consumable and non-consumable. Other code
 * fetches packs by title, or the board prefab for a given skin type.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct ShopItemsPack
{
    public string title;
    public ScrOb_ShopItem[] pack;

    /// <summary>
    /// Requires pack to be non-null.
    /// </summary>
    public bool isEmpty => pack.Length == 0;
}

public class ShopBase : MonoBehaviour
{
    public static ShopBase instance = null;
    public static bool isInitialized 
    { 
        get => instance != null; 
    }

    public ShopItemsPack[] shopItemPacks;

    private List<string> productIDsList;

    private void Awake()
    {
        if (CreateSingleton())
        {
            Initialize();
        }
    }
    private bool CreateSingleton()
    {
        if(instance == null)
        {
            instance = this;
            return true;
        }

        Destroy(this);
        return false;
    }
    private void Initialize()
    {
        productIDsList = new List<string>();
    }

    /// <summary>
    /// Reuses one list that is cleared on each call. ToArray returns a copy, so earlier results
    /// stay intact. With a real-money consumable A, a real-money non-consumable B and an in-game
    /// item C, true gives [A] and false gives [B]. Duplicate IDs are kept.
    /// </summary>
    public string[] GetProductIDs(bool consumable)
    {
        productIDsList.Clear();

        foreach (ShopItemsPack pack in shopItemPacks)
        {
            AddProductIDsToListFromPack(consumable, pack.pack);
        }

        return productIDsList.ToArray();
    }
    private void AddProductIDsToListFromPack(bool consumable, ScrOb_ShopItem[] pack)
    {
        List<string> ids = GetProductIDsFromPack(consumable, pack);
        productIDsList = AddAndGetIDsToList(productIDsList, ids);
    }
    private List<string> GetProductIDsFromPack(bool consumable, ScrOb_ShopItem[] pack)
    {
        List<string> idList = new List<string>();

        foreach(var item in pack)
        {
            if(item.isRealPayment && item.isConsumable.Equals(consumable))
            {
                idList.Add(item.inAppCode);
            }
        }

        return idList;
    }
    /// <summary>
    /// Appends to the list in place and returns the same list object.
    /// </summary>
    private List<string> AddAndGetIDsToList(List<string> initialList, List<string> addedList)
    {
        var list = initialList;
        foreach (string id in addedList)
        {
            list.Add(id);
        }

        return list;
    }

    /// <summary>
    /// Needs an exact title match. The first matching pack is returned, and null means no pack has
    /// that title.
    /// </summary>
    public ScrOb_ShopItem[] GetShopItems(string title)
    {
        foreach (var pack in shopItemPacks)
        {
            if (pack.title.Equals(title))
            {
                return pack.pack;
            }
        }

        return null;
    }

    /// <summary>
    /// Inspector menu command that clears the saved owned flag of every item. Store receipts are
    /// not affected.
    /// </summary>
    [ContextMenu("Reset all purchases")]
    private void ResetAll()
    {
        foreach (ShopItemsPack pack in shopItemPacks)
        {
            ResetPack(pack.pack);
        }
    }
    private void ResetPack(ScrOb_ShopItem[] pack)
    {
        foreach (ScrOb_ShopItem item in pack)
        {
            item.Reset();
        }
    }

    /// <summary>
    /// Requires a pack titled "Boards" whose items are all ScrOb_ShopItemBoard, because the foreach
    /// casts each item. Returns the first matching prefab, or logs an error and returns null.
    /// </summary>
    public GameObject GetBoardSkinOfType(BoardSkinType boardSkinType)
    {
        ScrOb_ShopItem[] items = GetShopItems("Boards");
        foreach(ScrOb_ShopItemBoard boardSkinItem in items)
        {
            if(boardSkinItem.skinType == boardSkinType)
            {
                return boardSkinItem.skinPref;
            }
        }

        Debug.LogError("Can not find skin of type: " + boardSkinType + " in the shop base");
        return null;
    }
}
