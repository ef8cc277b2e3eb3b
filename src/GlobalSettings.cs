/*
 * In Awake, sets static platform flags: isAndroid on Android, and isWindows in the Windows editor
 * or player. On any other platform both stay false. Static setters are private, so only this check
 * sets them.
 */
using UnityEngine;

public class GlobalSettings : MonoBehaviour {
    public static bool isAndroid { get; private set; }
    public static bool isWindows { get; private set; }

    private void Awake()
    {
        DefinePlatform();
    }

    void DefinePlatform()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                isAndroid = true;
                break;
                
            case RuntimePlatform.WindowsEditor:
                isWindows = true;
                break;

            case RuntimePlatform.WindowsPlayer:
                isWindows = true;
                break;
        }
    }
}
