/*
 * Fills one day cell of the daily reward strip: the icon, a localized "ID_DAY" title followed by
 * the one-based day number, and the amount from GetValue. Highlighting needs a Highlighter
 * component on the same object. A passed day swaps the background to the yellow sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayRewardItemUI : MonoBehaviour
{
    public Image baseBackground;
    public Image iconImage;
    public Text title;
    public Text value;

    public Sprite yellowBaseBackground;


    public void SetupDay(ScrOb_DailyReward dayReward, int currentDayNumb)
    {
        SetIconSprite(dayReward.icon);
        SetTitle(currentDayNumb);
        SetValue(dayReward.GetValue());
    }

    private void SetIconSprite(Sprite iconSprite)
    {
        iconImage.sprite = iconSprite;
    }

    private void SetTitle(int dauNumb)
    {
        title.text = LocalizationDictionary.GetWords("ID_DAY") + " " + dauNumb;
    }

    private void SetValue(int _value)
    {
        value.text = _value.ToString();
    }


    public void StartHighlight()
    {
        Highlighter highlighter = GetComponent<Highlighter>();
        highlighter.StartHighlight();
    }

    public void SetPassedDay()
    {
        baseBackground.sprite = yellowBaseBackground;
    }
}
