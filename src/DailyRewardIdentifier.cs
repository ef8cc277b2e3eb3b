/*
 * Starts the daily reward check at Start and listens once for its result. When a reward is due, it
 * shows the matching asset from dailyRewards on DailyRewardScreen and saves today with that day
 * number.
 */
using UnityEngine;

public class DailyRewardIdentifier : MonoBehaviour
{
    public ScrOb_DailyReward[] dailyRewards = new ScrOb_DailyReward[7];



    private void Start()
    {
        TryToReceiveDailyReward();
        SignOnDeailyRewardReceiveEvent();
    }

    private void TryToReceiveDailyReward()
    {
        DailyReward.instance.CheckDailyReward();
    }

    private void SignOnDeailyRewardReceiveEvent()
    {
        DailyReward.OnDailyRewardChecked += DailyRewardInfoReceived;
    }

    private void DailyRewardInfoReceived(DailyRewardArgs e)
    {
        // Unsubscribes on the first result, so later checks are not handled by this object.
        UnsignOnDeailyRewardReceiveEvent();

        if (e.needToReward)
        {
            GetReward(e.dayNumb);
        }
    }

    private void UnsignOnDeailyRewardReceiveEvent()
    {
        DailyReward.OnDailyRewardChecked -= DailyRewardInfoReceived;
    }

    private void GetReward(int dayNumb)
    {
        // The parser keeps dayNumb between 0 and 6, matching the seven entries.
        ScrOb_DailyReward reward = dailyRewards[dayNumb];
        DailyRewardScreen.instance.Show(reward);
        DailyRewardLoader.SaveCurrentDate(dayNumb);
    }
}
