/*
 * A singleton that loads every registered persistent value in Awake and can wipe them all. A
 * second instance removes only this component, not its GameObject. HardReset, also run from the
 * Inspector context menu, resets each value group and deletes the listed PlayerPrefs keys. Score
 * and achievement values get true in their Reset calls, while integer values and quests are reset
 * without arguments.
 */
using UnityEngine;

public class Cleaner : MonoBehaviour
{
    public static Cleaner instance = null;

    public IntegerValue[] intValues;
    public IntScoresValue[] intScoresValues;
    public QuestData[] questDatas;
    public AchValue[] achValues;

    [Space(6)]
    [Header("Prefs to RESET")]
    public string[] prefKeys;

    private void Awake()
    {
        CreateSingleton();
        LoadAll();
    }

    private void CreateSingleton()
    {
        if (instance == null)
            instance = this;
        else
            Destroy(this);
    }

    public void LoadAll()
    {
        for (int i = 0; i < intValues.Length; i++)
        {
            intValues[i].Load();
        }
        for (int i = 0; i < intScoresValues.Length; i++)
        {
            intScoresValues[i].Load();
        }
        for (int i = 0; i < questDatas.Length; i++)
        {
            questDatas[i].Load();
        }
        for (int i = 0; i < achValues.Length; i++)
        {
            achValues[i].Load();
        }
    }

    [ContextMenu("Reset all keys")]
    public void HardReset()
    {
        for (int i = 0; i < intValues.Length; i++)
        {
            intValues[i].Reset();
        }
        for (int i = 0; i < intScoresValues.Length; i++)
        {
            intScoresValues[i].Reset(true);
        }
        for (int i = 0; i < questDatas.Length; i++)
        {
            questDatas[i].Reset();
        }
        for (int i = 0; i < achValues.Length; i++)
        {
            achValues[i].Reset(true);
        }

        for (int i = 0; i < prefKeys.Length; i++)
        {
            // Only existing keys are deleted.
            if (PlayerPrefs.HasKey(prefKeys[i]))
                PlayerPrefs.DeleteKey(prefKeys[i]);
        }
    }
}
