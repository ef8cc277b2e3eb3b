/*
 * Shows the chosen character skin: SetSkin instantiates the prefab from the matching shop item,
 * saves the choice and passes the new skin's children to BirdPointManager as seat points.
 */
using System.Collections.Generic;
using UnityEngine;

public enum SkinType
{
    Default,
    Cowboy,
    Pirate,
    Robot
}

public class SkinController : MonoBehaviour
{
    public static SkinController instance;

    public IntegerValue chosenSkin;

    public Transform skinTransform { get; private set; }

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void Start()
    {
        SetSkin((SkinType)chosenSkin.value);
    }

    public void SetSkin(SkinType skinType)
    {
        // With no shop item of that type, GetSkinItem returns null and reading skinPref throws
        // before the choice is saved.
        ReplaceSkin(GetSkinItem(skinType).skinPref);
        chosenSkin.Set((int)skinType);
        // This must follow ReplaceSkin, since the seat points are read from the skin it just
        // created.
        BirdPointManager.instance.SetPoints(GetSeatPoints());
    }

    ScrOb_ShopItemSkin GetSkinItem(SkinType skinType)
    {
        foreach (ScrOb_ShopItemSkin skinItem in ShopBase.instance.GetShopItems("Skins"))
        {
            if (skinItem.skinType == skinType)
                return skinItem;
        }

        return null;
    }

    void ReplaceSkin(GameObject skinPref)
    {
        if (skinTransform != null)
            Destroy(skinTransform.gameObject);

        skinTransform = Instantiate(skinPref, transform).transform;
    }

    Transform[] GetSeatPoints()
    {
        List<Transform> points = new List<Transform>();
        // Only direct children count, in hierarchy order; the old skin is a sibling rather than a
        // child, so none of its points are included.
        foreach (Transform point in skinTransform)
        {
            points.Add(point);
        }

        return points.ToArray();
    }
}
