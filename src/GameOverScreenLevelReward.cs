/*
 * Controls the level-up popup with one animator bool, which it starts false in Awake. Every Show
 * call also grants proMoneyReward through Bank, so each call pays again.
 */
using UnityEngine;

public class GameOverScreenLevelReward : MonoBehaviour
{
    Animator animator;

    const string BOOLLEAN_NAME = "popup";
    const bool SHOWN = true;
    const bool HIDDEN = false;

    public int proMoneyReward = 10;

    void Awake()
    {
        Initialize();
        Hide();
    }

    void Initialize()
    {
        animator = GetComponent<Animator>();
    }

    public void Show()
    {
        RewardPlayer();
        animator.SetBool(BOOLLEAN_NAME, SHOWN);
    }

    void RewardPlayer()
    {
        Bank.AddProMoney(proMoneyReward);
    }

    public void Hide()
    {
        animator.SetBool(BOOLLEAN_NAME, HIDDEN);
    }
}
