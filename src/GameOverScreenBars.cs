/*
 * Animates two experience sliders. PreSetupBars sets both to the player's current fill.
 * ShowTransiteLevelAnimation fills the new bar up to full and then empties both, while
 * ShowExperienceAnimation moves the new bar from one fill to another. A shared isBusy flag and the
 * shared start and end fields allow only one animation at a time. The returned Coroutine lets the
 * caller yield until it finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameOverScreenBars : MonoBehaviour
{
    const float END_BAR_VALUE = 1;

    public Slider oldExperienceBar;
    public Slider newExperienceBar;

    public float transitionDuration;

    float oldValueNormalzed;
    float newValueMormalized;

    /// <summary>
    /// While it is true, both start methods return null without touching the bars; a caller that
    /// yields on null waits only one frame.
    /// </summary>
    bool isBusy;

    public void PreSetupBars()
    {
        float levelScoresNormalized = LevelManager.instance.GetLevelScoresNormalized();
        oldExperienceBar.value = levelScoresNormalized;
        newExperienceBar.value = levelScoresNormalized;
    }

    public Coroutine ShowTransiteLevelAnimation(float fromValueNormalized)
    {
        if (!isBusy)
        {
            oldValueNormalzed = fromValueNormalized;
            isBusy = true;
            return StartCoroutine(TransiteAnimationAsync());
        }
        else
        {
            return null;
        }
    }

    IEnumerator TransiteAnimationAsync()
    {
        float transitionNormalized = 0;

        // The loop applies the value before adding the step, so the last value drawn is still
        // below 1 before both bars are set to 0.
        while (transitionNormalized < 1)
        {
            yield return null;
            ApplyFillingInToValue(transitionNormalized, END_BAR_VALUE);

            transitionNormalized += GetStep();
        }

        oldExperienceBar.value = 0;
        newExperienceBar.value = 0;
        isBusy = false;
    }

    void ApplyFillingInToValue(float transitionNormalized, float toValue)
    {
        float newBarValue = Mathf.Lerp(oldValueNormalzed, toValue, transitionNormalized);
        newExperienceBar.value = newBarValue;
    }

    /// <summary>
    /// Scaled time is used, so with Time.timeScale at 0 the bars do not move. For example, a
    /// duration of 0.5 at 60 frames per second gives a step of about 0.033, which takes about 30
    /// frames. A duration of 0 makes the step infinite, and the animation ends after one frame.
    /// </summary>
    float GetStep()
    {
        return Time.deltaTime / transitionDuration;
    }

    public Coroutine ShowExperienceAnimation(float fromValueNormalized, float toValueNormalized)
    {
        if (!isBusy)
        {
            oldValueNormalzed = fromValueNormalized;
            newValueMormalized = toValueNormalized;
            isBusy = true;
            return StartCoroutine(ExperienceAnimation());
        }
        else
        {
            return null;
        }
    }

    IEnumerator ExperienceAnimation()
    {
        float transitionNormalized = 0;

        while (transitionNormalized < 1)
        {
            yield return null;
            ApplyFillingInToValue(transitionNormalized, newValueMormalized);

            transitionNormalized += GetStep();
        }

        // The end value is applied explicitly here, so the bar lands exactly on the target even
        // though the loop stops before reaching 1.
        transitionNormalized = 1;
        ApplyFillingInToValue(transitionNormalized, newValueMormalized);

        isBusy = false;
    }
}
