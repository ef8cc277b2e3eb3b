/*
 * Displays the seven-day reward strip for a chosen reward. Show finds the reward's index in
 * dayRewards and rebuilds one item per day in daysContainer. It highlights the chosen item, marks
 * earlier days as passed and plays the show animation. The OK button applies the reward, hides the
 * screen and plays a click sound.
 */
using UnityEngine;

public class DailyRewardScreen : UIScreen
{
    public static DailyRewardScreen instance;

    public ScrOb_DailyReward[] dayRewards;

    public DayRewardItemUI dayItemPref;
    public Transform daysContainer;

    private int dayNumb;
    private ScrOb_DailyReward reward;

    private void Awake()
    {
        CreateSingleton();
        CheckDayRewardsArray();
    }

    private void CreateSingleton()
    {
        instance = this;
    }

    private void CheckDayRewardsArray()
    {
        if (dayRewards.Length != 7)
        {
            Debug.LogError("Count of days must be 7");
        }
    }


    public void Show(ScrOb_DailyReward _reward)
    {
        reward = _reward;

        dayNumb = GetDayNumb(reward);

        FillContainerInfo();
        ShowAnim();
    }

    private int GetDayNumb(ScrOb_DailyReward dayReward)
    {
        for (int i = 0; i < dayRewards.Length; i++)
        {
            if (dayRewards[i] == dayReward)
            {
                return i;
            }
        }
        
        // -1 when the reward is not an element of this screen's array; then no day is marked
        // passed and nothing is highlighted.
        return -1;
    }
    
    private void FillContainerInfo()
    {
        ClearContainer();

        for (int i = 0; i < dayRewards.Length; i++)
        {
            int currentDayNumb = i + 1;
            FillDayInfo(dayRewards[i], currentDayNumb);
        }
    }

    private void ClearContainer()
    {
        foreach (Transform child in daysContainer)
        {
            // Destroy takes effect at the end of the frame, so the old items are still children
            // while the new ones are added.
            Destroy(child.gameObject);
        }
    }

    private void FillDayInfo(ScrOb_DailyReward dayReward, int currentDayNumb)
    {
        DayRewardItemUI item = Instantiate(dayItemPref, daysContainer);
        item.SetupDay(dayReward, currentDayNumb);

        if (dayReward == reward)
        {
            item.StartHighlight();
        }

        // With dayNumb 3, items titled 1 to 3 are marked passed and the fourth is highlighted.
        if (currentDayNumb < dayNumb + 1)
        {
            item.SetPassedDay();
        }
    }

    public void OnOkBtnClick()
    {
        reward.ApplyReward();

        HideAnim();
        SFX.instance.PlayClickSFX();
    }
}
