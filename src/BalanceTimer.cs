/*
 * Counts, during a round, the time that at least one bird sits on the swing. When the round stops
 * a longer time than the record becomes the new record.
 */
using UnityEngine;

public class BalanceTimer : MonoBehaviour
{
    public static BalanceTimer instance;

    public static int sessionBalancingTime { get; private set; }
    public static bool isNewRecord { get; private set; }

    public IntScoresValue record;

    bool isActive;
    /// <summary>
    /// StartSession does not clear birdsCount, so it stays right across rounds only while every
    /// AddBird is matched by one RemoveBird.
    /// </summary>
    int birdsCount;
    float sessionTime;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    /// <summary>
    /// True always restarts the round, even one already running; false checks the record only when
    /// a round was running, so a second false does nothing.
    /// </summary>
    public void SetActive(bool active)
    {
        if (active)
            StartSession();
        else if (isActive)
            StopSession();

        isActive = active;
    }

    void StartSession()
    {
        sessionTime = 0;
        sessionBalancingTime = 0;
        isNewRecord = false;
    }

    void StopSession()
    {
        int oldRecord = record.value;
        // The comparison is strict, so equalling the record does not set a new one.
        isNewRecord = sessionBalancingTime > oldRecord;

        if (isNewRecord)
        {
            record.Set(sessionBalancingTime);
            RateMeScreenLoaderInfo.SetNeedByNewRecord(oldRecord, sessionBalancingTime);
        }
    }

    public void AddBird()
    {
        birdsCount++;
    }

    public void RemoveBird()
    {
        birdsCount--;
    }

    void Update()
    {
        if (isActive && birdsCount > 0)
        {
            sessionTime += Time.deltaTime;
            // sessionTime keeps the fraction while the published value truncates, so 2.9 seconds
            // reads as 2.
            sessionBalancingTime = (int)sessionTime;
        }
    }

    public string GetSessionBalancingTimeString()
    {
        return ToTimeString(sessionBalancingTime);
    }

    public string GetRecordBalancingTimeString()
    {
        return ToTimeString(record.value);
    }

    public static string ToTimeString(int seconds)
    {
        // Minutes are not capped at 59: 75 gives "1:15", 5 gives "0:05", 3700 gives "61:40".
        return string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
    }
}
