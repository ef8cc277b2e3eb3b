/*
 * A chain of quests saved in PlayerPrefs: the current index and its progress are stored under
 * prefKey plus two suffixes, and each change saves at once.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Quest Data", menuName = "ScrObs/Quest Data")]
public class QuestData : ScriptableObject
{
    const string INDEX_SUFFIX = "_INDEX";
    const string PROGRESS_SUFFIX = "_PROGRESS";

    public string prefKey;
    public Quest[] quests;

    int currentIndex;

    public Quest currentQuest => quests[currentIndex];

    public void Load()
    {
        // The stored index must stay below quests.Length, or currentQuest throws.
        currentIndex = PrefsWorker.LoadInt(prefKey + INDEX_SUFFIX);
        currentQuest.progress = PrefsWorker.LoadInt(prefKey + PROGRESS_SUFFIX);
    }

    public void AddProgress()
    {
        currentQuest.progress++;
        Save();
    }

    public void ResetProgress()
    {
        currentQuest.progress = 0;
        Save();
    }

    public void SetNextQuest()
    {
        // The chain wraps, so with three quests index 2 moves to 0.
        currentIndex = (currentIndex + 1) % quests.Length;
        ResetProgress();
    }

    public void Reset()
    {
        currentIndex = 0;
        ResetProgress();
    }

    void Save()
    {
        PlayerPrefs.SetInt(prefKey + INDEX_SUFFIX, currentIndex);
        PlayerPrefs.SetInt(prefKey + PROGRESS_SUFFIX, currentQuest.progress);
    }
}
