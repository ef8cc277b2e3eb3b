/*
 * Sums the current round's scores, zeroed at each game start, and shows a "+N" popup for each
 * award.
 */
using UnityEngine;

public class SessionScores : MonoBehaviour
{
    public static SessionScores instance;

    /// <summary>
    /// Static, so other code reads the total without the instance, and it holds after the round
    /// until the next game start.
    /// </summary>
    public static int totalScores { get; private set; }

    public int kickScores = 1;
    public int flyAwayScores = 1;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void OnEnable()
    {
        GameManager.OnGameStart += ResetScores;
    }

    void OnDisable()
    {
        GameManager.OnGameStart -= ResetScores;
    }

    void ResetScores()
    {
        totalScores = 0;
    }

    public void AddKickingBirdScores()
    {
        AddScores(kickScores);
    }

    public void AddBirdFlyingAwayScores()
    {
        AddScores(flyAwayScores);
    }

    void AddScores(int scores)
    {
        totalScores += scores;
        ShowPopup(scores);
    }

    void ShowPopup(int scores)
    {
        GameObject popup = ScorePopup.GetAvailable();
        // With no free popup the score still counts; only the display is skipped.
        if (popup == null) return;

        popup.GetComponent<PopupText>().SetText("+" + scores);
        popup.SetActive(true);
    }
}
