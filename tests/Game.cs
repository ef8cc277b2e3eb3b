// Starts the game as a fresh process would (statics cleared, empty prefs), with the host's own scene and
// player, and drives it by the host's typed commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    public readonly Player player;

    public Game(bool android = false, string timeUrl = "", bool keepPrefs = false, int seed = 1)
    {
        EngineLoop.Clear();
        ClearStatics();
        if (!keepPrefs)
            PlayerPrefs.path = null;
        Input.axes.Clear();
        Input.acceleration = Vector3.zero;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Application.isQuitRequested = false;
        UnityEngine.Random.InitState(seed);
        player = new Player(timeUrl);
    }

    // What a new process starts with: the game's statics at their defaults.
    static void ClearStatics()
    {
        foreach (Type type in typeof(GameManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsInitOnly && !field.IsLiteral)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
    }

    /// <summary>Runs commands, one a line, and returns what the last one printed.</summary>
    public string Run(params string[] commands)
    {
        string output = string.Empty;
        foreach (string command in commands)
            output = player.Run(command);
        return output;
    }

    /// <summary>Runs the steps and returns what the game logged meanwhile.</summary>
    public string Logged(Action steps)
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            steps();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public string Show()
    {
        return player.Show();
    }

    /// <summary>Consent given, a round started and its countdown over.</summary>
    public void StartRound()
    {
        Run("press MainMenuScreen.OnPlayBtnClick", "press GDPRScreen.OnOkBtnClick", "press MainMenuScreen.OnPlayBtnClick", "wait 1.6");
        Assert.True(SwingState.IsPlaying);
    }

    /// <summary>Plays frames as a person who tilts against the swing's angle and its turning, until the
    /// condition holds or the time runs out; true when it held.</summary>
    public bool Balance(float seconds, Func<bool> until = null)
    {
        float last = Player.SwingAngle();
        for (int i = 0; i < seconds / Player.FRAME; i++)
        {
            if (until != null && until())
                return true;
            float angle = Player.SwingAngle();
            Input.axes["Horizontal"] = Mathf.Clamp(angle * 0.2f + (angle - last) / Player.FRAME * 0.2f, -1f, 1f);
            last = angle;
            player.Frame();
        }
        Input.axes["Horizontal"] = 0;
        return until == null || until();
    }

    /// <summary>Plays frames until the condition holds or the time runs out; true when it held.</summary>
    public bool Until(float seconds, Func<bool> until)
    {
        for (int i = 0; i < seconds / Player.FRAME && !until(); i++)
            player.Frame();
        return until();
    }

    /// <summary>The first bird in that state whose place is on screen, or null.</summary>
    public static Bird BirdOnScreen(BirdStateMain state)
    {
        foreach (Bird bird in Player.Live("Bird").Cast<Bird>())
        {
            Vector3 v = Camera.main.WorldToViewportPoint(bird.transform.position);
            if (bird.state == state && v.x > 0.05f && v.x < 0.95f && v.y > 0 && v.y < 1)
                return bird;
        }
        return null;
    }

    public void Dispose()
    {
        EngineLoop.Clear();
    }
}
