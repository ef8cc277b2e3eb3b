/*
 * Hides its own object when the current animation clip on layer 0 ends. Disabling cancels the
 * pending hide, so each enable schedules a fresh one.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupText : MonoBehaviour
{
    public Animator animator;
    public Text popupText;

    private void OnEnable()
    {
        AnimatorClipInfo[] clips = animator.GetCurrentAnimatorClipInfo(0);

        Invoke("Deactivate", clips[0].clip.length);
    }

    private void OnDisable()
    {
        CancelInvoke();
    }


    public void SetText(string text)
    {
        popupText.text = text;
    }

    private void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
