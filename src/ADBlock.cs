/*
 * Keeps a persisted ad-block purchase flag. Initialize loads it from PlayerPrefs into the static
 * isBlocked and writes false on first run. ADBlockPurchased sets the flag and saves it.
 */
using UnityEngine;

public abstract class ADBlock
{
    private const string PREF_KEY_ADBLOCK = "ADBLOCK";

    public static bool isBlocked { get; private set; }

    public static void Initialize()
    {
        if (!PlayerPrefs.HasKey(PREF_KEY_ADBLOCK))
        {
            PlayerPrefs.SetInt(PREF_KEY_ADBLOCK, Converter.ConvertToInt(false));
        }

        int keyValue = PlayerPrefs.GetInt(PREF_KEY_ADBLOCK);
        isBlocked = Converter.ConvertToBool(keyValue);
    }

    public static void ADBlockPurchased()
    {
        isBlocked = true;
        PlayerPrefs.SetInt(PREF_KEY_ADBLOCK, Converter.ConvertToInt(isBlocked));
    }

    public static void Reset()
    {
        // Only the stored key is removed; isBlocked keeps its value until Initialize runs again.
        PlayerPrefs.DeleteKey(PREF_KEY_ADBLOCK);
    }
}
