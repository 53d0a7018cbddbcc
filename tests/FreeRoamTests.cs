/*
 * Each test loads level 0 with G.Level, which resets prefs, input, the 1280×800 screen size and
 * the random seed, then runs one 0.02 s frame. The test then drives the game through faked touches
 * at the GUI-space points below, held keys, clicks on drawn buttons, or by setting FireButton's
 * static flags directly. It asserts on which clips are playing, on parents and active states, and
 * on static fields. Because Touch only feeds the next frame, most steps pair a touch with G.Frame,
 * G.Hold or G.Run.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Level 0: player control, joysticks, FireButton's buttons, the bow, hits and the pause button.
public class FreeRoamTests
{
    // GUI-space centres of the move and rotate joysticks and of FireButton's touch buttons.
    const float MoveX = 140, RotateX = 900, StickY = 660, ButtonX = 1152, FireY = 696, JumpY = 536, WeaponX = 1088, WeaponY = 216;

    /// <summary>
    /// Uses First, so a name with no scene object throws and the test fails at the lookup rather
    /// than at a later assert.
    /// </summary>
    static Transform T(string name) { return G.O(name).transform; }

    /// <summary>
    /// Runs two frames with no new G.Touch, so a held stick lets go before the next step starts
    /// from a released joystick.
    /// </summary>
    static void Release()
    {
        G.Frame();
        G.Frame();
    }

    [Fact]
    public void PlayerRidesTheHorseShowsTheSelectedWeaponAndGetsOff()
    {
        G.Level(0);
        Assert.Same(T("Bip01 Spine1"), T("ArcherPlayer").parent);
        Assert.True(G.C<Renderer>("horseSaddle").enabled);
        Assert.Equal("(0.8, 1.5, -4.1)", Camera.main.transform.localPosition.ToString());
        Assert.True(G.Playing("ArcherPlayer", "archerHorseGetOn"));
        Assert.True(G.Playing("horseSaddle", "horseGetOn"));
        Assert.False(G.O("sword").activeSelf || G.O("bow").activeSelf || G.O("quiver").activeSelf);
        // 0.96 s is 48 frames and the rider is still getting on; 3 more frames (0.06 s) bring the
        // saddle to horseIdle.
        G.Run(0.96f);
        Assert.True(G.Playing("ArcherPlayer", "archerHorseGetOn"));
        G.Run(0.06f);
        Assert.True(G.Playing("horseSaddle", "horseIdle"));
        // Setting the statics stands in for the weapon button, and one frame is enough for the bow
        // and quiver to show.
        FireButton.noWeaponSelected = false;
        FireButton.bowSelected = true;
        G.Frame();
        Assert.True(G.O("bow").activeSelf && G.O("quiver").activeSelf);
        Assert.False(G.O("sword").activeSelf);
        // Clearing enableHorse and setting getOff for one frame dismounts. The rider is
        // re-parented to the camera pivot and the saddle's renderer is hidden.
        FireButton.enableHorse = false;
        FireButton.getOff = true;
        G.Frame();
        Assert.Same(T("cameraPivotParent"), T("ArcherPlayer").parent);
        Assert.True(G.Playing("horseSaddle", "horseGetOff"));
        Assert.True(G.Playing("ArcherPlayer", "idle"));
        Assert.False(G.C<Renderer>("horseSaddle").enabled);
    }

    [Fact]
    public void JoystickWalksTenSecondsThenRunsFasterAndReleaseIdlesAndResetsTheTimer()
    {
        G.Level(0);
        Transform player = T("Player");
        float z = player.position.z;
        // The point is 90 GUI units above the move stick's centre (660 − 570), so this is straight
        // forward for 50 frames. One second of walking covers about 1 unit of z.
        G.Hold(MoveX, 570, 1);
        Assert.Equal(1, player.position.z - z, 1);
        Assert.True(G.Playing("horseSaddle", "horseWalk"));
        // After about a second of walking, the first drawn label shows the timer that ends the
        // ten-second walk.
        Assert.StartsWith("00:09:", GUI.drawn.First(d => d.kind == "label").text);
        G.Hold(MoveX, 570, 9.1f);
        z = player.position.z;
        G.Hold(MoveX, 570, 1);
        // After 10.1 s held, the next 50 frames cover about 1.5 units instead of 1, to one
        // decimal. This is the run speed.
        Assert.Equal(1.5f, player.position.z - z, 1);
        Assert.True(G.Playing("horseSaddle", "horseRun"));
        Assert.True(G.Playing("ArcherPlayer", "runHorse"));
        Release();
        // Letting go resets myTimer to 10, so the next walk again lasts ten seconds before
        // running.
        Assert.Equal(10, PlayerRelativeControl.myTimer);
        Assert.True(G.Playing("horseSaddle", "horseIdle"));
        Assert.True(G.Playing("ArcherPlayer", "idleHorse"));
        // The stub's CharacterController.Move clamps y at 0, so the player stays on the ground
        // plane.
        Assert.Equal(0, player.position.y);
    }

    [Fact]
    public void SidewaysMovesTurnTheHorseAndEaseTheCameraPivotAndTheRotateStickTurns()
    {
        G.Level(0);
        // The point is 90 units right of the move stick at stick height, so this is a pure
        // sideways push. After 1 s the horse model has turned 14.5° locally, and the pivot has
        // eased to between −0.45 and −0.3.
        G.Hold(230, StickY, 1);
        Assert.True(G.Playing("horseSaddle", "horseRightTurn"));
        Assert.Equal(14.5f, T("horse").localEulerAngles.y, 1);
        Assert.InRange(T("cameraPivot").localPosition.x, -0.45f, -0.3f);
        Release();
        // 990 is RotateX + 90, which pushes the rotate stick fully right; a second of it yaws the
        // player by about 45°.
        G.Hold(990, StickY, 1);
        Assert.InRange(T("Player").eulerAngles.y, 44, 46);
        // Pushing the rotate stick up pitches the pivot to −22.5°, read back as 337.5 because
        // localEulerAngles wraps into 0–360.
        G.Hold(RotateX, 570, 1);
        Assert.Equal(360 - 22.5f, T("cameraPivot").localEulerAngles.x, 0);
        Release();
        G.Touch(MoveX, StickY);
        G.Frame();
        // The point is 120 units right of and 120 above the stick centre, a diagonal that still
        // counts as walking while the rider plays runHorse.
        G.Hold(260, 540, 1);
        Assert.True(G.Playing("horseSaddle", "horseWalk") && G.Playing("ArcherPlayer", "runHorse"));
        Release();
        // The platform switches mid-test so the arrow keys drive the horse instead of the sticks.
        Application.platform = RuntimePlatform.WindowsEditor;
        G.Key(KeyCode.LeftArrow, 1);
        Assert.True(G.Playing("horseSaddle", "horseLeftTurn") && G.Playing("ArcherPlayer", "leftTurnHorse"));
        G.Key(KeyCode.UpArrow, 1);
        Assert.True(G.Playing("horseSaddle", "horseWalk"));
        Assert.StartsWith("00:08:", GUI.drawn.First(d => d.kind == "label").text);
    }

    [Fact]
    public void JumpPlaysTheRearOnAStillHorseTheHorseJumpWhenMovingAndTheJumpOnFoot()
    {
        G.Level(0);
        // The jump button on a standing horse rears it. The head object is hidden while both
        // front-foot objects are shown.
        G.Touch(ButtonX, JumpY);
        G.Frame();
        G.Frame();
        Assert.True(G.Playing("horseSaddle", "horseTwoLegs"));
        Assert.True(G.Playing("ArcherPlayer", "archerHorseTwoLegs"));
        Assert.False(G.O("head").activeSelf);
        Assert.True(G.O("frontrightfoot").activeSelf && G.O("frontleftfoot").activeSelf);
        // 10 frames of forward stick during the rear switch both horse and rider to the moving
        // jump.
        G.Hold(MoveX, 570, 0.2f);
        Assert.True(G.Playing("horseSaddle", "horseJump"));
        Assert.True(G.Playing("ArcherPlayer", "jumpHorse"));
        Release();
        // Two seconds later the head is back and the front-foot objects are hidden again.
        G.Run(2);
        Assert.True(G.O("head").activeSelf);
        Assert.False(G.O("frontrightfoot").activeSelf);
        FireButton.enableHorse = false;
        FireButton.jump = true;
        G.Frame();
        Assert.True(G.Playing("ArcherPlayer", "jump"));
    }

    [Fact]
    public void WithoutHealthOnlyIdlePlaysAndEndGameStopsTheControls()
    {
        G.Level(0);
        // With MAX_HEALTH at 0, a half second of stick input leaves idle as the only enabled
        // animation state.
        FireButton.MAX_HEALTH = 0;
        G.Hold(MoveX, 570, 0.5f);
        Assert.Equal(new[] { "idle" }, G.O("ArcherPlayer").animation.Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name));
        // OnEndGame sent to the player disables its controller and both joysticks.
        G.O("Player").SendMessage("OnEndGame");
        Assert.False(G.C<PlayerRelativeControl>("Player").enabled);
        Assert.False(G.C<Joystick>("MoveJoystick").enabled || G.C<Joystick>("RotateJoystick").enabled);
    }

    [Fact]
    public void QuitPanelAndRestartButton()
    {
        G.Level(0);
        G.Escape();
        Assert.True(G.Drawn("quit"));
        // The quit panel's confirm button is drawn with empty text and style0, so the style picks
        // it out.
        G.Press("", "style0");
        Assert.True(Engine.quitRequested);
        GameObject player = G.O("Player");
        G.Press("restart");
        // The restart reloads level 0, so the old player object is destroyed and converts to
        // false.
        Assert.False(player);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void JoystickFollowsItsTouchWithinOneAndLetsGoWhenItEnds()
    {
        G.Level(0);
        Joystick stick = G.C<Joystick>("MoveJoystick");
        Assert.True(Joystick.start);
        // Touching 50 units right of and 50 above the centre gives (0.5, 0.5), so a full
        // deflection is 100 GUI units.
        G.Touch(MoveX + 50, StickY - 50);
        G.Frame();
        Assert.Equal("(0.5, 0.5)", stick.position.ToString());
        Assert.True(Joystick.start);
        // Moving the touch far away clamps both axes at 1.
        G.Touch(600, 100, TouchPhase.Moved);
        G.Frame();
        Assert.Equal("(1.0, 1.0)", stick.position.ToString());
        G.Touch(600, 100, TouchPhase.Ended);
        G.Frame();
        Assert.Equal(Vector2.zero.ToString(), stick.position.ToString());
        Assert.True(Joystick.start);
        // A new touch that begins away from the stick does not capture it, so the position stays
        // at zero.
        G.Touch(600, 100);
        G.Frame();
        Assert.Equal(Vector2.zero.ToString(), stick.position.ToString());
        // After Disable, a touch on the stick's own centre leaves the static start flag cleared.
        stick.Disable();
        G.Touch(MoveX, StickY);
        G.Frame();
        Assert.False(Joystick.start);
    }

    [Fact]
    public void JumpButtonsHoldJumpOneSecondOnFootTwoOnTheHorseAndThreeFromTheGuiButton()
    {
        G.Level(0);
        G.Touch(ButtonX, JumpY);
        G.Frame();
        // The first press is made mounted, where the jump flag lasts 2 s; on foot it lasts 1 s;
        // the drawn Jump button holds it for 3 s.
        JumpLasts(2);
        FireButton.enableHorse = false;
        G.Touch(ButtonX, JumpY);
        G.Frame();
        JumpLasts(1);
        G.Press("Jump");
        JumpLasts(3);
    }

    /// <summary>
    /// Checks that the flag is still set 0.1 s before the end and cleared 0.1 s after it. For 2 s
    /// that means true at 1.9 s (95 frames) and false at 2.1 s (10 more).
    /// </summary>
    static void JumpLasts(float seconds)
    {
        G.Run(seconds - 0.1f);
        Assert.True(FireButton.jump);
        G.Run(0.2f);
        Assert.False(FireButton.jump);
    }

    [Fact]
    public void WeaponButtonCyclesUnarmedSwordBowWithAOneSecondLockAndFireAttacks()
    {
        G.Level(0);
        FireButton.enableHorse = false;
        // With nothing selected, fire on foot plays one of the unarmed attacks.
        G.Touch(ButtonX, FireY);
        G.Frame();
        Assert.True(G.Playing("ArcherPlayer", "punch") || G.Playing("ArcherPlayer", "kick"));
        G.Touch(WeaponX, WeaponY);
        G.Frame();
        Assert.True(FireButton.swordSelected);
        // A second weapon press in the same second keeps the sword, which shows the one-second
        // lock.
        G.Touch(WeaponX, WeaponY);
        G.Frame();
        Assert.True(FireButton.swordSelected);
        G.Touch(ButtonX, FireY);
        G.Frame();
        Assert.True(G.Playing("ArcherPlayer", "swordSlash") || G.Playing("ArcherPlayer", "swordStab"));
        // After a second the next press moves on to the bow, and a second after that to no weapon.
        G.Run(1);
        G.Touch(WeaponX, WeaponY);
        G.Frame();
        Assert.True(FireButton.bowSelected && !FireButton.swordSelected);
        G.Run(1);
        G.Touch(WeaponX, WeaponY);
        G.Frame();
        Assert.True(FireButton.noWeaponSelected && !FireButton.bowSelected);
    }

    [Fact]
    public void EditorAttacksWithLeftControlAndGuiScalesToTheNativeSize()
    {
        G.Level(0, RuntimePlatform.WindowsEditor);
        FireButton.enableHorse = false;
        // In the editor, holding LeftControl attacks the same way the fire button does.
        Input.held.Add(KeyCode.LeftControl);
        G.Frame();
        Assert.True(G.Playing("ArcherPlayer", "punch") || G.Playing("ArcherPlayer", "kick"));
        Screen.width = 1920;
        Screen.height = 1200;
        // OnGUI is called directly so the GUI matrix is rebuilt for the new screen. 1920/1280 and
        // 1200/800 are both 1.5, so the unit vector scales to (1.5, 1.5, 0).
        G.C<FireButton>("FireButton").OnGUI();
        Assert.Equal("(1.5, 1.5, 0.0)", GUI.matrix.MultiplyVector(new Vector3(1, 1, 0)).ToString());
    }

    [Fact]
    public void BowGrabsTheArrowShootsItAndPutsEveryArrowBackAfterTheLast()
    {
        G.Level(0);
        FireButton.noWeaponSelected = false;
        FireButton.bowSelected = true;
        // One second lets the bow selection settle before the fire button is held.
        G.Run(1);
        Transform arrow = T("arrow0"), hand = T("Bip01 R Hand"), quiver = T("quiver"), bowString = T("bowStringHand");
        stickTo stick = bowString.GetComponent<stickTo>();
        // Holding fire steps through the draw. At 0.1 s the arrow is still in the quiver and the
        // string's stickTo is off. At 0.16 s the arrow is in the hand. At 0.56 s the string
        // follows the hand. At 0.8 s the arrow is loose and arrow1 waits in the quiver.
        G.Hold(ButtonX, FireY, 0.1f);
        Assert.Same(quiver, arrow.parent);
        Assert.True(stick.disabled);
        G.Hold(ButtonX, FireY, 0.06f);
        Assert.Same(hand, arrow.parent);
        G.Hold(ButtonX, FireY, 0.4f);
        Assert.False(stick.disabled);
        Assert.Equal(hand.position.ToString(), bowString.position.ToString());
        G.Hold(ButtonX, FireY, 0.24f);
        Assert.Null(arrow.parent);
        Assert.Same(quiver, T("arrow1").parent);
        Assert.True(stick.disabled);
        G.Frame();
        Assert.Equal("(0.1, 0.0, 0.0)", bowString.localPosition.ToString());
        Vector3 p = arrow.position;
        G.Frame();
        // A loose arrow moves 0.6 units along its forward axis each 0.02 s frame, which is 30
        // units per second.
        Assert.Equal(p + arrow.forward * 0.6f, arrow.position);
        // Holding fire for 1.9 s more shoots the rest, after which every arrow is back in the
        // quiver at the same local spot.
        G.Hold(ButtonX, FireY, 1.9f);
        foreach (string a in new[] { "arrow0", "arrow1", "arrow2" }) Assert.Same(quiver, T(a).parent);
        Assert.Equal("(0.1, 0.0, 0.0)", T("arrow2").localPosition.ToString());
    }

    [Fact]
    public void TenHitsKillAnEnemyAndBuildingsGetDirt()
    {
        G.Level(0);
        // With SoundOn set to "True", played sounds reach the log as "sound: …" lines that G.Count
        // can read.
        PlayerPrefs.SetString("SoundOn", "True");
        FireButton fire = G.C<FireButton>("FireButton");
        GameObject enemy = G.O("enemy1");
        GameController.score = 0;
        // checkHit is called directly, skipping the button and the attack animation.
        for (int i = 0; i < 9; i++) fire.checkHit();
        Assert.True(enemy.GetComponent<Collider>().enabled);
        Assert.Equal(1, G.Count("sound: fire"));
        Assert.Contains(Engine.sceneObjects, o => o.name == "blood(Clone)");
        // The tenth hit kills the enemy. It disables its collider, plays the death clip, freezes
        // its body and adds 20 points.
        fire.checkHit();
        Assert.False(enemy.GetComponent<Collider>().enabled);
        Assert.True(enemy.animation.IsPlaying("MG_Die_on_belt"));
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, enemy.rigidbody.constraints);
        Assert.Equal(20, GameController.score);
        // The body still exists at 2.9 s while the blood is gone; by 3.1 s the body is destroyed.
        G.Run(2.9f);
        Assert.True(enemy);
        Assert.DoesNotContain(Engine.sceneObjects, o => o.name == "blood(Clone)");
        G.Run(0.2f);
        Assert.False(enemy);
        // Ten more hits reach the next enemy, which brings the score to 40.
        for (int i = 0; i < 10; i++) fire.checkHit();
        Assert.True(G.Playing("enemy2", "Daying_on_belt"));
        Assert.Equal(40, GameController.score);
        Assert.Equal(2, G.Count("sound: fire"));
        // With the last enemy's collider disabled, the hit lands elsewhere and leaves dirt.
        G.O("enemy3").GetComponent<Collider>().enabled = false;
        fire.checkHit();
        Assert.Contains(Engine.sceneObjects, o => o.name == "dirt(Clone)");
    }

    [Fact]
    public void PauseButtonSetsIsPauseAndStartLoadsTexturesAndHealth()
    {
        G.Level(0);
        GameController game = G.C<GameController>("GameController");
        Assert.Equal(1000, game.currentHealth);
        // texPause is a private instance field, so it is read by reflection.
        object texture = typeof(GameController).GetField("texPause", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        Assert.Equal("pause", ((Texture)texture).name);
        Assert.False(GameController.isPause);
        G.Press("pause");
        Assert.True(GameController.isPause);
    }
}
