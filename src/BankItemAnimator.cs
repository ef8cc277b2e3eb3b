/*
 * Plays the purchase result animations by setting the "succeed" or "fail" trigger on an Animator.
 * The Animator is fetched in Awake from the same GameObject, which must have one.
 */
using UnityEngine;

public class BankItemAnimator : MonoBehaviour
{
    private Animator animator;

    private const string PURCHASE_FAIL_TRIGGER = "fail";
    private const string PURCHASE_SUCCEED_TRIGGER = "succeed";

    private void Awake()
    {
        Initialize();
    }
    private void Initialize()
    {
        animator = GetComponent<Animator>();
    }

    public void PlayPurchaseFail()
    {
        animator.SetTrigger(PURCHASE_FAIL_TRIGGER);
    }
    public void PlayPurchaseSucceed()
    {
        animator.SetTrigger(PURCHASE_SUCCEED_TRIGGER);
    }
}
