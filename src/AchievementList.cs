/*
 * Destroys every list entry under container each time the screen hides, then runs the base hide
 * animation.
 */
using UnityEngine;

public class AchievementList : UIScreen
{
    public GameObject itemPref;
    public Transform container;

    public override void HideAnim()
    {
        Clear();
        base.HideAnim();
    }

    void Clear()
    {
        foreach (Transform child in container)
        {
            Destroy(child.gameObject);
        }
    }
}
