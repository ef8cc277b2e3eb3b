/*
 * Turns the server response into a DailyRewardArgs by comparing the server date with the last
 * saved reward date. A first run, or a gap of two days or more, restarts at day 0. One day
 * advances the seven-day cycle. Less than a day gives no reward.
 */
using System;
using UnityEngine;

public class DailyRewardParser
{
    private const int DAILY_REWARD_COUNT = 7;



    public static DailyRewardArgs ParseAndHandleDownloadedDateTime(string data)
    {
        DateTime currentDate = ConvertToDateTime(data);
        DateTimeInfo loadedDate = DailyRewardLoader.LoadLastDate();

        if (loadedDate.itIsFirstDay)
        {
            return DailyRewardArgs.zeroDay;
        }

        double hourDifference = (currentDate - loadedDate.date).TotalHours;

        DailyRewardArgs args = GetDailyRewardByDifference(hourDifference);
        return args;
    }

    private static DateTime ConvertToDateTime(string data)
    {
        Debug.Log("Полученная на обработку информация: " + data);

        // Only the part before the first '/' is used, read as day, month and year separated by
        // '.'; the time of day is set to zero.
        string[] separateInfo = data.Split('/');

        string[] date = separateInfo[0].Split('.');


        int day = ConvertToInt(date[0]);
        int month = ConvertToInt(date[1]);
        int year = ConvertToInt(date[2]);

        DateTime info = new DateTime(year, month, day, 0, 0, 0);
        return info;
    }

    private static int ConvertToInt(string word)
    {
        return System.Convert.ToInt32(word);
    }

    private static DailyRewardArgs GetDailyRewardByDifference(double hourDifference)
    {
        // Examples: 0 hours gives noReward, 24 hours advances the day, and 48 or more restarts at
        // day 0.
        if (hourDifference < 24)
        {
            return DailyRewardArgs.noReward;
        }

        if (hourDifference >= 48)
        {
            return DailyRewardArgs.zeroDay;
        }

        return GetNormalDailyReward();
    }

    private static DailyRewardArgs GetNormalDailyReward()
    {
        DailyRewardArgs args;
        args = new DailyRewardArgs();

        int dayNumb = DailyRewardLoader.LoadDayNumb();

        args.dayNumb = GetNextClampedDayNumb(dayNumb);
        args.needToReward = true;

        return args;
    }

    private static int GetNextClampedDayNumb(int currentDayNumb)
    {
        // Wraps the cycle: a stored day 6 becomes 7, which reaches DAILY_REWARD_COUNT and returns
        // 0.
        currentDayNumb += 1;

        if (currentDayNumb >= DAILY_REWARD_COUNT)
        {
            currentDayNumb = 0;
        }

        return currentDayNumb;
    }
}
