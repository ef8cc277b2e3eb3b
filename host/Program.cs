// The start: does Unity's part. Starts the date server stand-in (unless --time-url names one), builds the
// scene, runs frames at 60 per second in real time and reads one typed command a line from standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Reading the path from the GAME_PREFS variable lets a run pick its prefs file without any
        // arguments.
        string prefs = Option(args, "--prefs", "GAME_PREFS") ?? "player.prefs.json";
        // DateServer.Start(0) picks a free loopback port and returns the full GetTime.php URL for
        // it.
        string timeUrl = Option(args, "--time-url", "GAME_TIME_URL") ?? DateServer.Start(0);
        // --android is a bare flag with no value, while GAME_ANDROID counts only when it is
        // exactly "1".
        bool android = Array.IndexOf(args, "--android") >= 0 || System.Environment.GetEnvironmentVariable("GAME_ANDROID") == "1";

        PlayerPrefs.path = prefs;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Debug.Log("Prefs: " + prefs + " | date server: " + timeUrl + " | platform: " + Application.platform);

        BlockingCollection<string> lines = new BlockingCollection<string>();
        // Standard input is read on its own thread so frames keep running while no line is
        // waiting; IsBackground lets the process end while ReadLine still blocks.
        Thread reader = new Thread(() => ReadLines(lines)) { IsBackground = true };
        reader.Start();

        Player player = new Player(timeUrl) { realTime = true };
        while (!Application.isQuitRequested)
        {
            // TryTake does not block, so a queued command runs in place of that pass's frame and
            // frames wait until the queue is empty.
            if (lines.TryTake(out string line))
            {
                // ReadLines adds null once input ends, and that null stops the loop.
                if (line == null)
                    break;
                Console.WriteLine("> " + line);
                Console.Write(Ensure(player.Run(line)));
            }
            else
            {
                player.Frame();
            }
        }
        DateServer.Stop();
        return 0;
    }

    static string Ensure(string text)
    {
        // A newline is added only to non-empty text without one, so "" prints nothing and "ok"
        // prints "ok\n".
        return text.Length == 0 || text.EndsWith("\n") ? text : text + "\n";
    }

    static void ReadLines(BlockingCollection<string> lines)
    {
        string line;
        while ((line = Console.ReadLine()) != null)
            lines.Add(line);
        lines.Add(null);
    }

    static string Option(string[] args, string name, string variable)
    {
        int i = Array.IndexOf(args, name);
        // A flag given last with no value after it falls back to the environment variable, and a
        // missing variable gives null for the caller's default.
        return i >= 0 && i + 1 < args.Length ? args[i + 1] : System.Environment.GetEnvironmentVariable(variable);
    }
}
