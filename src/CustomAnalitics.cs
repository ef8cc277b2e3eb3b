/*
 * Sends two Unity Analytics custom events: player level under "Level" and session length in
 * seconds under "time". Each is also written to the console.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class CustomAnalitics
{
    public static void RegisterPlayerLevel(int level)
    {
        string eventName = "PlayerLevel";
        var eventData = new Dictionary<string, object>
        {
            { "Level", level }
        };

        Analytics.CustomEvent(eventName, eventData);

        Debug.Log("Registered level: " + level);
    }

    public static void RegisterSessionTime(int seconds)
    {
        string eventName = "Session time";
        var eventData = new Dictionary<string, object>
        {
            { "time", seconds }
        };

        Analytics.CustomEvent(eventName, eventData);

        Debug.Log("Registered session time: " + seconds);
    }
}
