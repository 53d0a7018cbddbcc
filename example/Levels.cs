/*
 * Builds each level as a tree of GameObjects through the Make and Box helpers, then wires the
 * scripts' public fields to those objects and to empty assets that carry only a name. Level 1 puts
 * the player rig at the origin: playerautostart gets three walk points, while getonanimation and
 * playerauto start disabled and playerauto gets ten run points laid out from RunStart past a gate
 * and two hurdles. Level 0 hangs camera, archer, weapons and horse under one Player object and
 * fills its many animation fields by name through reflection. Everything is built while
 * Engine.LoadLevel has loading set, so Awake runs only after the whole level exists.
 */
using UnityEngine;

// The two levels, built in code as the scenes would hold them: level 1 the horse run, level 0 free roam.
public static class Levels
{
    /// <summary>
    /// The run course is laid out from this world point: the ten run points sit 10 to 100 ahead on
    /// z (runPoint0 at z 285.9387, runPoint9 at z 375.9387), with the gate at +12, the score
    /// trigger at +15 and the hurdles at +25 and +55.
    /// </summary>
    public static readonly Vector3 RunStart = new Vector3(581.7606f, 4.475133f, 275.9387f);

    /// <summary>
    /// Any n other than 1, including numbers beyond the two levels, builds free roam.
    /// </summary>
    public static void Load(int n)
    {
        if (n == 1) HorseRun();
        else FreeRoam();
    }

    /// <summary>
    /// The parent is set before the local position, so the position is taken relative to the
    /// parent, or as a world position when the parent is null. Engine.Awaken skips objects inactive
    /// in the hierarchy, so one built with active false gets no Awake when the level loads.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 localPosition, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = localPosition;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the Transform so calls can nest as one another's parents, as the Bip01 bone chains
    /// do.
    /// </summary>
    static Transform Make(string name, Transform parent, float x, float y, float z) { return Make(name, parent, new Vector3(x, y, z)).transform; }

