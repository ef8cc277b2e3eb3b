/*
 * Runs the end-of-session screen. When shown, it captures the player's experience, the level
 * threshold and the session scores, resets the bars and fills the time and coin texts. It then
 * starts a poll that refreshes the level label. ShowTransite, called separately, adds the session
 * experience to the player and animates the bars through GameOverScreenBars, inserting a full-bar
 * animation and the level-reward popup when a level is crossed. Hiding saves the session money and
 * stops every coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreen : UIScreen
{
    public static GameOverScreen instance;

    public GameOverScreenLevelReward levelRewardPopup;

    [Space(6)]
    public Text timeText;
    public GameObject recordIcon;
    public Text coinsReceivedField;
    public Text levelField;
    public Button doubleMoneyBtn;

    /// <summary>
    /// Taken from the same GameObject in Initialize, so a GameOverScreenBars component must sit
    /// next to this screen.
    /// </summary>
    GameOverScreenBars experienceBars;
    int currentExperience;
    int nextLevelExperience;
    int sessionExperience;

    public override void Initialize()
    {
        base.Initialize();
        experienceBars = GetComponent<GameOverScreenBars>();
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    /// <summary>
    /// The score variables are captured before the base animation runs, so a later ShowTransite
    /// works from the values that were current when the screen opened.
    /// </summary>
    public override void ShowAnim()
    {
        PreSetupScreen();
        StartObserveLevel();
        base.ShowAnim();
        SendTimeStatistics();
    }

    void PreSetupScreen()
    {
        levelRewardPopup.Hide();
        doubleMoneyBtn.interactable = true;
        InitializeScoreVariables();
        PreSetupBars();
        SetupTimeValue();
        SetupCoinsValue();
    }

    /// <summary>
    /// These snapshots are read by ShowTransiteAsync; if it ran before ShowAnim, it would use zeros
    /// or values left from the previous session.
    /// </summary>
    void InitializeScoreVariables()
    {
        currentExperience = LevelManager.playerExperienceScores;
        nextLevelExperience = LevelManager.instance.GetNextLevelExperience();
        sessionExperience = SessionScores.totalScores;
    }

    void PreSetupBars()
    {
        experienceBars.PreSetupBars();
    }

    void SetupTimeValue()
    {
        timeText.text = BalanceTimer.instance.GetSessionBalancingTimeString()
            + "/"
            + BalanceTimer.instance.GetRecordBalancingTimeString();

        recordIcon.SetActive(BalanceTimer.isNewRecord);
    }

    public void SetupCoinsValue()
    {
        coinsReceivedField.text = Bank.instance.sessionMoney.ToString();
    }

    public void ShowTransite()
    {
        StartCoroutine(ShowTransiteAsync());
    }

    IEnumerator ShowTransiteAsync()
    {
        // The old normalized value is read before AddPlayerExperience, so it still describes the
        // bar at the start of the session.
        int newExperienceScores = currentExperience + sessionExperience;
        float oldExperienceNormalized = LevelManager.instance.GetLevelScoresNormalized();
        LevelManager.instance.AddPlayerExperience(sessionExperience);

        // If player has reached the next level
        if (newExperienceScores > nextLevelExperience)
        {
            // The check is strict. For example, with 90 current, 30 session and 100 needed, 120
            // crosses the threshold, while exactly 100 takes the simple path.
            RegisterNewLevel(newExperienceScores);

            Coroutine rourineToEnd = experienceBars.ShowTransiteLevelAnimation(oldExperienceNormalized);
            yield return rourineToEnd;

            // After the level-up animation, both bars have been reset to 0, so the second
            // animation starts filling from empty.
            oldExperienceNormalized = 0;
            ShowNewLevelPopup();
        }

        // The fill is measured against the new total. In the example, 120 is placed within the
        // level that it now belongs to.
        float newExperienceNormalized = LevelManager.instance.GetLevelScoresNormalizedFromScores(newExperienceScores);
        Coroutine routineToNew = experienceBars.ShowExperienceAnimation(oldExperienceNormalized, newExperienceNormalized);
        yield return routineToNew;
    }

    private void ShowNewLevelPopup()
    {
        levelRewardPopup.Show();
        SFX.instance.PlayNextLevelSFX();
    }

    private void RegisterNewLevel(int newExperienceScores)
    {
        int newLevel = LevelManager.instance.GetLevelFromScores(newExperienceScores);
        CustomAnalitics.RegisterPlayerLevel(newLevel);

        // The level passed on is one less than the newly reached level.
        RateMeScreenLoaderInfo.SetNeedByLevel(newLevel - 1);
    }

    void StartObserveLevel()
    {
        // This also stops a ShowTransite animation that is still running.
        StopAllCoroutines();
        StartCoroutine(ObserveLevelAsync());
    }

    IEnumerator ObserveLevelAsync()
    {
        WaitForSeconds timer = new WaitForSeconds(0.2f);

        while (true)
        {
            int level = LevelManager.instance.GetLevel();
            levelField.text = level.ToString();
            yield return timer;
        }
    }

    void SendTimeStatistics()
    {
        CustomAnalitics.RegisterSessionTime(BalanceTimer.sessionBalancingTime);
    }

    public void OnMainMenuBtnClick()
    {
        HideAnim();

        GameManager.instance.StopControllers();
        SwingBalancing.instance.ResetSwingBalancing();

        MainMenuScreen.instance.ShowAnim();
        SFX.instance.PlayClickSFX();
        SFX.instance.PlayExitToMenuSFX();
    }

    /// <summary>
    /// Session money is saved on every hide, whether the player leaves for the menu or repeats the
    /// session.
    /// </summary>
    public override void HideAnim()
    {
        Bank.instance.SaveSessionMoney();
        StopAllCoroutines();
        base.HideAnim();
    }

    public void OnRepeatBtnClick()
    {
        HideAnim();

        GameManager.instance.PrepareForStart();
        GameScreen.instance.ShowAnim();

        SFX.instance.PlayClickSFX();
    }

    public void OnDoubleCoinsBtnClick()
    {
        ADS.instance.ShowUnskippedVideo(ADSResult.DoubleMoneyReward);
        // The button is disabled as soon as the video is requested and is enabled again only in
        // PreSetupScreen on the next show.
        doubleMoneyBtn.interactable = false;
        SFX.instance.PlayClickSFX();
    }
}
