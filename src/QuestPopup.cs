/*
 * Fills the quest popup: the finished quest's title and "+reward", then the next quest's title and
 * "progress/target".
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestPopup : MonoBehaviour
{
    public Text completedTitleField;
    public Text rewardField;

    [Space(6)]
    public Text newTitleField;
    public Text newValueField;

    public void Setup(Quest oldQuest, Quest newQuest)
    {
        completedTitleField.text = oldQuest.GetTitle();
        rewardField.text = "+" + oldQuest.reward;

        newTitleField.text = newQuest.GetTitle();
        newValueField.text = newQuest.GetValueString();
    }
}
