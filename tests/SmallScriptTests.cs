/*
 * Drives small scene scripts through xunit facts: each test loads a level, sets static Input,
 * touch, mouse or accelerometer state, steps frames or time, then asserts animation clips,
 * transforms, animator flags or logged text. Input fields are static and shared between tests, so
 * acceleration and the mouse button are restored after use.
 */
using UnityEngine;
using Xunit;

// The small scripts, each in the level where the example places it.
public class SmallScriptTests
{
    /// <summary>
    /// Replaces the whole touch array before the frame, so a touch lasts only while it is in the
    /// array passed here.
    /// </summary>
    static void Touch(params UnityEngine.Touch[] touches)
    {
        Input.touches = touches;
        G.Frame();
    }

    /// <summary>
    /// The delta is horizontal only, so pitch tests depend on the y positions rather than on dx.
    /// </summary>
    static UnityEngine.Touch At(int finger, float x, float y, float dx, TouchPhase phase)
    {
        return new UnityEngine.Touch(finger, new Vector2(x, y), new Vector2(dx, 0), phase);
    }

    [Fact]
    public void HorseMountTimerGoesGetOnTwoLegsIdleAndBackToTwoLegsEverySevenSeconds()
    {
        G.Level(1);
        Assert.True(G.Playing("stableHorse", "horseGetOn") && G.Playing("stableArcher", "archerHorseGetOn"));
        // The clip pairs are checked in sequence: getOn at start, twoLegs at 1.2 s, idle at 3.2 s,
        // and twoLegs again at 7.2 s.
        G.Run(1.2f);
        Assert.True(G.Playing("stableHorse", "horseTwoLegs") && G.Playing("stableArcher", "archerHorseTwoLegs"));
        G.Run(2);
        Assert.True(G.Playing("stableHorse", "horseIdle") && G.Playing("stableArcher", "idleHorse"));
        G.Run(4);
        Assert.True(G.Playing("stableHorse", "horseTwoLegs"));
    }

    [Fact]
    public void HorseWalkPlayerPlaysTheWalkClipAtStart()
    {
        G.Level(1);
        Assert.True(G.Playing("horse1", "horseWalk"));
    }

    [Fact]
    public void SmoothLookAtOrbitsDriftsTurnsWithADragAndKeepsCircling()
    {
        G.Level(1);
        Transform cam = G.O("camera1").transform, target = G.O(G.Tpc).transform;
        // Starting orbit: 12.5 units from the player, with yaw 359.8 degrees.
        Assert.Equal(12.5f, (cam.position - target.position).magnitude, 3);
        Assert.Equal(359.8f, cam.eulerAngles.y, 3);
        Touch(At(0, 640, 400, 0, TouchPhase.Began));
        Touch(At(0, 820, 400, 180, TouchPhase.Moved));
        // The sum is 2.3 degrees, written with its 360 wrap so the value stays in the 0 to 360
        // range that eulerAngles reports.
        Assert.Equal(359.6f + 2 + 0.7f - 360, cam.eulerAngles.y, 3);
        // Input.touches still holds the Moved touch, so this frame sees it again, and yaw goes
        // from 2.3 to 3.
        G.Frame();
        Assert.Equal(3f, cam.eulerAngles.y, 3);
    }

    [Fact]
    public void SmoothLookAtZoomsWithinItsLimitsAndClampsThePitch()
    {
        G.Level(1);
        Transform cam = G.O("camera1").transform, target = G.O(G.Tpc).transform;
        cam.eulerAngles = new Vector3(350, 0, 0);
        // Start runs again so the script reads the 350 pitch that was just set.
        G.C<SmoothLookAt>("camera1").Start();
        G.Frame();
        Assert.Equal(350, cam.eulerAngles.x, 3);
        Input.scrollWheel = 1;
        G.Frame();
        // One scroll step shortens the distance from 12.5 to 11.5.
        Assert.Equal(11.5f, (cam.position - target.position).magnitude, 3);
        // Two fingers with one of them moving shorten the distance by a further 1.5, to 10.
        Touch(At(0, 500, 400, 0, TouchPhase.Stationary), At(1, 640, 400, 40, TouchPhase.Moved));
        Assert.Equal(10f, (cam.position - target.position).magnitude, 3);
        Input.scrollWheel = -9;
        G.Frame();
        // A scroll of -9 stops at 15 instead of going past it.
        Assert.Equal(15f, (cam.position - target.position).magnitude, 3);
        Touch(At(0, 640, 100, 0, TouchPhase.Began));
        for (int i = 0; i < 7; i++) Touch(At(0, 640, 700, 0, TouchPhase.Moved));
        // Moving the touch down the screen settles the pitch at 320, and the upward drag that
        // follows stops at 80.
        Assert.Equal(320, cam.eulerAngles.x, 3);
        Touch(At(0, 640, 700, 0, TouchPhase.Began));
        for (int i = 0; i < 20; i++) Touch(At(0, 640, 100, 0, TouchPhase.Moved));
        Assert.Equal(80, cam.eulerAngles.x, 3);
    }

