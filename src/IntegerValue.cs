/*
 * An integer stored in PlayerPrefs under prefKey: Load reads it, falling back to defaultValue,
 * while Set and Reset write through at once.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Integer Value", menuName = "ScrObs/Integer Value")]
public class IntegerValue : ScriptableObject
{
    public string prefKey;
    public int defaultValue;

    public int value { get; protected set; }

    /// <summary>
    /// Until Load runs, value holds 0, not defaultValue.
    /// </summary>
    public void Load()
    {
        value = PlayerPrefs.GetInt(prefKey, defaultValue);
    }

    public void Set(int _value)
    {
        value = _value;
        Save();
    }

    protected void Save()
    {
        PlayerPrefs.SetInt(prefKey, value);
    }

    public void Reset()
    {
        Set(defaultValue);
    }
}
