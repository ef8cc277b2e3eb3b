// Plays the game as a person would, for the host and the tests: runs frames, feeds input, presses buttons
// and context-menu items on the live objects, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Player
{
    /// <summary>
    /// This is a fixed simulated step of 1/60. Wait(1) runs 60 frames whatever the wall clock does.
    /// </summary>
    public const float FRAME = 1f / 60;
    /// <summary>
    /// Press and AddParts use these flags, so non-public click handlers are found too.
    /// </summary>
    const BindingFlags METHODS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    // Buttons that the game makes non-interactable: their methods are refused then.
    static readonly Dictionary<string, string> buttonFields = new Dictionary<string, string>
    {
        { "GameScreen.OnPauseBtnClick", "pauseBtn" },
        { "GameOverScreen.OnDoubleCoinsBtnClick", "doubleMoneyBtn" }
    };

    // Buttons that the game hides (a shop item's, by their objects' names): their methods are refused then.
    static readonly Dictionary<string, string> buttonObjects = new Dictionary<string, string>
    {
        { "OnBuyBtnClick", "Buy Button" },
        { "OnApplyBtnClick", "Apply Button" }
    };

    /// <summary>
    /// Frame takes one entry per frame, so a scripted touch lasts as many frames as it has entries.
    /// </summary>
    readonly Queue<Touch?> touchScript = new Queue<Touch?>();
    /// <summary>
    /// The stopwatch starts with the Player. WaitForFrameTime measures wall time against the
    /// engine's clock from this point.
    /// </summary>
    readonly Stopwatch clock = Stopwatch.StartNew();

    public bool realTime;
    /// <summary>
    /// This keeps the last gesture other than None, so it survives the frames where none is
    /// detected.
    /// </summary>
    public string lastGesture = "None";

    public Player(string timeUrl)
    {
        GameScene.Build(timeUrl);
        // One frame runs before any command.
        Frame();
    }

    public void Frame()
    {
        // The touch list is emptied each frame, so a scripted touch is seen for exactly one frame.
        // Input is set before the frame and the gesture is read after it.
        Input.touches.Clear();
        if (touchScript.Count > 0 && touchScript.Dequeue() is Touch touch)
            Input.touches.Add(touch);

        EngineLoop.RunFrame(FRAME);
        if (AndroidGestures.gestureType != GestureType.None)
            lastGesture = AndroidGestures.gestureType.ToString();
        if (realTime)
            WaitForFrameTime();
    }

    void WaitForFrameTime()
    {
        // This is the engine clock minus wall time, in milliseconds. If the engine reads 2.0 s and
        // the stopwatch 1.95 s, the method sleeps 50 ms; when the engine is behind, it does not
        // sleep.
        double due = Time.realtimeSinceStartup * 1000 - clock.Elapsed.TotalMilliseconds;
        if (due > 0)
            System.Threading.Thread.Sleep((int)due);
    }

    public void Wait(float seconds)
    {
        // The frame count is seconds / FRAME rounded. For example, 0.5 gives 30 frames and 0.01
        // gives 1.
        for (int i = 0; i < Math.Round(seconds / FRAME); i++)
            Frame();
    }

    /// <summary>Runs one typed command, then at least one frame (a touch: all of its frames); returns what it prints.</summary>
    public string Run(string line)
    {
        // Missing arguments make the indexing below throw. Numbers parse with the invariant
        // culture, so "0.5" is read the same everywhere.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return string.Empty;

        string output = string.Empty;
        switch (words[0])
        {
            case "press": output = Press(words[1], words.Length > 2 ? int.Parse(words[2]) : 0); break;
            case "slider": output = MoveSlider(words[1], Number(words[2])); break;
            case "axis": Input.axes["Horizontal"] = Number(words[1]); break;
            case "tilt": Input.acceleration = new Vector3(Number(words[1]), 0, 0); break;
            case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(words[1], true)); break;
            case "click": Click(new Vector2(Number(words[1]), Number(words[2]))); break;
            case "clickobj": output = ClickObject(words[1], words.Length > 2 ? int.Parse(words[2]) : 0); break;
            // A touch is Began, one Stationary frame, then Ended. Hold uses the given seconds ÷
            // FRAME, truncated, as its middle frames, and swipe defaults to 18.
            case "touch": Touches(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[1]), Number(words[2])), 1, TouchPhase.Stationary); break;
            case "swipe": Touches(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])), words.Length > 5 ? (int)(Number(words[5]) / FRAME) : 18, TouchPhase.Moved); break;
            case "hold": Touches(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[1]), Number(words[2])), (int)(Number(words[3]) / FRAME), TouchPhase.Stationary); break;
            // Wait, show and quit return here and skip the frame loop below.
            case "wait": Wait(Number(words[1])); return string.Empty;
            case "show": return Show();
            case "quit": Application.Quit(); return string.Empty;
            default: return "unknown command: " + words[0];
        }
        // At least one frame runs, then the loop keeps going until the touch script drains. A
        // default swipe takes 1 + 18 + 1 = 20 frames.
        do
            Frame();
        while (touchScript.Count > 0);
        return output;
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    #region Commands

    /// <summary>
    /// The match is on the exact type name, so subclasses do not count. The position in
    /// EngineLoop.all sets the index that "press" and AddParts use.
    /// </summary>
    public static List<MonoBehaviour> Live(string typeName)
    {
        return EngineLoop.all.OfType<MonoBehaviour>()
            .Where(b => b.GetType().Name == typeName && b.gameObject.activeInHierarchy).ToList();
    }

    /// <summary>
    /// Checks run in order: index, screen shown, button interactable, button visible, method found.
    /// A target without a dot throws on parts[1].
    /// </summary>
    string Press(string target, int index)
    {
        string[] parts = target.Split('.');
        List<MonoBehaviour> found = Live(parts[0]);
        if (index >= found.Count)
            return "no live " + parts[0] + " #" + index;

        MonoBehaviour component = found[index];
        // The screen is the component itself or its nearest ancestor with a UIScreen. Components
        // outside any screen skip the visibility check.
        UIScreen screen = component.GetComponent<UIScreen>() ?? ParentScreen(component.transform);
        if (screen != null && !screen.isActive)
            return parts[0] + " is not on screen";
        if (buttonFields.TryGetValue(target, out string buttonField)
            && !((Button)component.GetType().GetField(buttonField).GetValue(component)).interactable)
            return "the button is not interactable";
        if (buttonObjects.TryGetValue(parts[1], out string buttonName) && Child(component.transform, buttonName) is Transform button
            && !button.gameObject.activeInHierarchy)
            return "the button is hidden";

        // Only handlers with no parameters match.
        MethodInfo method = component.GetType().GetMethod(parts[1], METHODS, Type.EmptyTypes);
        if (method == null)
            return "no method " + target;
        method.Invoke(component, null);
        return string.Empty;
    }

    /// <summary>
    /// This is a depth-first search that returns the first descendant with that name. It returns
    /// null if none exists, and then Press does not refuse.
    /// </summary>
    static Transform Child(Transform t, string name)
    {
        foreach (Transform child in t)
        {
            if (child.name == name)
                return child;
            if (Child(child, name) is Transform found)
                return found;
        }
        return null;
    }

    static UIScreen ParentScreen(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIScreen screen = t.GetComponent<UIScreen>();
            if (screen != null)
                return screen;
        }
        return null;
    }

    /// <summary>
    /// This sets the named public Slider field on the first live instance only.
    /// </summary>
    string MoveSlider(string target, float value)
    {
        string[] parts = target.Split('.');
        List<MonoBehaviour> found = Live(parts[0]);
        if (found.Count == 0)
            return "no live " + parts[0];
        ((Slider)found[0].GetType().GetField(parts[1]).GetValue(found[0])).value = value;
        return string.Empty;
    }

    void Click(Vector2 screenPoint)
    {
        // On Android a click becomes a one-frame touch. Elsewhere the mouse press is set for the
        // next frame.
        if (Application.platform == RuntimePlatform.Android)
        {
            Touches(screenPoint, screenPoint, 1, TouchPhase.Stationary);
            return;
        }
        Input.mousePosition = screenPoint;
        Input.mouseButtonDown = true;
    }

    // The Nth object of that name (or its clone) that is on screen.
    string ClickObject(string name, int index)
    {
        // Distinct is needed because several behaviours can share one transform. "(Clone)" is the
        // suffix Unity's Instantiate adds.
        Transform target = EngineLoop.all.Select(b => b.transform).Distinct()
            .Where(t => t.gameObject.activeInHierarchy && (t.name == name || t.name == name + "(Clone)") && OnScreen(t.position))
            .ElementAtOrDefault(index);
        if (target == null)
            return "no " + name + " #" + index + " on screen";
        Vector3 screen = Camera.main.WorldToScreenPoint(target.position);
        Click(screen);
        return string.Format(CultureInfo.InvariantCulture, "clicked {0} at {1:F0} {2:F0}", target.name, screen.x, screen.y);
    }

    static bool OnScreen(Vector3 world)
    {
        // Only viewport x and y are tested, from 0 to 1 inclusive.
        Vector3 v = Camera.main.WorldToViewportPoint(world);
        return v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
    }

    // A touch begins, stays or moves for the given frames, then ends.
    void Touches(Vector2 from, Vector2 to, int frames, TouchPhase middle)
    {
        // A new gesture replaces any unfinished one.
        touchScript.Clear();
        touchScript.Enqueue(new Touch { position = from, phase = TouchPhase.Began });
        for (int i = 1; i <= frames; i++)
            touchScript.Enqueue(new Touch { position = from + (to - from) * ((float)i / frames), phase = middle });
        touchScript.Enqueue(new Touch { position = to, phase = TouchPhase.Ended });
    }

    #endregion

    #region Screen

    public string Show()
    {
        StringBuilder text = new StringBuilder();
        text.AppendFormat(CultureInfo.InvariantCulture, "[{0:F1} s]", Time.time).AppendLine();
        // Active screens print first, then live quest popups, score popups and the status lines.
        foreach (UIScreen screen in EngineLoop.all.OfType<UIScreen>().Where(s => s.isActive))
            ShowObject(screen.transform, 0, text);
        foreach (QuestPopup popup in Live("QuestPopup"))
            ShowObject(popup.transform, 0, text);
        foreach (PopupText popup in Live("PopupText"))
            text.AppendLine("Score popup: " + popup.popupText.text);

        text.AppendFormat("Money: {0} coins, {1} gems | level {2} ({3} xp) | language {4}",
            Bank.simpleMoney, Bank.proMoney, LevelManager.instance.GetLevel(), LevelManager.playerExperienceScores,
            LocalizationProperties.currentLanguage).AppendLine();
        text.AppendFormat(CultureInfo.InvariantCulture, "Swing: {0:F1} deg, {1} | round scores {2} | balance {3} s",
            SwingAngle(), SwingState.state, SessionScores.totalScores, BalanceTimer.sessionBalancingTime).AppendLine();
        // Only birds whose IsAvailable is false are listed, each at its screen position.
        foreach (Bird bird in Live("Bird").Cast<Bird>().Where(b => !b.IsAvailable))
        {
            Vector3 p = Camera.main.WorldToScreenPoint(bird.transform.position);
            text.AppendFormat(CultureInfo.InvariantCulture, "Bird: {0} at {1:F0} {2:F0}", bird.state, p.x, p.y).AppendLine();
        }
        Quest first = QuestManager.instance.GetFirstQuestData(), second = QuestManager.instance.GetSecondQuestData();
        text.AppendFormat("Quests: {0} {1}; {2} {3} | achievements: {4}", first.GetTitle(), first.GetValueString(),
            second.GetTitle(), second.GetValueString(),
            string.Join(", ", AchManager.instance.achValues.Select(a => a.type + " " + a.value))).AppendLine();
        AudioSource music = AudioSettings.instance.musicSource, sfx = AudioSettings.instance.sfxSource;
        text.AppendFormat(CultureInfo.InvariantCulture, "Sound: {0}, sfx {1:F2}, music {2:F2} | playing {3} at {4:F0} s | last sound {5} | ads shown {6} | gesture {7}",
            music.gameObject.activeSelf ? "on" : "off", sfx.volume, music.volume, music.clip?.name, music.time,
            sfx.lastOneShot?.name, Advertisement.showCount, lastGesture);
        return text.ToString();
    }

    /// <summary>The swing's tilt in degrees, -180 to 180, positive counterclockwise.</summary>
    public static float SwingAngle()
    {
        float z = SwingBalancing.instance.transform.localEulerAngles.z;
        // Angles above 180 wrap to negative, so a z of 350 reads as -10.
        return z > 180 ? z - 360 : z;
    }

    // An item of a list (shop, bank, daily reward) shows on one line with all that it holds.
    static void ShowObject(Transform t, int depth, StringBuilder text)
    {
        // A behaviour whose type name contains "Item", or a QuestPopup, collapses its whole active
        // subtree into one line, and recursion stops there.
        bool item = t.GetComponent<MonoBehaviour>() is MonoBehaviour first && (first.GetType().Name.Contains("Item") || first is QuestPopup);
        List<string> parts = new List<string>();
        AddParts(t, parts, item);
        if (parts.Count > 0)
            text.Append(new string(' ', depth * 2)).AppendLine(string.Join(" | ", parts));
        if (item)
            return;

        foreach (Transform child in t)
        {
            if (child.gameObject.activeInHierarchy)
                ShowObject(child, depth + 1, text);
        }
    }

    static void AddParts(Transform t, List<string> parts, bool withChildren)
    {
        foreach (MonoBehaviour b in EngineLoop.all.OfType<MonoBehaviour>().Where(b => b.gameObject == t.gameObject))
        {
            // An object's line takes each non-empty text, each named sprite, each disabled button,
            // and each OnXClick handler with its live index. That index is the one to pass to
            // "press".
            if (b is Text field && field.text.Length > 0)
                parts.Add(t.name + ": " + field.text);
            if (b is Image image && image.sprite != null && image.sprite.name != null)
                parts.Add(t.name + ": " + image.sprite.name);
            if (b is Button button && !button.interactable)
                parts.Add("(" + t.name + " off)");
            string[] clicks = b.GetType().GetMethods(METHODS).Where(m => m.Name.StartsWith("On") && m.Name.EndsWith("Click"))
                .Select(m => m.Name).Distinct().ToArray();
            if (clicks.Length > 0)
                parts.Add(string.Format("[{0} #{1}: {2}]", b.GetType().Name, Live(b.GetType().Name).IndexOf(b), string.Join(" ", clicks)));
        }
        // && binds tighter than ||. A Button-named object without a Button, an Icon-named object
        // without an Image, and any Shadow or Highlight are marked by name.
        if (t.name.EndsWith("Button") && t.GetComponent<Button>() == null || t.name.EndsWith(" Icon") && t.GetComponent<Image>() == null || t.name == "Shadow" || t.name == "Highlight")
            parts.Add("(" + t.name + ")");
        if (t.GetComponent<Animator>() is Animator animator && animator.GetBool("popup"))
            parts.Add("(" + t.name + " shown)");
        if (t.GetComponent<Animator>() is Animator result && result.lastTrigger is string trigger && t.GetComponent<BankItemAnimator>() != null)
            parts.Add("(purchase " + trigger + ")");

        // Only items gather their children, and inactive children are skipped.
        if (!withChildren)
            return;
        foreach (Transform child in t)
        {
            if (child.gameObject.activeInHierarchy)
                AddParts(child, parts, true);
        }
    }

    #endregion
}
