/*
 * Each frame, reads a horizontal control axis, turns taps or clicks into 2D hit tests on birds,
 * and handles back keys. On Android the axis comes from accelerometer tilt and clicks from
 * touches; elsewhere it uses the "Horizontal" input axis and the mouse. A hit on an object named
 * with "Bird" that has a BirdClick raises the static OnBirdClick event, which every BirdClick
 * hears and filters itself.
 */
using UnityEngine;

public class CustomInput : MonoBehaviour {

    public static CustomInput instance;

    public ControlType controlType;

    Camera cam;
    /// <summary>
    /// Static so other scripts can read the axis without a reference; it is rewritten every Update.
    /// </summary>
    public static float horizontalAxis { get; private set; }
    public float androidSensitiveAccelerometer = 2;

    /// <summary>
    /// Escape, Home and Backspace all act as the back button.
    /// </summary>
    KeyCode[] backButtonCodes = { KeyCode.Escape, KeyCode.Home, KeyCode.Backspace};

    public delegate void BirdClickEvent(BirdClick bc);
    public static event BirdClickEvent OnBirdClick;


    bool isControlAndroid
    {
        get { return controlType == ControlType.Android; }
    }

    private void Awake()
    {
        CreateSingleton();
        Initialize();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void Initialize()
    {
        cam = Camera.main;
        IdentifyControl();
    }

    void IdentifyControl()
    {
        // Only Android forces Android control; everywhere else the Inspector value stands.
        if(Application.platform == RuntimePlatform.Android)
        {
            controlType = ControlType.Android;
        }
    }

    void Update()
    {
        IdentifyHorizontalAxis();
        ControlClicking();
        CheckExit();
    }

    void IdentifyHorizontalAxis()
    {
        if (isControlAndroid)
            IdentifyAndoidHorizontalAxis();
        else
            IdentifyPCHorizontalAxis();
    }

    void IdentifyAndoidHorizontalAxis()
    {
        // Tilt is scaled and clamped: 0.3 × 2 gives 0.6, while 0.7 × 2 gives 1.4, clamped to 1.
        horizontalAxis = Input.acceleration.x * androidSensitiveAccelerometer;
        horizontalAxis = Mathf.Clamp(horizontalAxis, -1f, 1f);
    }
    
    void IdentifyPCHorizontalAxis()
    {
        horizontalAxis = Input.GetAxis("Horizontal");
    }

    void ControlClicking()
    {
        if (isControlAndroid)
            ReadSensor();
        else
            ReadMouse();
    }
    
    void ReadSensor()
    {
        // A held touch is tested on every frame, not only when it begins; BirdClick's
        // once-per-flight flag keeps one bird from being kicked repeatedly.
        if (Input.touchCount > 0)
        {
            Vector3 touchScreenPoint = Input.GetTouch(0).position;
            ShootThrowTheScreen(touchScreenPoint);
        }
    }

    void ReadMouse()
    {
        if(Input.GetMouseButtonDown(0))
        {
            Vector3 screenMouseDownPoint = Input.mousePosition;
            screenMouseDownPoint.z = cam.transform.position.z;
            ShootThrowTheScreen(screenMouseDownPoint);
        }
    }

    void ShootThrowTheScreen(Vector3 screenPoint)
    {
        // Hit testing happens only while the swing is playing.
        if (SwingState.IsPlaying == false) return;

        Vector2 worldPoint = cam.ScreenToWorldPoint(screenPoint);
        // A raycast with zero direction returns the collider that contains the point, if any.
        RaycastHit2D raycastHit = Physics2D.Raycast(worldPoint, Vector2.zero);

        CheckBirdHit(raycastHit.collider);
    }

    void CheckBirdHit(Collider2D potentialBirdCollider)
    {
        if (potentialBirdCollider == null) return;

        bool isBird = potentialBirdCollider.name.Contains("Bird");
        if (isBird)
        {
            var hittedBirdClick = potentialBirdCollider.GetComponent<BirdClick>();
            if (hittedBirdClick != null) NotifyAboutBirdHitting(hittedBirdClick);
        }
    }

    void NotifyAboutBirdHitting(BirdClick hittedBirdClick)
    {
        // Raising the event with no subscribers would throw, hence the null check.
        if(OnBirdClick != null)
            OnBirdClick(hittedBirdClick);
    }


    void CheckExit()
    {
        // Every listed key pressed this frame triggers the back action, so two at once run it
        // twice.
        foreach(KeyCode kc in backButtonCodes)
        {
            if (Input.GetKeyDown(kc))
                GetBackKeyClicked();
        }
    }

    void GetBackKeyClicked()
    {
        // On the main menu back quits, during a game it pauses, and on other screens it does
        // nothing.
        if (MainMenuScreen.instance.isActive)
            Application.Quit();
        else if (GameScreen.instance.isActive)
            GameScreen.instance.OnPauseBtnClick();
    }
}
