/*
 * Before the first load, Main points Debug.output at Log and Engine.levelLoader at Levels.Load, so
 * every log line and every level build, including one a script requests, passes through here. Run
 * turns each command into input state plus one or more Engine.Frame calls of FrameLength.
 * PrintScreen then flushes the repeat counts and prints level, time, GUI drawing, enabled
 * animation states and the player's position. The loaded flag and the repeats dictionary carry
 * state between commands, and both are reset for each command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Starts level 1 (or the level given), then reads one command a line from standard input and prints
// what the screen shows after each. See README.md for the commands.
public static class Program
{
    /// <summary>
    /// Each frame is 0.02 s, so one simulated second is 50 frames.
    /// </summary>
    const float FrameLength = 0.02f;
    static bool loaded;
    static readonly Dictionary<string, int> repeats = new Dictionary<string, int>();

    public static void Main(string[] args)
    {
        // Set before any level loads, so lines logged by Awake are already counted.
        Debug.output = Log;
        UnityEngine.Random.seed = 1;
        Engine.levelLoader = n => { Levels.Load(n); loaded = true; };
        // Unlike the level command, any integer is accepted here, and Levels.Load builds free roam
        // for every n but 1; a non-number throws.
        Engine.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 1);
        // One frame gives Start, Update and OnGUI a turn before the first screen is printed.
        Engine.Frame(FrameLength);
        PrintScreen();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            loaded = false;
            if (!Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            {
                Console.WriteLine("cannot read: " + line);
                continue;
            }
            // A level loaded by a script shows from its first frame.
            if (loaded && !Engine.quitRequested) Engine.Frame(FrameLength);
            PrintScreen();
        }
        if (Engine.quitRequested) Console.WriteLine("application quit");
    }

    // Log lines as they happen; a line that comes again in the same command is counted, not printed.
    static void Log(string line)
    {
        // The first time a line is seen it prints at once; later copies only raise its count, so
        // three copies print once and then show as "3 times" at the flush.
        int n;
        repeats.TryGetValue(line, out n);
        repeats[line] = n + 1;
        if (n == 0) Console.WriteLine("  log: " + line);
    }

    static void FlushLog()
    {
        foreach (KeyValuePair<string, int> r in repeats)
            if (r.Value > 1) Console.WriteLine("  log: (" + r.Key + " " + r.Value + " times)");
        repeats.Clear();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frames(float seconds, Action<int, int> each)
    {
        // Seconds are rounded to whole frames with at least one: 1 second gives 50 frames, and
        // 0.001 still gives one.
        int n = Math.Max(1, (int)Math.Round(seconds / FrameLength));
        for (int i = 0; i < n && !Engine.quitRequested; i++)
        {
            if (each != null) each(i, n);
            Engine.Frame(FrameLength);
        }
    }

    static bool Run(string[] c)
    {
        try
        {
            switch (c[0])
            {
                case "wait": Frames(Number(c[1]), null); return true;
                case "tap":
                    Vector2 p = new Vector2(Number(c[1]), Number(c[2]));
                    // Touches count y up from the bottom and GUI counts down from the top, so tap
                    // 100 700 on the 800-high screen touches (100, 100) and clicks GUI at (100,
                    // 700).
                    Input.touches = new[] { new Touch(0, new Vector2(p.x, Screen.height - p.y), Vector2.zero, TouchPhase.Began) };
                    GUI.click = p;
                    Input.mouseButton = true;
                    Engine.Frame(FrameLength);
                    Input.mouseButton = false;
                    GUI.click = null;
                    return true;
                case "drag":
                    Vector2 from = new Vector2(Number(c[1]), Number(c[2])), to = new Vector2(Number(c[3]), Number(c[4]));
                    Vector2 last = from;
                    Input.mouseButton = true;
                    Frames(Number(c[5]), (i, n) =>
                    {
                        // Steps run from from to to over n frames: drag 0 0 100 0 0.1 makes 5
                        // frames at x 0, 25, 50, 75 and 100. A single frame jumps straight to to
                        // with phase Began.
                        Vector2 at = from + (to - from) * (n == 1 ? 1 : (float)i / (n - 1));
                        TouchPhase phase = i == 0 ? TouchPhase.Began : i == n - 1 ? TouchPhase.Ended : TouchPhase.Moved;
                        Vector2 delta = new Vector2(at.x - last.x, last.y - at.y);
                        Input.touches = new[] { new Touch(0, new Vector2(at.x, Screen.height - at.y), delta, phase) };
                        Input.mouseDelta = delta;
                        last = at;
                    });
                    Input.mouseButton = false;
                    return true;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), c[1], true);
                    Input.held.Add(key);
                    Frames(c.Length > 2 ? Number(c[2]) : FrameLength, null);
                    Input.Release(key);
                    return true;
                case "level":
                    int level = int.Parse(c[1]);
                    if (level != 0 && level != 1) return false;
                    Engine.LoadLevel(level);
                    return true;
                case "pref": PlayerPrefs.SetString(c[1], c[2]); return true;
                case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), c[1], true); return true;
                default: return false;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
        {
            return false;
        }
    }

    static void PrintScreen()
    {
        FlushLog();
        Console.WriteLine("level " + Application.loadedLevel + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
        foreach (GUI.Drawn d in GUI.drawn) Console.WriteLine("  screen: " + d);
        foreach (GameObject o in Engine.sceneObjects)
        {
            Animation anim = o.animation;
            if (anim == null || !o.activeInHierarchy) continue;
            List<string> playing = new List<string>();
            foreach (AnimationState s in anim) if (s.enabled) playing.Add(s.name);
            if (playing.Count > 0) Console.WriteLine("  playing: " + o.name + ": " + string.Join(", ", playing));
        }
        // Only level 1 builds this object, so in free roam the line is left out.
        GameObject tpc = GameObject.Find("Third Person Control");
        if (tpc) Console.WriteLine("  Third Person Control at " + tpc.transform.position);
    }
}
