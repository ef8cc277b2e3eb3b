/*
 * Stores the last reward date, moved to the start of its day, and its day number in PlayerPrefs.
 * Both loaders create the keys with day 0 when missing. A first call to LoadLastDate therefore
 * also records today and flags the first day.
 */
using System;
using UnityEngine;

public class DailyRewardLoader
{
    private const string PREF_KEY_DATE = "DAILY_REWARD_DATE";
    private const string PREF_KEY_DAY_NUMB = "DAILY_REWARD_DAY_NUMB";



    public static DateTimeInfo LoadLastDate()
    {
        DateTimeInfo info;
        info = new DateTimeInfo();

        if (!PlayerPrefs.HasKey(PREF_KEY_DATE))
        {
            SaveCurrentDate(0);
            info.itIsFirstDay = true;
        }

        string stringDate = PlayerPrefs.GetString(PREF_KEY_DATE);
        // Read back with DateTime.Parse from the string that DateTime.ToString wrote in
        // SaveCurrentDate.
        DateTime date = DateTime.Parse(stringDate);

        info.date = date;

        return info;
    }

    public static void SaveCurrentDate(int dayNumb)
    {
        DateTime date = GetCurrentDateNormalized();
        PlayerPrefs.SetString(PREF_KEY_DATE, date.ToString());
        PlayerPrefs.SetInt(PREF_KEY_DAY_NUMB, dayNumb);
    }

    private static DateTime GetCurrentDateNormalized()
    {
        DateTime now = DateTime.Now;

        // Subtracting the current hour, minute and second moves the stored time back to the start
        // of the day.
        TimeSpan timeOfToday = new TimeSpan(now.Hour, now.Minute, now.Second);
        now -= timeOfToday;

        return now;
    }

    public static int LoadDayNumb()
    {
        if (PlayerPrefs.HasKey(PREF_KEY_DAY_NUMB) == false)
        {
            SaveCurrentDate(0);
        }

        int dayNumb = PlayerPrefs.GetInt(PREF_KEY_DAY_NUMB);
        return dayNumb;
    }

    public static void CleanDailyRewardInfo()
    {
        PlayerPrefs.DeleteKey(PREF_KEY_DATE);
        PlayerPrefs.DeleteKey(PREF_KEY_DAY_NUMB);

        Debug.Log("Daily reward info was cleaned.");
    }
}
