/*
 * Keeps the rate-me decision in static state. reviewWasDone is stored in PlayerPrefs, needToShow
 * lives only in memory, and the time of the last view is saved as a string. Instances only load
 * and save this state. The static SetNeed methods, which game events call, can set needToShow only
 * while it is still false and enough time has passed.
 */
using System;
using UnityEngine;

public class RateMeScreenLoaderInfo
{
    const string PREF_KEY_RATE_ME = "RATE_ME";
    const string PREF_KEY_LAST_VIEW = "RATE_ME_DATE_TIME";

    public static bool needToShow { get; private set; }
    public static bool reviewWasDone { get; private set; }
    public static bool didNotShowLongTime { get { return DidNotShowLongTime(); } }

    public void Initialize()
    {
        Load();
    }

    void Load()
    {
        reviewWasDone = PrefsWorker.LoadBool(PREF_KEY_RATE_ME);
        TestLoadDateTime();
    }

    /// <summary>
    /// The parsed result is discarded. The call matters because LoadDateTime stores the current
    /// time when no value exists yet, which starts the first waiting period.
    /// </summary>
    void TestLoadDateTime()
    {
        LoadDateTime();
    }

    static DateTime LoadDateTime()
    {
        // The time is written with DateTime.Now.ToString and read back with DateTime.Parse, both
        // in the current culture's format.
        if (!PlayerPrefs.HasKey(PREF_KEY_LAST_VIEW))
            PlayerPrefs.SetString(PREF_KEY_LAST_VIEW, DateTime.Now.ToString());

        string lastViewTime = PlayerPrefs.GetString(PREF_KEY_LAST_VIEW);
        DateTime lastViewDateTime = DateTime.Parse(lastViewTime);

        return lastViewDateTime;
    }

    public void RememberThatReviewWasDone()
    {
        reviewWasDone = true;
        Save();
    }

    void Save()
    {
        PlayerPrefs.SetInt(PREF_KEY_RATE_ME, 1);
    }

    public void Reset()
    {
        needToShow = false;
        RememberLastShowTime();
    }

    void RememberLastShowTime()
    {
        PlayerPrefs.SetString(PREF_KEY_LAST_VIEW, DateTime.Now.ToString());
    }

    #region Check statistics for need by level/record
    public static void SetNeedByLevel(int newLevel)
    {
        if (needToShow == false && DidNotShowLongTime())
        {
            // True from level 2 upward. GameOverScreen passes one less than the reached level, so
            // reaching level 3 passes 2 and sets the flag.
            needToShow = newLevel > 1;
        }
    }

    static bool DidNotShowLongTime()
    {
        DateTime lastViewDateTime = LoadDateTime();
        // Both limits must pass. For example, a stored time of 10:00:00 checked at 10:01:30 gives
        // 90 seconds, which is more than 60, but if Time.time is only 30 the result is still
        // false.
        return OneMinutesHavePassed(lastViewDateTime) && Time.time > 40;
    }

    static bool OneMinutesHavePassed(DateTime pastTime)
    {
        // The time span is truncated to whole seconds, so exactly 60.9 seconds counts as 60 and
        // fails the strict check.
        int secondsHavePassed = (int)(DateTime.Now - pastTime).TotalSeconds;
        return secondsHavePassed > 60;
    }

    public static void SetNeedByNewRecord(int oldRecord, int newRecord)
    {
        if (needToShow == false && DidNotShowLongTime())
        {
            // Requires an earlier record above 0 and a new record above 15.
            needToShow = oldRecord > 0 && newRecord > 15;
        }
    }

    public static void SetNeedByPurchasingSkin(int purchasePrice, PaymentType paymentType)
    {
        if (needToShow == false && DidNotShowLongTime())
        {
            // Only the two payment types are checked; for any other type needToShow stays false.
            if (paymentType == PaymentType.SimpleMoney)
            {
                needToShow = purchasePrice > 700;
            }
            else if (paymentType == PaymentType.ProMoney)
            {
                needToShow = true;
            }
        }
    }
    #endregion

    #region DEV mode test functions
    public void ResetReviewKey()
    {
        PlayerPrefs.DeleteKey(PREF_KEY_RATE_ME);
        Debug.Log("Info about REVIEW deleted");
    }

    #endregion
}
