/*
 * Spawns the popup prefab at a bird's position, with its x kept inside the middle 80 percent of
 * the main camera's view width. The bounds are computed once in Start, so calls must come after
 * it.
 */
using UnityEngine;

public class PopupController : MonoBehaviour
{
    public static PopupController instance;

    public GameObject popupPref;

    private float minCoordinateX;
    private float maxCoordinateX;

    private const float MIN_COORDINATE_NORMALIZED_X = 0.1f;
    private const float MAX_COORDINATE_NORMALIZED_X = 0.9f;

    private void Awake()
    {
        CreateSingleton();
    }

    private void CreateSingleton()
    {
        instance = this;
    }

    private void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        IdentifyCameraBorders();
    }

    private void IdentifyCameraBorders()
    {
        Camera cam = Camera.main;
        minCoordinateX = cam.ViewportToWorldPoint(new Vector3(MIN_COORDINATE_NORMALIZED_X, 0, 0)).x;
        maxCoordinateX = cam.ViewportToWorldPoint(new Vector3(MAX_COORDINATE_NORMALIZED_X, 0, 0)).x;
    }
    
    public void MakePopupCloud(Transform bird)
    {
        GameObject popup = Instantiate(popupPref);
        popup.transform.position = GetClampedPosition(bird.position);
    }

    private Vector3 GetClampedPosition(Vector3 birdPosition)
    {
        Vector3 popupPosition = birdPosition;

        // Example: if the view spans x from -5 to 5, the bounds are -4 and 4. A bird at 4.8 then
        // gets a popup at 4, with y and z kept.
        popupPosition.x = Mathf.Clamp(popupPosition.x, minCoordinateX, maxCoordinateX);

        return popupPosition;
    }
}
