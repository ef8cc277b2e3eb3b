/// <summary>
/// Quest kinds and a quest record with type, target, reward and title code; progress is left out of
/// serialization and saved by QuestData instead.
/// </summary>
public enum QuestType
{
    BalanceCount,
    KickBirdsSession,
    KickBirdsTotal,
    HoldBirdsSession,
    HoldBirdsTotal
}

[System.Serializable]
public class Quest
{
    public QuestType type;
    public int target;
    public int reward;
    public string titleCode;

    [System.NonSerialized]
    public int progress;

    /// <summary>
    /// Reaching or passing target counts as done, so a target of 0 is complete from the start.
    /// </summary>
    public bool isCompleted => progress >= target;
    public bool isSessionQuest => type == QuestType.KickBirdsSession || type == QuestType.HoldBirdsSession;

    public string GetTitle()
    {
        return LocalizationDictionary.GetWords(titleCode);
    }

    public string GetValueString()
    {
        return progress + "/" + target;
    }
}
