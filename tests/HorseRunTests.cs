/*
 * Each test loads level 1 and follows its sequence: the scripted intro walk, the mount with its
 * camera cuts, then the automatic horse run. Tests reach later stages either by running frames
 * until a condition holds or by teleporting an object onto a hurdle or pickup. A teleport makes
 * the stub's overlap check send enter events in the next frame. Assertions read static game state,
 * such as score.points, collision.gameover, gameUI1's flags and playerauto.tailTrigger. They also
 * check drawn GUI items, logged ad lines and the loaded level.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Level 1: the intro walk, the mount, the horse run, hurdles, score, game screens and ads.
public class HorseRunTests
{
    /// <summary>
    /// Runs frames until the auto-run script is enabled, failing if that takes more than G.Until's
    /// 30 s.
    /// </summary>
    static void ToRun()
    {
        G.Level(1);
        G.Until(() => G.C<playerauto>(G.Tpc).enabled);
    }

    /// <summary>
    /// Moves the first object onto the target and runs a frame, so the boxes overlap and the enter
    /// events fire.
    /// </summary>
    static void PutAt(string collider, string target)
    {
        GameObject o = G.O(collider);
        o.transform.position = G.O(target).transform.position;
        G.Frame();
    }

    [Fact]
    public void IntroWalksToThePointsThenHandsOverToTheMount()
    {
        G.Level(1);
        Transform tpc = G.O(G.Tpc).transform, archer = G.O("ArcherPlayer").transform;
        playerautostart intro = G.C<playerautostart>(G.Tpc);
        G.Run(2);
        Assert.Equal(3.5f, tpc.position.z, 1);
        Assert.True(G.Playing("ArcherPlayer", "walk"));
        Assert.Same(G.O("cameraPivotParent").transform, archer.parent);
        G.Until(() => !intro.enabled);
        Assert.True(tpc.position.z > 7);
        Assert.True(G.Playing("ArcherPlayer", "idle"));
        Assert.False(tpc.GetComponent<AudioSource>().isPlaying);
        // The mount script turns on between 0.46 s and 0.52 s after the intro disables itself.
        G.Run(0.46f);
        Assert.False(G.C<getonanimation>(G.Tpc).enabled);
        G.Run(0.06f);
        Assert.True(G.C<getonanimation>(G.Tpc).enabled);
    }

    [Fact]
    public void IntroWalkSoundLoopsOnlyWithSoundOn()
    {
        G.Level(1);
        Assert.Equal(0, G.Count("sound: walk"));
        PlayerPrefs.SetString("SoundOn", "True");
        // The level is reloaded directly because G.Level would delete the SoundOn pref just set.
        Engine.LoadLevel(1);
        G.Frame();
        Assert.True(G.O(G.Tpc).GetComponent<AudioSource>().loop);
        Assert.Equal(1, G.Count("sound: walk"));
    }

    [Fact]
    public void EscapeOpensTheQuitPanelWhoseButtonsCloseItOrQuit()
    {
        G.Level(1);
        G.Escape();
        Assert.True(G.Drawn("quit"));
        // The panel's close button is the last one drawn with empty text. Clicking it and drawing
        // once more removes the quit panel without quitting.
        GUI.click = GUI.drawn.FindLast(d => d.text == "").rect.center;
        G.Frame();
        G.Frame();
        Assert.False(G.Drawn("quit"));
        Assert.False(Engine.quitRequested);
        G.Escape();
        G.Press("", "style0");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void ExampleTakesEachKeyLineAsANewPress()
    {
        G.Level(1);
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        // Two Escape lines are fed to Program.Main. The output is split on each echoed prompt, so
        // part 1 follows the first press and part 2 the second. The quit texture shows after one
        // press and is gone after the next.
        System.Console.SetIn(new StringReader("key Escape\nkey Escape\n"));
        Program.Main(new string[0]);
        System.Console.SetOut(console);
        string[] screens = output.ToString().Split("> key Escape");
        Assert.Contains("texture \"quit\"", screens[1]);
        Assert.DoesNotContain("texture \"quit\"", screens[2]);
    }

    [Fact]
    public void MountPlacesThePlayerAndRunsTheCamerasThenStartsTheRun()
    {
        G.Level(1);
        getonanimation mount = G.C<getonanimation>(G.Tpc);
        G.Until(() => mount.enabled);
        G.Frame();
        Assert.Equal(Levels.RunStart.ToString(), G.O(G.Tpc).transform.position.ToString());
        Assert.True(G.Playing("ArcherPlayer", "archerHorseGetOn"));
        // The mount clip plays on layer 89.
        Assert.Equal(89, G.O("ArcherPlayer").animation["archerHorseGetOn"].layer);
        Assert.True(G.O("camera2").activeSelf);
        Assert.False(G.O("camera1").activeSelf);
        // Camera cuts, counted from one frame after the mount starts: idleHorse by 1 s, camera3 by
        // 2.1 s, camera1 back by 4 s, and the run handed over by 5 s.
        G.Run(1);
        Assert.True(G.Playing("ArcherPlayer", "idleHorse"));
        G.Run(1.1f);
        Assert.False(G.O("camera2").activeSelf);
        Assert.True(G.O("camera3").activeSelf);
        G.Run(1.9f);
        Assert.False(G.O("camera3").activeSelf);
        Assert.True(G.O("camera1").activeSelf);
        G.Run(1);
        Assert.False(mount.enabled);
        Assert.True(G.C<playerauto>(G.Tpc).enabled);
    }

    [Fact]
    public void RunWalksThreeSecondsThenRunsAndTheJumpOpensTheTailWindow()
    {
        ToRun();
        Transform tpc = G.O(G.Tpc).transform;
        // The run walks for 3 s, so horseWalk still plays at 2.9 s and horseRun by 3.1 s.
        G.Run(2.9f);
        Assert.True(G.Playing("horse2", "horseWalk"));
        G.Run(0.2f);
        Assert.True(G.Playing("horse2", "horseRun"));
        Assert.True(tpc.position.z > Levels.RunStart.z + 10);
        G.Press("jump");
        Assert.True(G.Playing("horse2", "jump"));
        Assert.True(G.O("horseJumpSound").activeSelf);
        Assert.False(G.O("horseRunSound").activeSelf);
        Assert.False(playerauto.tailTrigger);
        // tailTrigger stays false 0.56 s into the jump and is set by 0.62 s, after the run sound
        // is back on.
        G.Run(0.56f);
        Assert.False(playerauto.tailTrigger);
        G.Run(0.06f);
        Assert.True(playerauto.tailTrigger);
        Assert.True(G.O("horseRunSound").activeSelf);
    }

    /// <summary>
    /// style6 restarts level 1 and style5 goes to the menu at level 0.
    /// </summary>
    [Theory]
    [InlineData("style6", 1)]
    [InlineData("style5", 0)]
    public void MissionEndsWaitingAtPointIndexNineWithItsPanelAndOneAd(string button, int level)
    {
        ToRun();
        // Without the hurdles the run is not cut short, so it reaches the end within 40 s.
        G.O("hurdle1").SetActive(false);
        G.O("hurdle2").SetActive(false);
        G.Until(() => gameUI1.missioncomplete, 40);
        Assert.False(G.C<playerauto>(G.Tpc).enabled);
        Assert.InRange(G.O("runPoint9").transform.position.z - G.O(G.Tpc).transform.position.z, 0, 0.5f);
        G.Run(1);
        Assert.True(G.Drawn("missionCompletePanel"));
        Assert.False(G.Drawn("pauseButton"));
        Assert.Equal(0, Time.timeScale);
        // One interstitial comes from the load and the second from the panel.
        Assert.Equal(2, G.Count("ad: interstitial interstitial-unit shown"));
        GameObject tpc = G.O(G.Tpc);
        // Both panel buttons are drawn with a single-space text, so the style picks one.
        G.Press(" ", button);
        Assert.False(tpc);
        Assert.Equal(level, Application.loadedLevel);
    }

    [Fact]
    public void RunningIntoAHurdleWithoutJumpingIsACrash()
    {
        ToRun();
        // With no jump pressed, the run reaches a hurdle and crashes, swapping the horse for the
        // two ragdolls.
        G.Until(() => collision.gameover);
        Assert.False(G.O("horse2").activeSelf);
        Assert.True(G.O("horseRagdoll").activeSelf);
        Assert.True(G.O("archerRagdoll").activeSelf);
        G.Frame();
        Assert.False(G.C<playerauto>(G.Tpc).enabled);
    }

    [Fact]
    public void HurdleRulesForHeadAndTail()
    {
        G.Level(1);
        G.O("gameUI").SetActive(false);
        // Playing the jump clip makes the head passing a hurdle score 10 instead of crashing.
        G.O("horse2").animation.Play("jump");
        PutAt("head", "hurdle1");
        Assert.Equal(10, score.points);
        Assert.False(collision.gameover);
        // The tail touching a hurdle is a crash only while tailTrigger is set.
        playerauto.tailTrigger = false;
        PutAt("tail", "hurdle2");
        Assert.False(collision.gameover);
        playerauto.tailTrigger = true;
        PutAt("tail", "hurdle1");
        Assert.True(collision.gameover);
        Assert.False(G.O("horse2").activeSelf);
        // The ragdolls are removed between 7.9 s and 8.1 s after the crash.
        G.Run(7.9f);
        Assert.True(G.O("horseRagdoll"));
        G.Run(0.2f);
        Assert.DoesNotContain(Engine.sceneObjects, o => o.name == "horseRagdoll" || o.name == "archerRagdoll");
    }

    [Fact]
    public void ScoreTriggerAddsTenOnceAndShowsIt()
    {
        G.Level(1);
        GameObject pickup = G.O("score");
        // One unit below the pickup, the player's box still overlaps it. This adds 10 and destroys
        // the pickup, so moving back later adds nothing.
        G.O(G.Tpc).transform.position = pickup.transform.position - new Vector3(0, 1, 0);
        G.Frame();
        Assert.Equal(10, score.points);
        Assert.False(pickup);
        Assert.True(G.Drawn("SCORE : 10"));
        G.O(G.Tpc).transform.position = Vector3.zero;
        G.Frame();
        G.O(G.Tpc).transform.position = pickup.transform.position;
        G.Frame();
        Assert.Equal(10, score.points);
    }

    [Fact]
    public void PauseMenuPausesAndItsButtonsResumeRestartOrGoToTheMenu()
    {
        G.Level(1);
        // Pausing stops time and sound and shows an ad; the panel is drawn in the next frame.
        G.Press("pauseButton");
        Assert.True(gameUI1.IsPause);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(2, G.Count("ad: interstitial interstitial-unit shown"));
        G.Frame();
        Assert.True(G.Drawn("pausePanel"));
        Assert.False(G.Drawn("pauseButton"));
        // style7 resumes, restoring timeScale and volume to 1.
        G.Press(" ", "style7");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(gameUI1.IsPause);
        G.Frame();
        GameObject tpc = G.O(G.Tpc);
        G.Press("pauseButton");
        // style6 restarts level 1 with timeScale and volume restored, and style5 goes to the menu.
        G.Press(" ", "style6");
        G.Frame();
        Assert.False(tpc);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        G.Press("pauseButton");
        G.Press(" ", "style5");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PauseInTheEditorShowsNoAd()
    {
        G.Level(1, RuntimePlatform.WindowsEditor);
        G.Press("pauseButton");
        Assert.True(gameUI1.IsPause);
        // In the editor pausing adds no ad, so only the load's interstitial is logged.
        Assert.Equal(1, G.Count("ad: interstitial interstitial-unit shown"));
    }

    [Fact]
    public void GameOverPanelComesTwoAndAHalfSecondsAfterACrashWithOneAd()
    {
        G.Level(1);
        // With no jump clip playing, the head on a hurdle is a crash, which hides the pause button
        // at once.
        PutAt("head", "hurdle1");
        Assert.False(G.Drawn("pauseButton"));
        // The game-over panel is drawn between 2.4 s and 2.6 s after the crash.
        G.Run(2.4f);
        Assert.False(G.Drawn("gameOverPanel"));
        G.Run(0.2f);
        Assert.True(G.Drawn("gameOverPanel"));
        G.Run(1);
        Assert.Equal(2, G.Count("ad: interstitial interstitial-unit shown"));
        // The restart clears collision.gameover, so a second crash can run the style5 path to the
        // menu.
        G.Press(" ", "style6");
        G.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(collision.gameover);
        Assert.True(G.Drawn("pauseButton"));
        PutAt("head", "hurdle1");
        G.Run(2.6f);
        G.Press(" ", "style5");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void InterstitialLoadsOnAwakeAndShowsOncePerInstance()
    {
        G.Level(1);
        G.Run(1);
        // One second after loading, the instance has shown its interstitial once and cleared
        // canDisplay.
        Assert.Equal("interstitial-unit", AdmobInterstitial.InterUnit_Id);
        Assert.Equal(1, G.Count("ad: interstitial interstitial-unit shown"));
        Assert.False(G.C<AdmobInterstitial>("ads").canDisplay);
    }

    [Fact]
    public void PauseMenuAdLoadsAndShowsWithTheInterstitialUnit()
    {
        G.Level(1);
        // Calling the pause-menu ad directly logs a second show on the same unit.
        AdsAPI.Instance.PauseMenuAD();
        Assert.Equal(2, G.Count("ad: interstitial interstitial-unit shown"));
    }
}
