/*
 * Wraps Unity Ads in one scene-wide instance. Start initializes the service with the test or work
 * ID for the current mode. Each show call first records why the video was requested in lastResult,
 * then either plays the video or completes at once. Completion goes through Reward, which runs the
 * shared StartSession step and then the DoubleMoneyReward step. Failure goes through ADSFailed,
 * which runs only the shared step. Both clear lastResult to None, so every request must set it
 * first.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ADS : MonoBehaviour
{
    public static ADS instance = null;

    public int testID;
    public int workID;

    [Space(6)]
    public ADSWorkMode mode;

    /// <summary>
    /// Purpose of the pending video. Reward and ADSFailed read it when the ad ends, then reset it
    /// to None.
    /// </summary>
    private ADSResult lastResult;

    private void Awake()
    {
        CreateSingleton();
    }

    private void CreateSingleton()
    {
        instance = this;
    }

    void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        if (mode == ADSWorkMode.ADS_TestMode)
        {
            Advertisement.Initialize(testID.ToString());
        }
        else if (mode == ADSWorkMode.ADS_WorkMode)
        {
            Advertisement.Initialize(workID.ToString());
        }

        ADBlock.Initialize();
    }

    public void ShowSkippedVideo(ADSResult _result)
    {
        lastResult = _result;

        // A purchased ad block or the off mode skips the video and grants the reward directly, so
        // the caller's flow still continues.
        if (ADBlock.isBlocked || mode == ADSWorkMode.ADS_OffMode)
        {
            Reward();
            return;
        }

        if (CanNotShowADS())
        {
            return;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(options);
    }

    private bool CanNotShowADS()
    {
        // Failing here routes through ADSFailed, so a StartSession request still starts the game
        // even when no ad can play.
        if (!Advertisement.isInitialized || (Advertisement.isInitialized && !Advertisement.IsReady()))
        {
            ADSFailed();
            return true;
        }

        return false;
    }

    public void ShowUnskippedVideo(ADSResult _result)
    {
        lastResult = _result;

        // Unlike ShowSkippedVideo, this ignores ADBlock.isBlocked; only the off mode bypasses the
        // rewarded video.
        if (mode == ADSWorkMode.ADS_OffMode)
        {
            Reward();
            return;
        }

        if (CanNotShowADS())
        {
            return;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }


    public void HandleShowResult(ShowResult result)
    {
        // Finished and Skipped both go through Reward; Failed goes through ADSFailed, which grants
        // only the StartSession step.
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            Reward();
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
            Reward();
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
            ADSFailed();
        }
    }

    private void Reward()
    {
        DoCommonReward();

        switch (lastResult)
        {
            case ADSResult.DoubleMoneyReward:
                GetDoubleMoneyReward();
                break;

            default:
                break;
        }

        lastResult = ADSResult.None;
    }

    private void GetDoubleMoneyReward()
    {
        ScoresToMoneyConverter.instance.SetDoubleMultiplicator();
        GameOverScreen.instance.SetupCoinsValue();

        ADSSessionTracker.instance.Reset();
    }

    private void ADSFailed()
    {
        DoCommonReward();

        lastResult = ADSResult.None;
    }

    private void DoCommonReward()
    {
        switch (lastResult)
        {
            case ADSResult.StartSession:
                GameManager.instance.StartWithCooldown();
                break;
        }
    }


    [ContextMenu("Reset blocker")]
    public void ResetADBlock()
    {
        ADBlock.Reset();
    }
}
