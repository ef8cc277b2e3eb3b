/*
 * Runs the pause menu. Each time it opens, it fills two quest rows from QuestManager. Continue
 * returns to the game screen and starts the countdown, which is what actually unpauses the game.
 * Menu unpauses right away, stops the controllers and the swing balancing, and opens the main
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreen : UIScreen
{
    public static PauseScreen instance;

    [Space(6)]
    public QuestVisualData questField1;
    public QuestVisualData questField2;

    public override void Initialize()
    {
        base.Initialize();
        instance = this;
    }

    public override void ShowAnim()
    {
        // The quest texts are refreshed before the animation starts, so the screen never shows
        // progress left from a previous pause.
        InitializeTextFields();
        base.ShowAnim();
    }

    void InitializeTextFields()
    {
        Quest quest1 = QuestManager.instance.GetFirstQuestData();
        questField1.SetText(quest1);

        Quest quest2 = QuestManager.instance.GetSecondQuestData();
        questField2.SetText(quest2);
    }

    public void OnContinueBtnClick()
    {
        HideAnim();
        GameScreen.instance.ShowAnim();
        // The game stays paused here, because GameScreen's countdown clears the pause only when it
        // ends.
        GameScreen.instance.Countdown();
        SFX.instance.PlayClickSFX();
    }

    public void OnMenuBtnClick()
    {
        HideAnim();

        // The pause is cleared before the controllers are stopped and the balancing is reset on
        // the way back to the menu.
        GameManager.instance.SetPause(false);
        GameManager.instance.StopControllers();
        SwingBalancing.instance.StopSwinging();
        SwingBalancing.instance.ResetSwingBalancing();

        MainMenuScreen.instance.ShowAnim();
        SFX.instance.PlayClickSFX();
        SFX.instance.PlayExitToMenuSFX();
    }

    /// <summary>
    /// Serializable, so the two text references can be assigned in the inspector for each quest
    /// row.
    /// </summary>
    [System.Serializable]
    public struct QuestVisualData
    {
        public Text title;
        public Text value;

        public void SetText(Quest currentQuest)
        {
            title.text = currentQuest.GetTitle();
            value.text = currentQuest.GetValueString();
        }
    }
}
