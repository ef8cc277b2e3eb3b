/*
 * Static PlayerPrefs helpers. Each loader writes a zero-like default (0, 0f, an empty string or
 * false) when the key is missing, so the key exists after the first read. Bools are stored as
 * ints.
 */
using UnityEngine;

public class PrefsWorker : MonoBehaviour
{
    public static int LoadInt(string prefsKey)
    {
        if (!PlayerPrefs.HasKey(prefsKey))
        {
            PlayerPrefs.SetInt(prefsKey, 0);
        }

        int info = PlayerPrefs.GetInt(prefsKey);
        
        return info;
    }
    public static float LoadFloat(string prefsKey)
    {
        if (!PlayerPrefs.HasKey(prefsKey))
        {
            PlayerPrefs.SetFloat(prefsKey, 0);
        }

        float info = PlayerPrefs.GetFloat(prefsKey);

        return info;
    }
    public static string LoadString(string prefsKey)
    {
        if (!PlayerPrefs.HasKey(prefsKey))
        {
            PlayerPrefs.SetString(prefsKey, string.Empty);
        }

        string info = PlayerPrefs.GetString(prefsKey);

        return info;
    }
    public static bool LoadBool(string prefsKey)
    {
        if(!PlayerPrefs.HasKey(prefsKey))
        {
            PlayerPrefs.SetInt(prefsKey, 0);
        }

        int resultInInt = PlayerPrefs.GetInt(prefsKey);

        // Any non-zero value reads as true; for example, 2 gives true.
        if (resultInInt == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Writes 1 for true and 0 for false, which LoadBool reads back correctly.
    /// </summary>
    public static void SaveBool(string prefsKey, bool value)
    {
        int saveValue = 0;

        if (value)
        {
            saveValue = 1;
        }

        PlayerPrefs.SetInt(prefsKey, saveValue);
    }
}
