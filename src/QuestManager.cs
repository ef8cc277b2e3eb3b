/*
 * Holds two quest chains. A registered event advances each current quest of that type; a
 * completed quest pays its reward and is replaced by the next one of its chain. Session quests
 * count from zero again with each round.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public static QuestManager instance;

    public QuestData firstQuest;
    public QuestData secondQuest;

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
        GameManager.OnGameStart += ResetSessionQuests;
    }

    void OnDisable()
    {
        GameManager.OnGameStart -= ResetSessionQuests;
    }

    void ResetSessionQuests()
    {
        ResetSessionQuest(firstQuest);
        ResetSessionQuest(secondQuest);
    }

    void ResetSessionQuest(QuestData questData)
    {
        if (questData.currentQuest.isSessionQuest)
            questData.ResetProgress();
    }

    public Quest GetFirstQuestData()
    {
        return firstQuest.currentQuest;
    }

    public Quest GetSecondQuestData()
    {
        return secondQuest.currentQuest;
    }

    public void RegisterQuest(QuestType type)
    {
        RegisterQuest(firstQuest, type);
        RegisterQuest(secondQuest, type);
    }

    void RegisterQuest(QuestData questData, QuestType type)
    {
        Quest quest = questData.currentQuest;
        if (quest.type != type) return;

        questData.AddProgress();

        if (quest.isCompleted)
            CompleteQuest(questData, quest);
    }

    void CompleteQuest(QuestData questData, Quest quest)
    {
        Bank.AddSimpleMoney(quest.reward);
        questData.SetNextQuest();
        InterfaceManager.instance.ShowQuestPopup(quest, questData.currentQuest);
    }
}
