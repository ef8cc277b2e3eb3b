/*
 * Builds the whole UI at startup. In Start, it instantiates each screen prefab under this object,
 * calls Initialize on each one, and shows the screen at defaultScreenIndex. Other screens mostly
 * set their static instances in Initialize, so those instances are available only after this Start
 * has run. defaultScreenIndex must be a valid index into screens.
 */
using UnityEngine;

public class InterfaceManager : MonoBehaviour
{
    public static InterfaceManager instance = null;

    public UIScreen[] screens;
    UIScreen[] currentScreens;
    Transform screensParent;

    [Space(6)]
    public int defaultScreenIndex;

    [Space(6)]
    public QuestPopup questPopupPref;

    void Awake()
    {
        CreateSingleton();
        Initialize();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void Initialize()
    {
        screensParent = transform;
    }

    void Start()
    {
        CreateScreens();
        TurnOnDefaultScreen();
    }

    void CreateScreens()
    {
        currentScreens = new UIScreen[screens.Length];

        for (int i = 0; i < screens.Length; i++)
        {
            currentScreens[i] = Instantiate(screens[i], screensParent);
            currentScreens[i].Initialize();
        }
    }

    void TurnOnDefaultScreen()
    {
        currentScreens[defaultScreenIndex].ShowAnim();
    }

    public void ShowQuestPopup(Quest oldQuest, Quest newQuest)
    {
        // A new popup is instantiated for every call, so popups stack if several quests change at
        // once.
        QuestPopup popup = Instantiate(questPopupPref, transform);
        popup.Setup(oldQuest ,newQuest);
    }
}
