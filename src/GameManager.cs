/*
 * Drives the game flow: a countdown start, then all subsystems start together, and stopping leads
 * into the game-over screen. It also holds static flags shared with the rest of the game. isPaused
 * is read each frame by bird movement, and restartAvailable is cleared and set by BirdPointManager
 * as seat points are reserved and freed. OnGameStart and OnGameStop let other scripts react
 * without references.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public static GameManager instance = null;

    /// <summary>
    /// False while any bird holds a seat point; PrepareForStart does nothing until all points are
    /// free again.
    /// </summary>
    public static bool restartAvailable { get; private set; }

    public static bool isPaused;

    public delegate void GameStart();
    public static event GameStart OnGameStart;

    public delegate void GameStop();
    public static event GameStop OnGameStop;

    public SwingState swingState;

    public bool isDebug;

    public static bool isInitialized
    {
        get { return instance != null; }
    }

    void Awake()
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
        restartAvailable = true;
        Application.targetFrameRate = 60;
    }
    
    public void PrepareForStart()
    {
        // When NeedToShowAD returns true, no countdown starts here.
        if (restartAvailable)
        {
            SwingBalancing.instance.ResetSwingBalancing();
            UITimer.instance.ResetInfo();

            bool willShowAD = ADSSessionTracker.instance.NeedToShowAD();
            if (!willShowAD)
            {
                GameScreen.instance.Countdown();
                SignOnCountdownEvent();
            }
        }
    }

    void SignOnCountdownEvent()
    {
        // StartGame unsubscribes itself, so one countdown starts the game only once.
        GameScreen.instance.OnCountdownOver += StartGame;
    }

    public void StartGame()
    {
        UnsignOnCountdownEvent();
        StartGameImmediately();
    }

    void UnsignOnCountdownEvent()
    {
        GameScreen.instance.OnCountdownOver -= StartGame;
    }

    public void StartGameImmediately()
    {
        Debug.Log("Start Game Immediately");
        // The swing is reset and started before birds spawn, so they never land on a stopped
        // swing.
        SwingBalancing.instance.StartWithReset();
        SwingState.instance.StartSwing();
        BirdController.instance.StartWork();
        BalanceTimer.instance.SetActive(true);
        SFX.instance.PlayStartGameSFX();
        NotifyAboutStartingGame();
    }

    void NotifyAboutStartingGame()
    {
        if(OnGameStart != null)
            OnGameStart();
    }

    public void StartWithCooldown()
    {
        GameScreen.instance.Countdown();
        SignOnCountdownEvent();
    }

    public void StopGame()
    {
        // The balance quest is registered first, then birds leave and the timer stops, then the
        // screens switch and listeners are told.
        RegisterCountOfBalances();
        StopControllers();
        ShowGameOverScreen();
        ShowScores();
        SFX.instance.PlayStopGameSFX();
        NotifyAboutStopGame();
    }

    void RegisterCountOfBalances()
    {
        QuestManager.instance.RegisterQuest(QuestType.BalanceCount);
    }

    public void StopControllers()
    {
        // Seated birds fly away here, which removes their influence and frees their points,
        // allowing a restart.
        BirdController.instance.AllBirdFlyToBorder();
        BalanceTimer.instance.SetActive(false);
    }

    void ShowGameOverScreen()
    {
        GameScreen.instance.HideAnim();
        GameOverScreen.instance.ShowAnim();
    }

    void ShowScores()
    {
        GameOverScreen.instance.ShowTransite();
    }

    void NotifyAboutStopGame()
    {
        if(OnGameStop != null)
            OnGameStop();
    }

    public static void SetAvailableRestart(bool status) => restartAvailable = status;

    #region Pausing

    /// <summary>
    /// Both levers are needed. timeScale 0 freezes timed waits, while isPaused stops bird movement,
    /// which advances per frame regardless of timeScale.
    /// </summary>
    public void SetPause(bool state)
    {
        isPaused = state;
        if (state)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
    }

    #endregion

    #region Debug

    /// <summary>
    /// Deletes every PlayerPrefs key, unlike Cleaner.HardReset, which removes only its listed keys.
    /// </summary>
    [ContextMenu("Clean up all keys")]
    void CleanAllKeys()
    {
        PlayerPrefs.DeleteAll();
    }

    void Log(string line)
    {
        if (isDebug)
            Debug.Log(line);
    }

    #endregion
}
