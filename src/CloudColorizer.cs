/*
 * Gives every cloud image the same color.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloudColorizer : MonoBehaviour
{
    public static CloudColorizer instance;

    /// <summary>
    /// True once any CloudColorizer has run Awake.
    /// </summary>
    public static bool isInitialized => instance != null;

    public Image[] clouds;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    public void ColorizeClouds(Color color)
    {
        // An empty array leaves nothing to change.
        foreach (Image cloud in clouds)
        {
            cloud.color = color;
        }
    }
}
