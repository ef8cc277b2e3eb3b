/*
 * Writes a Unity log line only when the caller's isDebug flag is true.
 */
using UnityEngine;

public class Debugger
{
    public static void Log(bool isDebug, string text)
    {
        if (isDebug)
        {
            Debug.Log(text);
        }
    }
}
