/*
 * Shows and hides the platform and the swing together, tracking visibility in isShown. Repeated
 * Show or Hide calls therefore do not retrigger their animations. The platform-only methods bypass
 * that guard and leave isShown unchanged.
 */
using UnityEngine;

public class BaseObjects : MonoBehaviour
{
    public static BaseObjects instance;

    public Swing swing;
    public EnvironmentController environmentController;

    public bool isShown { get; private set; }
    private bool isHidden { get { return !isShown; } }

    private void Awake()
    {
        CreateSingleton();
    }

    private void CreateSingleton()
    {
        instance = this;
    }

    public void Show()
    {
        if (isShown == false)
        {
            environmentController.ShowPlatform();
            swing.ShowSwing();
            SetVisible(true);
        }
    }

    private void SetVisible(bool visible)
    {
        isShown = visible;
    }

    

    public void ShowOnlyPlatform()
    {
        environmentController.ShowPlatform();
    }

    public void HideOnlyPlatform()
    {
        environmentController.HidePlatform();
    }



    public void Hide()
    {
        if (isShown == true)
        {
            environmentController.HidePlatform();
            swing.HideSwing();
            SetVisible(false);
        }
    }
}