    [Fact]
    public void SmoothLookAtMapsTheStartAccelerationOntoTheReferenceDirection()
    {
        iPhoneInput.acceleration = new Vector3(0, -1, 0);
        G.Level(1);
        SmoothLookAt look = G.C<SmoothLookAt>("camera1");
        // With a starting acceleration of (0,-1,0), that vector maps to (1,0,0) and (1,0,0) maps
        // to (0,1,0).
        Assert.Equal("(1.0, 0.0, 0.0)", look.getAccelerometer(new Vector3(0, -1, 0)).ToString());
        Assert.Equal("(0.0, 1.0, 0.0)", look.getAccelerometer(new Vector3(1, 0, 0)).ToString());
        iPhoneInput.acceleration = Vector3.zero;
    }

    [Fact]
    public void FallingTreeFallsWhenThePlayerCollides()
    {
        G.Level(1);
        Animator animator = G.C<Animator>("tree");
        Assert.False(animator.GetBool("Take 001"));
        // The tree's clip sits on layer 45.
        Assert.Equal(45, G.O("tree").animation["fTreeAnime.2"].layer);
        G.O(G.Tpc).transform.position = new Vector3(0, 0, 6);
        G.Frame();
        Assert.True(animator.GetBool("Take 001"));
    }

    [Fact]
    public void TriggerUperEnablesItsAnimatorWhenTheHeadEnters()
    {
        G.Level(1);
        // The tail reaching the gate leaves the animator off, and only the head enables it.
        G.O("tail").transform.position = G.O("gate").transform.position;
        G.Frame();
        Assert.False(G.C<Animator>("gate").enabled);
        G.O("head").transform.position = G.O("gate").transform.position;
        G.Frame();
        Assert.True(G.C<Animator>("gate").enabled);
    }

    [Fact]
    public void PlayerCollisionDetectionLogsCollidersAndTriggers()
    {
        G.Level(1);
        G.O(G.Tpc).transform.position = new Vector3(0, 0, 6);
        G.Frame();
        G.O(G.Tpc).transform.position = G.O("gate").transform.position - new Vector3(0, 1, 0);
        G.Frame();
        // The expected texts have two spaces after the label, and each is counted once.
        Assert.Equal(1, G.Count("Collider  tree"));
        Assert.Equal(1, G.Count("Trigger  gate"));
    }

    [Fact]
    public void ButtonPressMovesWithTheArrowKeys()
    {
        G.Level(0);
        Input.held.Add(KeyCode.UpArrow);
        Input.held.Add(KeyCode.LeftArrow);
        G.Run(0.1f);
        // Holding up and left for 0.1 s moves the marker to (-6,0,6).
        Assert.Equal("(-6.0, 0.0, 6.0)", G.O("marker").transform.position.ToString());
    }

    [Fact]
    public void TranslateMovesUpBySpeedEachFrame()
    {
        G.Level(1);
        G.Run(1);
        Assert.Equal(5.51f, G.O("balloon").transform.position.y, 3);
    }

    [Fact]
    public void MouseSpinTurnsOnlyWhileTheButtonIsHeld()
    {
        G.Level(0);
        Input.mouseDelta = new Vector2(20, 0);
        G.Frame();
        // Without the button, a delta of 20 leaves the trophy at yaw 0. With the button held, the
        // same delta gives 356, a 4 degree turn.
        Assert.Equal(0, G.O("trophy").transform.eulerAngles.y);
        Input.mouseButton = true;
        Input.mouseDelta = new Vector2(20, 0);
        G.Frame();
        Input.mouseButton = false;
        Assert.Equal(356, G.O("trophy").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void MipmapSetsTheTextureBias()
    {
        G.Level(0);
        Assert.Equal(-0.5f, G.C<Renderer>("ground").material.mainTexture.mipMapBias);
    }

    [Fact]
    public void PreserveLocalPositionPutsTheBonesBackAfterAnimation()
    {
        G.Level(0);
        Transform head = G.O("Bip01 Head").transform;
        head.localPosition = new Vector3(1, 1, 1);
        head.localScale = new Vector3(2, 2, 2);
        G.Frame();
        // After one frame the head's local position is back at (0,1.7,0) and its scale is back to
        // one.
        Assert.Equal("(0.0, 1.7, 0.0)", head.localPosition.ToString());
        Assert.Equal(Vector3.one, head.localScale);
    }
}
