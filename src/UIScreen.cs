/*
 * Base class for animated screens. ShowAnim and HideAnim fire the "show" and "hide" animator
 * triggers only when the screen's hidden flag allows it, so repeated calls do nothing. isActive
 * follows the same flag.
 */
using UnityEngine;

public class UIScreen : MonoBehaviour
{
    public Animator anim;

    public bool isActive { get; protected set; }
    bool isShown { get; set; }
    bool isNotShown { get { return !isShown; } }

    /// <summary>
    /// Empty by default. InterfaceManager calls it once after instantiating each screen.
    /// </summary>
    public virtual void Initialize()
    {

    }

    public virtual void ShowAnim()
    {
        if (isNotShown)
        {
            isShown = true;
            anim.SetTrigger("show");
            isActive = true;
        }
    }

    public virtual void HideAnim()
    {
        if (isShown)
        {
            isShown = false;
            anim.SetTrigger("hide");
            isActive = false;
        }
    }

    public virtual void HideImmediately()
    {
        // Fires only the trigger. isShown stays unchanged, so after this call ShowAnim is still
        // ignored and HideAnim still fires "hide".
        anim.SetTrigger("hidden");
    }
}