    static BoxCollider Box(GameObject o, Vector3 size, bool trigger)
    {
        // Returns the collider so callers can set more on it, such as its centre; trigger true
        // makes a pass-through volume, false a solid one.
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// These assets carry only a name, and that name is all the printed log and screen lines show
    /// of them.
    /// </summary>
    static AnimationClip Clip(string name) { return new AnimationClip { name = name }; }
    static Texture2D Tex(string name) { return new Texture2D { name = name }; }
    static AudioClip Sound(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// All eight custom styles are filled, so any index 0 to 7 finds one; each level makes one skin
    /// and hands that same object to every script that takes a skin.
    /// </summary>
    static GUISkin Skin()
    {
        GUISkin skin = new GUISkin { customStyles = new GUIStyle[8] };
        for (int i = 0; i < 8; i++) skin.customStyles[i] = new GUIStyle { name = "style" + i };
        return skin;
    }

    static void HorseRun()
    {
        GUISkin skin = Skin();
        // In level 1 the archer, horse2, both sound objects and the camera pivot parent are
        // children of this object and move with it.
        GameObject tpc = Make("Third Person Control", null, Vector3.zero);
        tpc.AddComponent<Rigidbody>();
        tpc.AddComponent<AudioSource>().clip = Sound("walk");
        // A solid unit box lifted 1 up, so it sits above the object's origin instead of centred on
        // it.
        Box(tpc, Vector3.one, false).center = new Vector3(0, 1, 0);
        tpc.AddComponent<score>().guiSkin = skin;
        tpc.AddComponent<playerCollisionDetection>();

        Transform pivotParent = Make("cameraPivotParent", tpc.transform, 0, 0, 0);
        GameObject archer = Make("ArcherPlayer", tpc.transform, new Vector3(0.5f, 0, 0));
        archer.AddComponent<Animation>();
        // A root object that takes itself as its own saddle; it is not under the player, so it
        // does not follow it.
        GameObject horse1 = Make("horse1", null, new Vector3(2, 0, 8));
        horse1.AddComponent<Animation>();
        HorseWalkPlayer walkPlayer = horse1.AddComponent<HorseWalkPlayer>();
        walkPlayer.horsesaddle = horse1;
        walkPlayer.horsewalkanimation = Clip("horseWalk");

        GameObject horse2 = Make("horse2", tpc.transform, Vector3.zero);
        horse2.AddComponent<Animation>();
        Make("horseSaddle", horse2.transform, 0, 1, 0).gameObject.AddComponent<Renderer>().enabled = false;
        // Innermost calls run first, so Bip01 is made before its children; with no rotation in the
        // chain, Spine1 ends 1.2 above horse2 through the offsets 1, 0, 0 and 0.2.
        Transform spine = Make("Bip01 Spine1", Make("Bip01 Spine", Make("Bip01 Pelvis", Make("Bip01", horse2.transform, 0, 1, 0), 0, 0, 0), 0, 0, 0), 0, 0.2f, 0);
        GameObject head = Make("head", horse2.transform, new Vector3(0, 1.5f, 1));
        // Head and tail get tags and solid half-unit boxes 1 ahead of and 1 behind the horse, 1.5
        // up.
        head.tag = "head";
        Box(head, new Vector3(0.5f, 0.5f, 0.5f), false);
        GameObject tail = Make("tail", horse2.transform, new Vector3(0, 1.5f, -1));
        tail.tag = "tail";
        Box(tail, new Vector3(0.5f, 0.5f, 0.5f), false);
        GameObject runSound = Make("horseRunSound", tpc.transform, Vector3.zero, false);
        runSound.AddComponent<AudioSource>().clip = Sound("horseRun");
        GameObject jumpSound = Make("horseJumpSound", tpc.transform, Vector3.zero, false);
        jumpSound.AddComponent<AudioSource>().clip = Sound("horseJump");

        // This is the only active camera and the one tagged MainCamera; camera2 and camera3 start
        // inactive a few units from RunStart and go to getonanimation with camera1.
        GameObject camera1 = Make("camera1", null, new Vector3(0, 3, -10));
        camera1.tag = "MainCamera";
        camera1.AddComponent<Camera>();
        camera1.AddComponent<SmoothLookAt>().target = tpc.transform;
        GameObject camera2 = Make("camera2", null, new Vector3(585, 6, 270), false);
        camera2.AddComponent<Camera>();
        GameObject camera3 = Make("camera3", null, new Vector3(578, 6, 280), false);
        camera3.AddComponent<Camera>();

        Transform[] walkPoints = new Transform[3];
        // With no parent these are world points: (0, 0, 4), (0, 0, 8) and (0, 0, 12).
        for (int i = 0; i < 3; i++) walkPoints[i] = Make("walkPoint" + i, null, 0, 0, 4 * (i + 1));
        Transform[] runPoints = new Transform[10];
        for (int i = 0; i < 10; i++) runPoints[i] = Make("runPoint" + i, null, RunStart + new Vector3(0, 0, 10 * (i + 1))).transform;

        // Added enabled, unlike getonanimation and playerauto below; Engine.Frame gives a disabled
        // behaviour no Start or Update until it is enabled.
        playerautostart intro = tpc.AddComponent<playerautostart>();
        intro.patrolPoints = walkPoints;
        intro.patrolRunAnimation = Clip("run");
        intro.playerwalk = Clip("walk");
        intro.playeridle = Clip("idle");
        intro.archer = archer.transform;
        intro.player = archer;
        intro.cameraPivotParent = pivotParent;
        intro.texQuit = Tex("quit");
        intro.skin = skin;
        intro.playerwalksound = Sound("walk");

        getonanimation mount = tpc.AddComponent<getonanimation>();
        mount.enabled = false;
        mount.GetOn = Clip("archerHorseGetOn");
        mount.player = archer;
        mount.camera1 = camera1;
        mount.camera2 = camera2;
        mount.camera3 = camera3;

        playerauto run = tpc.AddComponent<playerauto>();
        run.enabled = false;
        run.patrolPoints = runPoints;
        // Both bounds are 1.2, so the range they set holds only 1.2.
        run.delayAtPatrolPointMin = 1.2f;
        run.delayAtPatrolPointMax = 1.2f;
        run.patrolRunAnimation = Clip("horseRun");
        run.horseSpine = spine;
        run.player = archer;
        run.HorseJumpAnim = Clip("jump");
        run.PlayerJumpAnim = Clip("jump");
        run.horse1 = horse1;
        run.horse2 = horse2;
        run.horse = horse2.transform;
        run.archer = archer.transform;
        run.skin = skin;
        run.horserunsound = runSound;
        run.horsejumpsound = jumpSound;
        run.jumptexture = Tex("jump");

        GameObject archerRagdoll = Make("archerRagdoll", null, RunStart, false);
        GameObject horseRagdoll = Make("horseRagdoll", null, RunStart, false);
        // One loop makes both hurdles: z 25 is named hurdle1 and z 55 hurdle2, so hurdle1 sits at
        // (581.7606, 5.975133, 300.9387).
        foreach (float z in new float[] { 25, 55 })
        {
            GameObject hurdle = Make("hurdle" + (z == 25 ? 1 : 2), null, RunStart + new Vector3(0, 1.5f, z));
            // Trigger boxes 4 wide, 1 high and 0.5 deep across the course.
            Box(hurdle, new Vector3(4, 1, 0.5f), true);
            collision crash = hurdle.AddComponent<collision>();
            // Both hurdles share the same two inactive ragdoll objects made at RunStart and the
            // same horse2.
            crash.regdolnormal = archerRagdoll;
            crash.horse = horse2;
            crash.horseregoll = horseRagdoll;
        }
        // A trigger box with no script, 15 ahead of RunStart.
        Box(Make("score", null, RunStart + new Vector3(0, 1, 15)), new Vector3(4, 4, 0.5f), true);
        GameObject gate = Make("gate", null, RunStart + new Vector3(0, 1.5f, 12));
        Box(gate, new Vector3(4, 4, 0.5f), true);
        triggerUper uper = gate.AddComponent<triggerUper>();
        uper.anim = gate.AddComponent<Animator>();
        uper.anim.enabled = false;

        // A solid box at x 0.8, beside the walk points on x 0, between the first two at z 6.
        GameObject tree = Make("tree", null, new Vector3(0.8f, 1, 6));
        Box(tree, new Vector3(1, 2, 1), false);
        tree.AddComponent<Animation>();
        tree.AddComponent<Animator>();
        tree.AddComponent<fallingtree>().tree = tree;

        GameObject stableHorse = Make("stableHorse", null, new Vector3(-6, 0, 6));
        stableHorse.AddComponent<Animation>();
        GameObject stableArcher = Make("stableArcher", stableHorse.transform, new Vector3(0, 1, 0));
        stableArcher.AddComponent<Animation>();
        HorseMountTimer timer = stableHorse.AddComponent<HorseMountTimer>();
        timer.horse = stableHorse;
        timer.player = stableArcher;

        Make("balloon", null, new Vector3(-10, 5, 20)).gameObject.AddComponent<Translate>().speed = 0.01f;

        gameUI1 ui = Make("gameUI", null, Vector3.zero).AddComponent<gameUI1>();
        ui.guiSkin = skin;
        ui.texPause = Tex("pausePanel");
        ui.texGameOver = Tex("gameOverPanel");
        ui.missionover = Tex("missionCompletePanel");
        ui.pause = Tex("pauseButton");
        Make("ads", null, Vector3.zero).AddComponent<AdmobInterstitial>().interstitialId = "interstitial-unit";
    }

    static void FreeRoam()
    {
        GUISkin skin = Skin();
        Make("PlayerSpawn", null, 0, 0, 0);
        // Root of the free-roam rig, 2 behind the spawn point on z; camera pivot, archer, weapons
        // and horse all hang under it.
        GameObject player = Make("Player", null, new Vector3(0, 0, -2));
        PlayerRelativeControl control = player.AddComponent<PlayerRelativeControl>();
        // A CharacterController is read here but never added by hand, so it must already be on the
        // player once PlayerRelativeControl is added.
        player.GetComponent<CharacterController>().center = new Vector3(0, 1, 0);
        control.cameraPivot = Make("cameraPivot", player.transform, 0, 1.5f, 0);
        // The camera sits on the pivot, which is 1.5 above the player, offset right of and behind
        // it and pitched down 3 degrees.
        GameObject mainCamera = Make("Main Camera", control.cameraPivot, new Vector3(0.8248644f, 1.478552f, -4.059288f));
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.transform.localEulerAngles = new Vector3(3, 0, 0);
        control.cameraPivotParent = Make("cameraPivotParent", player.transform, 0, 0, 0);

        GameObject archer = Make("ArcherPlayer", control.cameraPivotParent, Vector3.zero);
        archer.AddComponent<Animation>();
        control.archer = archer.transform;
        // Hands sit at x ±0.3, 1.2 up and 0.3 ahead of the archer; bow, string hand, GunPoint and
        // muzzle flash ride the left hand, the sword the right.
        Transform rightHand = Make("Bip01 R Hand", archer.transform, 0.3f, 1.2f, 0.3f);
        Transform leftHand = Make("Bip01 L Hand", archer.transform, -0.3f, 1.2f, 0.3f);
        GameObject bow = Make("bow", leftHand, Vector3.zero);
        GameObject stringHand = Make("bowStringHand", leftHand, new Vector3(0.1f, 0, 0));
        // In LateUpdate stickTo keeps this string hand on the right hand's position while not
        // disabled, and puts it back at the (0.1, 0, 0) recorded in Awake while disabled.
        stringHand.AddComponent<stickTo>().target = rightHand;
        Make("GunPoint", leftHand, 0, 0, 0.5f);
        GameObject flash = Make("muzzleFlash", leftHand, new Vector3(0, 0, 0.6f), false);
        GameObject sword = Make("sword", rightHand, Vector3.zero);
        GameObject quiver = Make("quiver", archer.transform, new Vector3(-0.2f, 1.4f, -0.2f));
        Transform[] arrows = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Arrows sit side by side in the quiver at x 0, 0.05 and 0.1. Each projectile records
            // the quiver and this slot in Awake, which runs only after the level is built, so
            // GoBackToQuiver returns the arrow here.
            arrows[i] = Make("arrow" + i, quiver.transform, 0.05f * i, 0, 0);
            arrows[i].gameObject.AddComponent<projectile>();
        }
        SkinnedMeshRenderer mesh = Make("archerMesh", archer.transform, 0, 0, 0).gameObject.AddComponent<SkinnedMeshRenderer>();
        mesh.bones = new Transform[] { Make("Bip01 Head", archer.transform, 0, 1.7f, 0), Make("Bip01 Neck", archer.transform, 0, 1.55f, 0) };
        archer.AddComponent<preserveLocalPosition>().skinnedMeshRenderer = mesh;
        control.sword = sword;
        control.bow = bow;
        control.quiver = quiver;

        Transform horse = Make("horse", player.transform, 0, 0, 0);
        control.horse = horse;
        GameObject saddle = Make("horseSaddle", horse, new Vector3(0, 1, 0));
        saddle.AddComponent<Renderer>();
        saddle.AddComponent<Animation>();
        Make("Bip01 Spine1", Make("Bip01 Spine", Make("Bip01 Pelvis", Make("Bip01", horse, 0, 1, 0), 0, 0, 0), 0, 0, 0), 0, 0.2f, 0);
        control.head = Make("head", horse, new Vector3(0, 1.5f, 1));
        control.head.tag = "head";
        Box(control.head, new Vector3(0.5f, 0.5f, 0.5f), false);
        control.frontrightfoot = Make("frontrightfoot", horse, Vector3.zero, false);
        control.frontleftfoot = Make("frontleftfoot", horse, Vector3.zero, false);
        control.skin = skin;
        control.texQuit = Tex("quit");

        GameObject moveStick = Make("MoveJoystick", null, Vector3.zero);
        control.moveJoystick = moveStick.AddComponent<Joystick>();
        // Joystick requires a GUITexture, which is why one can be read here; its pixelInset is the
        // area a touch must begin in. With (40, 40, 200, 200) the centre is (140, 140) and each
        // half-size is 100, so a touch at (190, 90) gives position (0.5, -0.5).
        moveStick.guiTexture.pixelInset = new Rect(40, 40, 200, 200);
        GameObject rotateStick = Make("RotateJoystick", null, Vector3.zero);
        control.rotateJoystick = rotateStick.AddComponent<Joystick>();
        // The same 200 square at x 800 to 1000, on the right of the 1280-wide screen.
        rotateStick.guiTexture.pixelInset = new Rect(800, 40, 200, 200);

        AnimationClip bowShot = Clip("shoot");
        AnimationClip idleHorseBowShoot = Clip("idleHorseBowShoot");
        AnimationClip horseBowShoot = Clip("horseBowShoot");
        // Each entry is a public field of PlayerRelativeControl and a clip name, split at the one
        // space.
        string[] clips = {
            "runPlayerWithoutWeaponForwAnim runForward", "runPlayerWithSwordForwAnim runForwardSword", "runPlayerWithBowForwAnim runForwardBow",
            "runPlayerWithoutWeaponBackAnim runBack", "runPlayerWithSwordBackAnim runBackSword", "runPlayerWithBowBackAnim runBackBow",
            "attackPlayerWithoutWeaponAnim1 punch", "attackPlayerWithoutWeaponAnim2 kick", "attackPlayerWithSwordAnim1 swordSlash", "attackPlayerWithSwordAnim2 swordStab",
            "runPlayerWithoutWeaponRightAnim runRight", "runPlayerWithSwordRightAnim runRightSword", "runPlayerWithBowRightAnim runRightBow",
            "runPlayerWithoutWeaponLeftAnim runLeft", "runPlayerWithSwordLeftAnim runLeftSword", "runPlayerWithBowLeftAnim runLeftBow",
            "idlePlayerWithoutWeaponAnim idleUnarmed", "idlePlayerWithSwordAnim idleSword", "idlePlayerWithBowAnim idleBow",
            "jumpPlayerWithoutWeaponAnim jump", "playerwalkAnim walk",
            "HorseGetOnAnim horseGetOn", "HorseGetOffAnim horseGetOff", "HorseIdleAnim horseIdle", "HorseRunAnim horseRun", "HorseJumpAnim horseJump",
            "HorseLeftTurnAnim horseLeftTurn", "HorseRightTurnAnim horseRightTurn", "horsewalkAnim horseWalk", "Horsetwolegjump horseTwoLegs",
            "PlayerGetOnAnim archerHorseGetOn", "PlayerGetOffAnim archerHorseGetOff", "PlayerIdleAnim idleHorse", "PlayerRunAnim runHorse",
            "PlayerRunSwordAnim runHorseSword", "PlayerRunBowAnim runHorseBow", "PlayerJumpAnim jumpHorse", "PlayerLeftTurnAnim leftTurnHorse",
            "PlayerRightTurnAnim rightTurnHorse", "playertwoleghorseAnim archerHorseTwoLegs", "idlePlayerAnim idle", "deathAnim death" };
        foreach (string pair in clips)
        {
            string[] p = pair.Split(' ');
            // A name that is not a public field makes GetField return null, and the SetValue call
            // then throws.
            typeof(PlayerRelativeControl).GetField(p[0]).SetValue(control, Clip(p[1]));
        }
        // These three clip objects are shared: FireButton gets the very same ones below.
        control.attackPlayerWithBowAnim = bowShot;
        control.PlayerAttackWithBowAnim = idleHorseBowShoot;
        control.HorseAttackWithBowAnim = horseBowShoot;

        GameObject fireObject = Make("FireButton", null, Vector3.zero);
        FireButton fire = fireObject.AddComponent<FireButton>();
        fire.FireTexture = Tex("fire");
        fire.JumpTexture = Tex("jumpButton");
        fire.WeaponChangeTexture = Tex("weaponChange");
        // These copy clips the reflection loop just set, so that loop must run first or these
        // fields would get null.
        fire.attackPlayerWithoutWeaponAnim1 = control.attackPlayerWithoutWeaponAnim1;
        fire.attackPlayerWithoutWeaponAnim2 = control.attackPlayerWithoutWeaponAnim2;
        fire.attackPlayerWithSwordAnim1 = control.attackPlayerWithSwordAnim1;
        fire.attackPlayerWithSwordAnim2 = control.attackPlayerWithSwordAnim2;
        fire.attackPlayerWithBowAnim = bowShot;
        fire.HorseAttackWithBowAnim = horseBowShoot;
        fire.PlayerAttackWithBowAnim = idleHorseBowShoot;
        fire.prefebBlood = Make("blood", null, Vector3.zero, false);
        fire.prefebDirt = Make("dirt", null, Vector3.zero, false);
        fire.FireSound = Sound("fire");
        fire.muzzelFlash = flash;
        fire.bow = bow.transform;
        fire.quiver = quiver.transform;
        fire.arrows = arrows;
        fire.rightHand = rightHand;

        GameController game = Make("GameController", null, Vector3.zero).AddComponent<GameController>();
        game.fireButton = fireObject;

        string[] enemies = { "PistolEnemy", "RifleEnemy", "GroundFloorEnemy" };
        for (int i = 0; i < enemies.Length; i++)
        {
            // Enemies stand at x 0.8, 2 up and z 15, 20 and 25; each is tagged with its type name
            // and gets a solid 2 by 4 by 1 box and a Rigidbody.
            GameObject enemy = Make("enemy" + (i + 1), null, new Vector3(0.8f, 2, 15 + 5 * i));
            enemy.tag = enemies[i];
            Box(enemy, new Vector3(2, 4, 1), false);
            enemy.AddComponent<Animation>();
            enemy.AddComponent<Rigidbody>();
        }
        // A solid wall 20 wide and 10 high, tagged Building, 40 ahead on z.
        GameObject building = Make("building", null, new Vector3(0, 5, 40));
        building.tag = "Building";
        Box(building, new Vector3(20, 10, 2), false);

        Renderer ground = Make("ground", null, new Vector3(0, -0.5f, 0)).gameObject.AddComponent<Renderer>();
        ground.material = new Material { mainTexture = Tex("grass") };
        ground.gameObject.AddComponent<mipmap>();
        Make("trophy", null, 5, 0, 5).gameObject.AddComponent<mouseSpin>();
        Make("marker", null, -5, 0, 5).gameObject.AddComponent<button_press>();
    }
}
