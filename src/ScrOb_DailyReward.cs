/*
 * Asset describing one day's reward: an icon and an amount of simple or pro money. GetValue and
 * ApplyReward check the amounts in the same order. A positive simpleMoney wins, and proMoney is
 * used only when simpleMoney is not positive. With both zero, nothing is granted.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Daily Reward", menuName = "ScrObs/Daily Reward")]
public class ScrOb_DailyReward : ScriptableObject
{
    public Sprite icon;
    public int simpleMoney;
    public int proMoney;

    public static ScrOb_DailyReward empty { get { return new ScrOb_DailyReward(); } }
    public bool needToShow { get { return this != empty; } }

    public int GetValue()
    {
        if (simpleMoney > 0)
        {
            return simpleMoney;
        }

        if (proMoney > 0)
        {
            return proMoney;
        }

        return 0;
    }

    public void ApplyReward()
    {
        if (simpleMoney > 0)
        {
            ApplySimpleMoney();
        }
        else if (proMoney > 0)
        {
            ApplyProMoney();
        }
    }

    private void ApplySimpleMoney()
    {
        Bank.AddSimpleMoney(simpleMoney);
    }

    private void ApplyProMoney()
    {
        Bank.AddProMoney(proMoney);
    }
}
