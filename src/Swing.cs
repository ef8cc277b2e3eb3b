/*
 * Plays the swing's show and hide animations by setting Animator triggers; Awake fetches the
 * Animator from this object.
 */
using UnityEngine;

public class Swing : MonoBehaviour
{
    private Animator animator;

    private const string SHOW_TRIGGER_NAME = "show";
    private const string HIDE_TRIGGER_NAME = "hide";

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void ShowSwing()
    {
        animator.SetTrigger(SHOW_TRIGGER_NAME);
    }

    public void HideSwing()
    {
        animator.SetTrigger(HIDE_TRIGGER_NAME);
    }
}
