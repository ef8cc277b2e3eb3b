/*
 * Adds to a saved integer; Reset(false) restores the default only in memory and leaves prefs
 * unchanged.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Int Scores Value", menuName = "ScrObs/Int Scores Value")]
public class IntScoresValue : IntegerValue
{
    public void Add(int count)
    {
        Set(value + count);
    }

    public void Reset(bool save)
    {
        value = defaultValue;

        if (save)
            Save();
    }
}
