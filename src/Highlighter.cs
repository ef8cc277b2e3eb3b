/*
 * Switches an item's look to the highlighted state by swapping the base image to the yellow sprite
 * and showing the highlight overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Highlighter : MonoBehaviour
{
    public Image baseBackground;
    public Image highlighterBackground;

    [Space(6)]
    public Sprite defBaseBackgroundSprite;
    public Sprite yellowBaseBackgroundSprite;

    public void StartHighlight()
    {
        SetBaseSprite(yellowBaseBackgroundSprite);
        highlighterBackground.gameObject.SetActive(true);
    }

    private void SetBaseSprite(Sprite sprite)
    {
        baseBackground.sprite = sprite;
    }
}
