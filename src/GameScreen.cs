/*
 * Holds the in-game HUD. A countdown shows "ready" and "go" texts and then unpauses the game
 * manager. Listeners of OnCountdownOver are notified at the same point. Pausing hides the HUD and
 * opens the pause screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameScreen : UIScreen
{
    public static GameScreen instance;

    public delegate void CountdownEvent();
    public event CountdownEvent OnCountdownOver;

    public Text countdownText;
    public Button pauseBtn;

    public override void Initialize()
    {
        base.Initialize();
        instance = this;
    }

    public void OnPauseBtnClick()
    {
        HideAnim();

        GameManager.instance.SetPause(true);
        PauseScreen.instance.ShowAnim();

        SFX.instance.PlayClickSFX();
    }

    public void Countdown()
    {
        // The coroutine is started by name so that StopCoroutine with the same string can cancel a
        // countdown that is still running before a new one begins.
        StopCoroutine("CountdownAsync");
        StartCoroutine("CountdownAsync");
    }

    IEnumerator CountdownAsync()
    {
        // The pause button stays disabled for the whole countdown and is enabled again only after
        // the game is unpaused.
        SetActivePauseBtn(false);

        countdownText.text = LocalizationDictionary.GetWords("ID_READY");
        // Realtime waits ignore Time.timeScale, so the countdown still advances while the game is
        // paused. In total it lasts 1.5 seconds.
        yield return new WaitForSecondsRealtime(1);

        countdownText.text = LocalizationDictionary.GetWords("ID_GO");
        yield return new WaitForSecondsRealtime(0.5f);

        countdownText.text = string.Empty;
        GameManager.instance.SetPause(false);
        NotifyAboutOveringCountdown();

        SetActivePauseBtn(true);
    }

    void NotifyAboutOveringCountdown()
    {
        if (OnCountdownOver != null)
            OnCountdownOver();
    }

    void SetActivePauseBtn(bool isActive)
    {
        pauseBtn.interactable = isActive;
    }
}
