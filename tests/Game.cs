using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's levels on the engine stand-in, as the example does.
static class G
{
    public const string Tpc = "Third Person Control";
    public static readonly List<string> Log = new List<string>();

    public static void Level(int n, RuntimePlatform platform = RuntimePlatform.Android)
    {
        Log.Clear();
        Debug.output = Log.Add;
        PlayerPrefs.DeleteAll();
        Application.platform = platform;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Screen.width = 1280;
        Screen.height = 800;
        UnityEngine.Random.seed = 1;
        Input.held.Clear();
        Engine.quitRequested = false;
        Engine.levelLoader = Levels.Load;
        Engine.LoadLevel(n);
        Frame();
    }

    public static void Frame() { Engine.Frame(0.02f); }
    public static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Frame(); }

    public static void Until(Func<bool> done, float seconds = 30)
    {
        for (int i = 0; i < seconds / 0.02f && !done(); i++) Frame();
        Assert.True(done());
    }

    public static GameObject O(string name) { return Engine.sceneObjects.First(o => o.name == name); }
    public static T C<T>(string name) where T : Component { return O(name).GetComponent<T>(); }
    public static bool Playing(string name, string clip) { return O(name).animation.IsPlaying(clip); }
    public static bool Drawn(string text) { return GUI.drawn.Any(d => d.text == text); }
    public static int Count(string log) { return Log.Count(l => l == log); }

    // Clicks the centre of a button the last frame drew, in the next frame.
    public static void Press(string text, string style = null)
    {
        Rect r = GUI.drawn.First(d => d.kind == "button" && d.text == text && (style == null || d.style == style)).rect;
        GUI.click = r.center;
        Frame();
        GUI.click = null;
    }

    // Escape pressed for one frame.
    public static void Escape() { Key(KeyCode.Escape, 0.02f); }

    public static void Key(KeyCode key, float seconds)
    {
        Input.held.Add(key);
        Run(seconds);
        Input.Release(key);
    }

    // A touch at a GUI-space point (top-left origin) for the next frame.
    public static void Touch(float x, float y, TouchPhase phase = TouchPhase.Began)
    {
        Input.touches = new[] { new UnityEngine.Touch(0, new Vector2(x, Screen.height - y), Vector2.zero, phase) };
    }

    public static void Hold(float x, float y, float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Touch(x, y, i == 0 ? TouchPhase.Began : TouchPhase.Moved);
            Frame();
        }
    }
}
