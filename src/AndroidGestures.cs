/*
 * Turns the first touch on Android into one gesture per frame, published in the static
 * gestureType. Update resets it to None and dispatches on the touch phase. Touch begin records the
 * time and position. Release classifies a double tap, tap or swipe from the duration and the
 * viewport distance. Moving or holding sets Move or Hold while the finger is down. A tap opens a
 * short cooldown window, and any release inside it counts as a double tap.
 */
using System.Collections;
using UnityEngine;

public class AndroidGestures : MonoBehaviour
{
    #region Public variables

    /// <summary>
    /// Valid only for the current frame, because Update sets it back to None before reading input.
    /// </summary>
    public static GestureType gestureType;

    [Space(10)]
    public bool isDebug;

    #endregion



    #region Private members

    private float tapTimeStart;
    private float tapTimeEnd;

    private bool doubleTapCooldown;

    private Vector2 startPosition;
    private Vector3 endPosition;

    private Camera cam;

    #endregion



    #region Variables info exposed in Inspector

    public float tapTime = 0.2f;
    public float holdTime = 0.4f;

    public float doubleTapCooldownTime = 0.3f;
    [Range(0, 1f)]
    public float minSwipeDistance = .05f;
    public float maxSwipeTime = 0.4f;

    [Range(0.001f, 0.5f)]
    public float yTranshold = 0.1f;
    [Range(0.001f, 0.5f)]
    public float xTranshold = 0.1f;

    #endregion



    #region Mono

    void Awake()
    {
        // On other platforms the component destroys its whole GameObject.
        if (Application.platform != RuntimePlatform.Android)
        {
            Destroy(gameObject);
        }

        cam = Camera.main;
    }

    void Update()
    {
        gestureType = GestureType.None;

        if (Input.touchCount > 0)
        {
            ReadControl();
        }
    }

    #endregion



    private void ReadControl()
    {
        Touch touch = Input.GetTouch(0);

        switch (touch.phase)
        {
            case TouchPhase.Began:
                TouchStart(touch);
                break;

            case TouchPhase.Ended:
                TouchEnd(touch);
                break;

            case TouchPhase.Moved:
                TouchMove(touch);
                break;

            case TouchPhase.Stationary:
                TouchHold(touch);
                break;
        }
    }


    private void TouchStart(Touch touch)
    {
        tapTimeStart = Time.time;
        startPosition = touch.position;
    }

    private void TouchEnd(Touch touch)
    {
        // Checked before any position test, so the second release in the window is a double tap
        // however far the finger moved.
        if (doubleTapCooldown)
        {
            gestureType = GestureType.DoubleTap;
            Log("Double tap");

            return;
        }

        endPosition = touch.position;

        // Viewport coordinates make minSwipeDistance a fraction of the screen, independent of
        // resolution.
        Vector3 svPoint = cam.ScreenToViewportPoint(startPosition);
        Vector3 evPoint = cam.ScreenToViewportPoint(endPosition);

        // Example with defaults: a release after 0.15 s that moved 0.02 of the screen is a tap. A
        // release after 0.3 s with the same movement is neither tap nor swipe and sets nothing.
        if (Time.time - tapTimeStart < tapTime && Vector3.Distance(svPoint, evPoint) <= minSwipeDistance)
        {
            DoubleTapCooldownStart();

            gestureType = GestureType.Tap;
            Log("One tap");

            return;
        }

        if (Time.time - tapTimeStart > maxSwipeTime)
        {
            return;
        }

        if (Vector3.Distance(svPoint, evPoint) <= minSwipeDistance)
        {
            return;
        }

        CheckSwipe(svPoint, evPoint);
    }

    private void TouchMove(Touch touch)
    {
        gestureType = GestureType.Move;
        Log("Move");
    }

    private void TouchHold(Touch touch)
    {
        if (Time.time - tapTimeStart < holdTime)
        {
            return;
        }

        gestureType = GestureType.Hold;
        Log("Hold");
    }


    private void CheckSwipe(Vector3 svPoint, Vector3 evPoint)
    {
        float yDistance = Mathf.Abs(svPoint.y - evPoint.y);
        float xDistance = Mathf.Abs(svPoint.x - evPoint.x);

        // Example: start (0.2, 0.5) and end (0.6, 0.52) give yDistance 0.02, under 0.1, so the
        // horizontal check runs and gives SwipeRight. xDistance 0.4 skips the vertical check. If
        // both distances are under their thresholds, the vertical result stands because it runs
        // second. If neither is, no swipe is reported.
        if (yDistance < yTranshold)
        {
            CheckHorizontal(svPoint, evPoint);
        }

        if (xDistance < xTranshold)
        {
            CheckVertical(svPoint, evPoint);
        }
    }

    private void CheckHorizontal(Vector3 svPoint, Vector3 evPoint)
    {
        float xDelta = evPoint.x - svPoint.x;

        if (xDelta > 0)
        {
            Log("Swipe right");
            gestureType = GestureType.SwipeRight;
        }
        else
        {
            Log("Swipe left");
            gestureType = GestureType.SwipeLeft;
        }
    }

    private void CheckVertical(Vector3 svPoint, Vector3 evPoint)
    {
        float yDelta = evPoint.y - svPoint.y;

        if (yDelta > 0)
        {
            Log("Swipe up");
            gestureType = GestureType.SwipeUp;

        }
        else
        {
            Log("Swipe down");
            gestureType = GestureType.SwipeDown;
        }
    }

    private void DoubleTapCooldownStart()
    {
        // Guards against running two cooldown coroutines at once.
        if (doubleTapCooldown)
        {
            return;
        }

        StartCoroutine("DoubleTapCooldown");
    }

    private IEnumerator DoubleTapCooldown()
    {
        doubleTapCooldown = true;

        yield return new WaitForSeconds(doubleTapCooldownTime);

        doubleTapCooldown = false;
    }


    private void Log(string line)
    {
        if (isDebug)
        {
            Debug.Log(line);
        }
    }
}
