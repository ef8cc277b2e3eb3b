/*
 * Every level takes levelExperience scores. A level holds its last score, so with 100 per level
 * 100 is still level 1 and 101 is level 2, as GameOverScreen compares with ">".
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;

    public static int playerExperienceScores => instance.experience.value;

    public IntScoresValue experience;
    public int levelExperience = 100;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    public int GetLevel()
    {
        return GetLevelFromScores(playerExperienceScores);
    }

    public int GetLevelFromScores(int scores)
    {
        return Mathf.Max(1, (scores + levelExperience - 1) / levelExperience);
    }

    public int GetNextLevelExperience()
    {
        return GetLevel() * levelExperience;
    }

    public float GetLevelScoresNormalized()
    {
        return GetLevelScoresNormalizedFromScores(playerExperienceScores);
    }

    public float GetLevelScoresNormalizedFromScores(int scores)
    {
        int levelStart = (GetLevelFromScores(scores) - 1) * levelExperience;
        return (float)(scores - levelStart) / levelExperience;
    }

    public void AddPlayerExperience(int scores)
    {
        experience.Add(scores);
    }
}
