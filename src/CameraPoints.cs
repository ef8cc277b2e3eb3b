/*
 * Caches the world x coordinates of the left and right viewport edges of the Camera on the same
 * object. They are computed once in Awake and read through static properties; isInitialized is
 * true once Awake has run.
 */
using UnityEngine;

public class CameraPoints : MonoBehaviour
{
    public static CameraPoints instance;

    public static bool isInitialized { get { return instance != null; } }

    public static float camSideLeft { get; private set; }
    public static float camSideRight { get; private set; }


    private void Awake()
    {
        CreateSingleton();
        Initialize();
    }

    private void CreateSingleton()
    {
        instance = this;
    }

    private void Initialize()
    {
        Camera cam = GetComponent<Camera>();

        camSideLeft = cam.ViewportToWorldPoint(new Vector3(0, 0, 0)).x;
        camSideRight = cam.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;
    }
}
