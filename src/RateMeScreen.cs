/*
 * Asks the player to leave a review. The screen appears only when RateMeScreenLoaderInfo says it
 * is needed, no review has been recorded, and enough time has passed. "Never" and "Review" record
 * the review permanently; "Later" clears the need and restarts the waiting time.
 */
using UnityEngine;

public class RateMeScreen : UIScreen
{
    public static RateMeScreen instance;

    RateMeScreenLoaderInfo loaderInfo;

    public string url = "https://reviews.example/game";

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    /// <summary>
    /// Builds the loader, which loads the stored review flag into its static properties and writes
    /// a first last-view time if none exists. The base Initialize is not called.
    /// </summary>
    public override void Initialize()
    {
        SetupInfo();
    }

    void SetupInfo()
    {
        loaderInfo = new RateMeScreenLoaderInfo();
        loaderInfo.Initialize();
    }

    public override void ShowAnim()
    {
        if (RateMeScreenLoaderInfo.needToShow && !RateMeScreenLoaderInfo.reviewWasDone && RateMeScreenLoaderInfo.didNotShowLongTime)
            base.ShowAnim();
    }

    public void OnNeverBtnClick()
    {
        loaderInfo.RememberThatReviewWasDone();
        HideAnim();
    }

    public void OnLaterBtnClick()
    {
        // Reset sets needToShow to false and stores the current time, so didNotShowLongTime stays
        // false for more than a minute afterwards.
        loaderInfo.Reset();
        HideAnim();
    }

    public void OnReviewBtnClick()
    {
        Application.OpenURL(url);

        loaderInfo.RememberThatReviewWasDone();
        HideAnim();
    }

    public override void HideAnim()
    {
        base.HideAnim();
    }

    #region DEV mode test functions

    [ContextMenu("Reset REVIEW info")]
    private void ResetInfo()
    {
        // Only the stored key is deleted; the static reviewWasDone keeps its value until the
        // loader loads again.
        RateMeScreenLoaderInfo loader = new RateMeScreenLoaderInfo();
        loader.ResetReviewKey();
    }

    #endregion
}
