/*
 * Shows a round's elapsed time as m:ss while the swing plays and the game is not paused; ResetInfo
 * zeroes it, and it counts separately from BalanceTimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITimer : MonoBehaviour
{
    public static UITimer instance;

    public Text timerText;

    float time;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    public void ResetInfo()
    {
        time = 0;
        ShowTime();
    }

    void Update()
    {
        if (SwingState.IsPlaying && !GameManager.isPaused)
        {
            time += Time.deltaTime;
            ShowTime();
        }
    }

    void ShowTime()
    {
        timerText.text = BalanceTimer.ToTimeString((int)time);
    }
}
