/*
 * Keeps achievement counters that are bumped when a matching event type is reported; Awake
 * publishes the scene object as instance.
 */
using UnityEngine;

public class AchManager : MonoBehaviour
{
    public static AchManager instance;

    public static bool isInitialized => instance != null;

    public AchValue[] achValues;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    public void IncrementAchievementValue(AchType type, int value = 1)
    {
        // Every counter of that type grows, so two assets sharing a type both change, and an
        // unmatched type changes nothing.
        foreach (AchValue achValue in achValues)
        {
            if (achValue.type == type)
                achValue.Add(value);
        }
    }
}
