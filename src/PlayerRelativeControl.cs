/*
 * Drives an archer character, optionally mounted on a horse, from two on-screen joysticks (or
 * keyboard axes in the Windows editor): it moves a CharacterController, sways and tilts a camera
 * pivot, and cross-fades clips on the scene objects named "ArcherPlayer" and "horseSaddle". Start
 * gives each clip its own animation layer. Update then reads static flags on FireButton every
 * frame to show the chosen weapon, mount or dismount, pick walk or run clips, apply gravity and
 * jump visuals, and rotate. A static countdown, myTimer, turns walking into running after 10
 * seconds of forward, backward or full-diagonal input. OnGUI shows that countdown, a restart
 * button and an Escape-toggled quit dialog.
 */
using UnityEngine;

/// <summary>
/// Start fetches this CharacterController with GetComponent and Update moves through it, so the
/// attribute makes sure one is present.
/// </summary>
[RequireComponent(typeof(CharacterController))]

public class PlayerRelativeControl : MonoBehaviour
{
	/// <summary>
	/// Outside the Windows editor, moveJoystick's position sets direction and branch choice.
	/// rotateJoystick always supplies yaw and pitch, even in the editor.
	/// </summary>
	public Joystick moveJoystick;
	public Joystick rotateJoystick;
	
	/// <summary>
	/// Each frame Update smooths the pivot's local x and z toward a target offset, and the rotate
	/// stick pitches the pivot.
	/// </summary>
	public Transform cameraPivot;
	
	
    /// <summary>
    /// On-foot clips, all played on "ArcherPlayer". Which variant plays is picked from the
    /// FireButton weapon flags, in the order sword, bow, unarmed.
    /// </summary>
    public AnimationClip runPlayerWithoutWeaponForwAnim;
    public AnimationClip runPlayerWithSwordForwAnim;
    public AnimationClip runPlayerWithBowForwAnim;
    public AnimationClip runPlayerWithoutWeaponBackAnim;
    public AnimationClip runPlayerWithSwordBackAnim;
    public AnimationClip runPlayerWithBowBackAnim;

    public AnimationClip attackPlayerWithoutWeaponAnim1;
    public AnimationClip attackPlayerWithoutWeaponAnim2;
    public AnimationClip attackPlayerWithSwordAnim1;
    public AnimationClip attackPlayerWithSwordAnim2;
    public AnimationClip attackPlayerWithBowAnim;

    public AnimationClip runPlayerWithoutWeaponRightAnim;
    public AnimationClip runPlayerWithSwordRightAnim;
    public AnimationClip runPlayerWithBowRightAnim;
    public AnimationClip runPlayerWithoutWeaponLeftAnim;
    public AnimationClip runPlayerWithSwordLeftAnim;
    public AnimationClip runPlayerWithBowLeftAnim;
	
    public AnimationClip idlePlayerWithoutWeaponAnim;
    public AnimationClip idlePlayerWithSwordAnim;
    public AnimationClip idlePlayerWithBowAnim;

    public AnimationClip jumpPlayerWithoutWeaponAnim;

    public AnimationClip playerwalkAnim;

	/// <summary>
	/// Horse clips are played on "horseSaddle", while the rider clips below play on "ArcherPlayer"
	/// at the same moment.
	/// </summary>
	public AnimationClip HorseGetOnAnim;
	public AnimationClip HorseGetOffAnim;
	public AnimationClip HorseIdleAnim;
	public AnimationClip HorseRunAnim;
	public AnimationClip HorseJumpAnim;
	public AnimationClip HorseLeftTurnAnim;
	public AnimationClip HorseRightTurnAnim;
	public AnimationClip HorseAttackWithBowAnim;
	public AnimationClip horsewalkAnim;
	public AnimationClip Horsetwolegjump;

    public AnimationClip PlayerGetOnAnim;
    public AnimationClip PlayerGetOffAnim;
    public AnimationClip PlayerIdleAnim;
    public AnimationClip PlayerRunAnim;
    public AnimationClip PlayerRunSwordAnim;
    public AnimationClip PlayerRunBowAnim;
    public AnimationClip PlayerJumpAnim;
    public AnimationClip PlayerLeftTurnAnim;
    public AnimationClip PlayerRightTurnAnim;
    public AnimationClip PlayerAttackWithBowAnim;
    public AnimationClip playertwoleghorseAnim;

	/// <summary>
	/// Update applies forwardSpeed to forward, backward and diagonal motion: ×1 while the countdown
	/// is positive and ×1.5 once it goes negative. Because the direction is normalized first,
	/// forwardSpeed 1 gives 1 unit/s walking and 1.5 units/s running.
	/// </summary>
	public float forwardSpeed = 1.0f;
	public float backwardSpeed = 1.0f;
	/// <summary>
	/// Sidestep speed is also scaled by the absolute horizontal stick value: a stick at 0.5 with
	/// sidestepSpeed 1 moves 0.5 units/s.
	/// </summary>
	public float sidestepSpeed = 1.0f;
	
	/// <summary>
	/// jumpSpeed only sets the camera pivot's z target while airborne, at a quarter of its value: 8
	/// gives a target of -2.
	/// </summary>
	public float jumpSpeed = 8.0f;
	/// <summary>
	/// While not grounded, horizontal motion is multiplied by this; 0.25 keeps a quarter of the
	/// ground speed.
	/// </summary>
	public float inAirMultiplier = 0.25f;
	
	/// <summary>
	/// Degrees per second at full rotate-stick deflection: x drives body yaw and y drives pivot
	/// pitch.
	/// </summary>
	public Vector2 rotationSpeed = new Vector2(50, 25);

	public	AnimationClip runPlayerBackAnim;
	public	AnimationClip runPlayerForwAnim;
	public	AnimationClip runPlayerAimForwAnim;
	public	AnimationClip runPlayerAimBackAnim;
	public	AnimationClip runPlayerAimRightAnim;
	public	AnimationClip runPlayerAimLeftAnim;
	public	AnimationClip idlePlayerAnim;
	public	AnimationClip shootFrontPlayerAnim;
	public	AnimationClip deathAnim;



	/// <summary>
	/// Absolute per-axis move input. Its comparison picks the branch in Update, and OnGUI prints it
	/// as a label.
	/// </summary>
	public Vector2 absJoyPos;
	
	Transform thisTransform;
	CharacterController character;
	/// <summary>
	/// SmoothDamp keeps its running velocity in these x and z components, so the values must last
	/// from frame to frame.
	/// </summary>
	Vector3 cameraVelocity;
	/// <summary>
	/// Collects gravity while airborne and is cleared after a grounded Move.
	/// </summary>
	Vector3 velocity;
	public Vector3	acceleration = Vector3.zero;
	
	public AudioClip FireSound;
	public bool startFireSound;
	
	private Transform cameraHorsePosition;
	private Quaternion cameraHorseRotation;
	
	private Vector3 cameraArcherPosition;
	private Quaternion  cameraArcherRotation;
	
	public GameObject sword;
	public GameObject bow;
	public GameObject quiver;
	
	public Transform horse;
	private bool isEnabled;
	
	
	public Transform cameraPivotParent;
	
	public Transform archer;
	
	
	public bool moving = false;
	public bool isQuit = false;
	public Texture texBG;
	public Texture texQuit;
	[System.NonSerialized]
	public static float myTimer;
	public GameObject collide;
	public GameObject player;
	/// <summary>
	/// OnGUI recomputes these only while myTimer is positive, so once it runs out the display keeps
	/// its last values.
	/// </summary>
	private string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	public GUISkin skin;
	/// <summary>
	/// Update turns these two foot objects on and the head off during a mounted jump, and does the
	/// reverse on every other frame.
	/// </summary>
	public GameObject frontrightfoot;
	public GameObject frontleftfoot;
	public GameObject head;
	
	public void Start()
	{
		minutes = 0;
		seconds = 0;
		fraction=0;
		myTimer = 10;
		startFireSound = true;
		
		// Only the death clip gets a loop wrap mode here.
		deathAnim.wrapMode = WrapMode.Loop;
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		
		// Move us to the desired start position
		
		GameObject spawn = GameObject.Find("PlayerSpawn");
		// With no "PlayerSpawn" object, the character keeps its placed scene position.
		if (spawn) thisTransform.position = spawn.transform.position;
		

		//animation
		
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordForwAnim.name].layer = 22;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowForwAnim.name].layer = 23;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponBackAnim.name].layer = 24;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordBackAnim.name].layer = 25;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowBackAnim.name].layer = 26;

        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;

        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponRightAnim.name].layer = 32;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordRightAnim.name].layer = 33;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowRightAnim.name].layer = 34;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponLeftAnim.name].layer = 35;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordLeftAnim.name].layer = 36;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowLeftAnim.name].layer = 37;
		
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithoutWeaponAnim.name].layer = 38;
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithSwordAnim.name].layer = 39;
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithBowAnim.name].layer = 40;

        GameObject.Find("ArcherPlayer").animation[jumpPlayerWithoutWeaponAnim.name].layer = 41;

        GameObject.Find("ArcherPlayer").animation[playerwalkAnim.name].layer = 60;

		GameObject.Find("horseSaddle").animation[HorseGetOnAnim.name].layer = 42;
		GameObject.Find("horseSaddle").animation[HorseGetOffAnim.name].layer = 43;
		GameObject.Find("horseSaddle").animation[HorseIdleAnim.name].layer = 44;
		GameObject.Find("horseSaddle").animation[HorseRunAnim.name].layer = 45;
		GameObject.Find("horseSaddle").animation[HorseLeftTurnAnim.name].layer = 46;
		GameObject.Find("horseSaddle").animation[HorseRightTurnAnim.name].layer = 47;
		GameObject.Find("horseSaddle").animation[HorseJumpAnim.name].layer = 48;
		GameObject.Find("horseSaddle").animation[HorseAttackWithBowAnim.name].layer = 49;
		GameObject.Find("horseSaddle").animation[Horsetwolegjump.name].layer = 60;

		GameObject.Find("ArcherPlayer").animation[playertwoleghorseAnim.name].layer = 61;
		
		GameObject.Find("ArcherPlayer").animation[PlayerGetOnAnim.name].layer = 50;
		GameObject.Find("ArcherPlayer").animation[PlayerGetOffAnim.name].layer = 51;
		GameObject.Find("ArcherPlayer").animation[PlayerIdleAnim.name].layer = 52;
		GameObject.Find("ArcherPlayer").animation[PlayerRunAnim.name].layer = 53;
		GameObject.Find("ArcherPlayer").animation[PlayerRunSwordAnim.name].layer = 54;
		GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].layer = 55;
		GameObject.Find("ArcherPlayer").animation[PlayerLeftTurnAnim.name].layer = 56;
		GameObject.Find("ArcherPlayer").animation[PlayerRightTurnAnim.name].layer = 57;
		GameObject.Find("ArcherPlayer").animation[PlayerJumpAnim.name].layer = 58;
		GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
}
	/// <summary>
	/// Disabling this component also stops Unity from calling Update and OnGUI on it, so input,
	/// movement and the HUD all halt.
	/// </summary>
	public void OnEndGame()
	{
		moveJoystick.Disable();
		rotateJoystick.Disable();
		enabled = false;
	}

	public void Update()
	{
		// Escape toggles the quit dialog. On every frame without that key press, timeScale is set
		// back to 1.
		if (Input.GetKeyDown (KeyCode.Escape) ) {
			isQuit = !isQuit;
		}
		else
			Time.timeScale = 1;


		// All control hangs on positive health; otherwise only the "idle" clip at the end is
		// played.
		if (FireButton.MAX_HEALTH > 0) {

			// The three flags are checked one after another, not as else-ifs. If several are set,
			// the last matching block wins, and bow has the final say.
			if (FireButton.noWeaponSelected) {
				sword.gameObject.SetActive(false);
				bow.gameObject.SetActive(false);
				quiver.gameObject.SetActive(false);
			}
			if (FireButton.swordSelected) {


				sword.gameObject.SetActive(true);
				bow.gameObject.SetActive(false);
				quiver.gameObject.SetActive(false);
			}
			if (FireButton.bowSelected) {

				sword.gameObject.SetActive(false);
				bow.gameObject.SetActive(true);
				quiver.gameObject.SetActive(true);
			}

			// Runs on every frame while mounted, not just once. The saddle is shown, the archer is
			// reparented to the horse's spine bone so it follows the horse, and the main camera
			// gets a fixed local pose.
			if (FireButton.enableHorse) {
				print("geton");
			
				if (FireButton.getOn) {
					GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerGetOnAnim.name, 0.5F, PlayMode.StopAll);
					GameObject.Find ("horseSaddle").animation.CrossFade (HorseGetOnAnim.name, 0.5F, PlayMode.StopAll);
				}
				horse.Find("horseSaddle").renderer.enabled = true;
				
				archer.parent =  horse.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
				Camera.main.transform.localPosition = new Vector3 (0.8248644f, 1.478552f, -4.059288f);
				Camera.main.transform.localEulerAngles = new Vector3 (3f,0,0);
			} else  {
				if (FireButton.getOff) {
					GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerGetOffAnim.name, 0.5F, PlayMode.StopAll);
					GameObject.Find ("horseSaddle").animation.CrossFade (HorseGetOffAnim.name, 0.5F, PlayMode.StopAll);
				}
				// On dismount the archer goes back under cameraPivotParent; the get-off clips only
				// play while getOff is set.
				archer.parent = cameraPivotParent;
			}


			
			
			
			
			// While fire is selected, the frame ends here. No movement, camera smoothing, rotation
			// or jump visuals are handled, so the character neither moves nor gets gravity.
			if (FireButton.fireSelected)
				return;
			
			
			
			
			Vector3 moveVector;
			
			// The Windows editor uses the keyboard axes and every other platform uses the
			// on-screen stick, in this object's local space.
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				moveVector = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
			} else {
				moveVector = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
			}
			
			// After flattening, normalizing gives unit length whatever the deflection, so speed
			// comes only from the multipliers below. Zero input stays a zero vector.
			moveVector.y = 0;
			moveVector.Normalize();
			
			// The camera target offset stays zero unless the character sidesteps or is airborne.
			Vector3 cameraPosition = Vector3.zero;
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				absJoyPos = new Vector2 (Mathf.Abs (Input.GetAxis ("Horizontal")), Mathf.Abs (Input.GetAxis ("Vertical")));
			} else {
				absJoyPos = new Vector2 (Mathf.Abs (moveJoystick.position.x), Mathf.Abs (moveJoystick.position.y));
			}
			// A released stick restarts the 10-second countdown and straightens the horse's local
			// rotation.
			if ((absJoyPos.x == 0) && (absJoyPos.y == 0)) {
				resettimer();
				horse.localEulerAngles = Vector3.zero;
			}

			// Needs both magnitudes to be exactly 1, as keyboard axes give when two keys are held
			// long enough.
			if (absJoyPos.x == 1 && absJoyPos.y == 1) {
				myTimer -= Time.deltaTime;
				// If myTimer is exactly 0, neither branch runs, so the vector stays unit length
				// and no clip is started that frame.
				if (myTimer < 0) {
					moveVector *= forwardSpeed * 1.5f;
					// While jumping, the diagonal clips are skipped so they don't fight the jump
					// clip set near the end of Update.
					if (!FireButton.jump) {
						if (!FireButton.enableHorse) {
							
							PlayerRunDiagonal ();
						} else {
							
							HorseRunDiagonal ();
						}
					}
				} else if (myTimer > 0) {
					moveVector *= forwardSpeed * 1;
					if (!FireButton.jump) {
						if (!FireButton.enableHorse) {
							
							PlayerwalkDiagonal ();
						} else {
							
							HorsewalkDiagonal ();
						} 
					}
				}
			}


			else if (absJoyPos.y > absJoyPos.x) {

				if (moveJoystick.position.y > 0 || Input.GetAxis("Vertical") > 0) {

					// Forward movement changes the timer and speed only while Joystick.start is
					// set. Otherwise the vector stays unit length and no clip starts.
					if (Joystick.start) {
						myTimer -= Time.deltaTime;
						if (myTimer < 0) {
							moveVector *= forwardSpeed * 1.5f;
							
							if (!FireButton.enableHorse) {
								
								RunForward ();
							} else {
								
								RunForwardWithHorse ();
							}

						} else if (myTimer > 0) {
							moveVector *= forwardSpeed * 1;
							
							if (!FireButton.enableHorse) {
								
								playerwalkforward ();
							} else {
								
								horsewalkforward ();
							}
							
						}
					}

				} else {

					// Backward has no Joystick.start check and also uses forwardSpeed, counting
					// down the same shared timer.
					myTimer -= Time.deltaTime;
					if (myTimer < 0) {
						moveVector *= forwardSpeed * 1.5f;
						
						if (!FireButton.enableHorse) {
							
							RunBackward ();
						} else {
							
							RunBackwardWithHorse ();
						}

					} else  if (myTimer > 0){
						moveVector *= forwardSpeed * 1;
						
						if (!FireButton.enableHorse) {
							
							playerwalkbackward ();
						} else {
							
							horsewalkbackward ();
						}

					}
				}
			}
			else if (absJoyPos.y < absJoyPos.x) {
			
			

				if (moveJoystick.position.x > 0 || Input.GetAxis("Horizontal") > 0) {
				
					if (!FireButton.enableHorse) {
						
						RunRight ();
					} else {
						// The horse's local yaw is set to a fixed turn angle; the x and z come
						// from this object's own Euler angles. Releasing the stick sets it back to
						// zero.
						horse.localEulerAngles = new Vector3(transform.localEulerAngles.x , 14.45413f, transform.localEulerAngles.z);
						RunRightWithHorse ();
					}
				}

				else {
				
					if (!FireButton.enableHorse) {
					
						RunLeft ();
						print(transform.position);

					} else {
						horse.localEulerAngles = new Vector3(transform.localEulerAngles.x , -28.45413f, transform.localEulerAngles.z);
						RunLeftWithHorse ();
					}

				}

				// Example: stick x = 0.6 and sidestepSpeed 1 give 0.6 units/s.
				moveVector *= sidestepSpeed * absJoyPos.x;
				// The camera target moves opposite to the stick by half its value, so x = 0.6
				// gives -0.3. Any non-zero keyboard axis then overrides this with its full negated
				// value.
				cameraPosition.x = -moveJoystick.position.x * 0.5f;

				if (Input.GetAxis("Horizontal") != 0)
				
					cameraPosition.x = -Input.GetAxis ("Horizontal");

		} 
		else {
			if (!FireButton.enableHorse) {
								if (FireButton.playIdleNow) {
									horse.Find ("horseSaddle").renderer.enabled = false;
									GameObject.Find ("ArcherPlayer").animation.CrossFade (idlePlayerAnim.name, 0.2F, PlayMode.StopAll);
								}
			} else if (!FireButton.getOn){
									GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerIdleAnim.name, 0.5F, PlayMode.StopAll);
									GameObject.Find ("horseSaddle").animation.CrossFade (HorseIdleAnim.name, 0.5F, PlayMode.StopAll);
				}
		}

		if (character.isGrounded)
		{
			
		}
		else
		{
			// While airborne, velocity.y keeps growing each frame, so the fall speeds up until the
			// controller lands.
			velocity.y += Physics.gravity.y * Time.deltaTime;
			cameraPosition.z = -jumpSpeed * 0.25f;
			moveVector.x = moveVector.x * inAirMultiplier ;
			moveVector.z = moveVector.z * inAirMultiplier ;
			
		}
		
		
		
		moveVector += velocity;
		
		// A constant gravity step is added even on the ground, which keeps the controller pressed
		// down so isGrounded stays true. Example: -9.81 at deltaTime 0.02 gives about -0.196 per
		// frame.
		moveVector += Physics.gravity;
		// Everything above is per second; this converts it to this frame's displacement before
		// Move.
		moveVector *= Time.deltaTime;
		character.Move(moveVector);
		
		// Grounded is read again after Move, so landing clears the built-up fall speed.
		if (character.isGrounded)
			velocity = Vector3.zero;
		Vector3 newCameraPosition = cameraPivot.localPosition;
		// x eases in about 0.3 s and z in 0.5 s, while y is left as it is.
		newCameraPosition.x = Mathf.SmoothDamp(newCameraPosition.x, cameraPosition.x, ref cameraVelocity.x, 0.3f);
		newCameraPosition.z = Mathf.SmoothDamp(newCameraPosition.z, cameraPosition.z, ref cameraVelocity.z, 0.5f);
		cameraPivot.localPosition = newCameraPosition;
		
		Vector2 speed;
		// Rotation only happens on the ground. Example: full right stick at 50 °/s and deltaTime
		// 0.02 yaws the body 1° around world up. Pitch is applied negated on the pivot's local x.
		if (character.isGrounded)
		{
			speed = rotateJoystick.position;
			speed.x = speed.x * rotationSpeed.x;
			speed.y = speed.y * rotationSpeed.y;
			
			speed *= Time.deltaTime;
			
			thisTransform.Rotate(0, speed.x, 0, Space.World);
			cameraPivot.Rotate(-speed.y, 0, 0);
		
		}
		



		// The jump clip is restarted by cross-fade on every frame the flag is set. Mounted, a
		// moving stick picks the running jump pair, and a still stick picks the two-leg pair.
		if (FireButton.jump) {
						
						if (!FireButton.enableHorse) {
				GameObject.Find ("ArcherPlayer").animation.CrossFade (jumpPlayerWithoutWeaponAnim.name, 0.5F, PlayMode.StopAll);
				
						} else {
								frontrightfoot.SetActive(true);
								frontleftfoot.SetActive(true);
								head.SetActive(false);

								if (absJoyPos.x > 0 || absJoyPos.y > 0) {
				
				
										GameObject.Find ("horseSaddle").animation.CrossFade (HorseJumpAnim.name, 0.5F, PlayMode.StopAll);
										GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerJumpAnim.name, 0.5F, PlayMode.StopAll);
								} else
										if (absJoyPos.x == 0 && absJoyPos.y == 0) {

												GameObject.Find ("horseSaddle").animation.CrossFade (Horsetwolegjump.name, 0.5F, PlayMode.StopAll);
												GameObject.Find ("ArcherPlayer").animation.CrossFade (playertwoleghorseAnim.name, 0.5F, PlayMode.StopAll);
										}
						}
				} else {
					print("obvio");
						head.SetActive(true);
						frontrightfoot.SetActive(false);
						frontleftfoot.SetActive(false);
		}
} else
	GameObject.Find ("ArcherPlayer").animation.CrossFade ("idle", 0.5F, PlayMode.StopAll);
		
	}

	/// <summary>
	/// Weapon precedence is sword, bow, then unarmed. If no flag is set, nothing plays. Every
	/// cross-fade lasts 0.5 s and stops the object's other clips.
	/// </summary>
	public void RunForward ()
	{
		if (FireButton.swordSelected)
			GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithSwordForwAnim.name, 0.5F, PlayMode.StopAll);
		else
	if (FireButton.bowSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithBowForwAnim.name, 0.5F, PlayMode.StopAll);
		else 
	if (FireButton.noWeaponSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithoutWeaponForwAnim.name, 0.5F, PlayMode.StopAll);
	}

	/// <summary>
	/// The horse always plays its run clip; only the rider's clip depends on the weapon.
	/// </summary>
	public void RunForwardWithHorse ()
	{
		if (FireButton.swordSelected) {

						GameObject.Find ("horseSaddle").animation.CrossFade (HorseRunAnim.name, 0.5F, PlayMode.StopAll);
						GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerRunSwordAnim.name, 0.5F, PlayMode.StopAll);
				} else
		if (FireButton.bowSelected) {

						GameObject.Find ("horseSaddle").animation.CrossFade (HorseRunAnim.name, 0.5F, PlayMode.StopAll);
						GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerRunBowAnim.name, 0.5F, PlayMode.StopAll);
				} else 
		if (FireButton.noWeaponSelected) {

						GameObject.Find ("horseSaddle").animation.CrossFade (HorseRunAnim.name, 0.5F, PlayMode.StopAll);
						GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerRunAnim.name, 0.5F, PlayMode.StopAll);
				}
	}


	public void RunBackward ()
	{
		if (FireButton.swordSelected)
			GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithSwordBackAnim.name, 0.5F, PlayMode.StopAll);
		else
	if (FireButton.bowSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithBowBackAnim.name, 0.5F, PlayMode.StopAll);
		else 
	if (FireButton.noWeaponSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithoutWeaponBackAnim.name, 0.5F, PlayMode.StopAll);
	}

	
	/// <summary>
	/// Uses the same clips as RunForwardWithHorse, so mounted backward and forward look the same.
	/// </summary>
	public void RunBackwardWithHorse ()
	{

		if (FireButton.swordSelected) {

			GameObject.Find ("horseSaddle").animation.CrossFade (HorseRunAnim.name, 0.5F, PlayMode.StopAll);
			GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerRunSwordAnim.name, 0.5F, PlayMode.StopAll);

		} else
		if (FireButton.bowSelected)

		{

			GameObject.Find ("horseSaddle").animation.CrossFade (HorseRunAnim.name, 0.5F, PlayMode.StopAll);
			GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerRunBowAnim.name, 0.5F, PlayMode.StopAll);
		} else 
		if (FireButton.noWeaponSelected)
		{

			GameObject.Find ("horseSaddle").animation.CrossFade (HorseRunAnim.name, 0.5F, PlayMode.StopAll);
			GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerRunAnim.name, 0.5F, PlayMode.StopAll);
		}
	}


	public void RunRight ()
	{
		if (FireButton.swordSelected)
			GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithSwordRightAnim.name, 0.5F, PlayMode.StopAll);
		else
	if (FireButton.bowSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithBowRightAnim.name, 0.5F, PlayMode.StopAll);
		else 
	if (FireButton.noWeaponSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithoutWeaponRightAnim.name, 0.5F, PlayMode.StopAll);
	}
	/// <summary>
	/// Mounted turns ignore the weapon flags.
	/// </summary>
	public void RunRightWithHorse ()
	{

			GameObject.Find ("horseSaddle").animation.CrossFade (HorseRightTurnAnim.name, 0.5F, PlayMode.StopAll);
			GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerRightTurnAnim.name, 0.5F, PlayMode.StopAll);
		
	}
	public void RunLeft ()
	{
		if (FireButton.swordSelected)
			GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithSwordLeftAnim.name, 0.5F, PlayMode.StopAll);
		else
	if (FireButton.bowSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithBowLeftAnim.name, 0.5F, PlayMode.StopAll);
		else 
	if (FireButton.noWeaponSelected)
		GameObject.Find ("ArcherPlayer").animation.CrossFade (runPlayerWithoutWeaponLeftAnim.name, 0.5F, PlayMode.StopAll);
	}
	public void RunLeftWithHorse ()
	{
		GameObject.Find ("horseSaddle").animation.CrossFade (HorseLeftTurnAnim.name, 0.5F, PlayMode.StopAll);
		GameObject.Find ("ArcherPlayer").animation.CrossFade (PlayerLeftTurnAnim.name, 0.5F, PlayMode.StopAll);
	}

	/// <summary>
	/// One walk clip serves every weapon state and both directions.
	/// </summary>
	public void playerwalkforward ()
	{
		GameObject.Find ("ArcherPlayer").animation.CrossFade (playerwalkAnim.name, 0.5F, PlayMode.StopAll);
	}
	/// <summary>
	/// Only the horse changes clip here; the rider keeps whatever it was playing.
	/// </summary>
	public void horsewalkforward ()
	{
		GameObject.Find ("horseSaddle").animation.CrossFade (horsewalkAnim.name, 0.5F, PlayMode.StopAll);
	}
	public void playerwalkbackward ()
	{

		GameObject.Find ("ArcherPlayer").animation.CrossFade (playerwalkAnim.name, 0.5F, PlayMode.StopAll);
	}
	public void horsewalkbackward ()
	{
		GameObject.Find ("horseSaddle").animation.CrossFade (horsewalkAnim.name, 0.5F, PlayMode.StopAll);
	}

	/// <summary>
	/// Play switches at once with no cross-fade. On foot, the diagonal run always uses the unarmed
	/// forward clip.
	/// </summary>
	public void PlayerRunDiagonal ()
	{

		GameObject.Find ("ArcherPlayer").animation.Play (runPlayerWithoutWeaponForwAnim.name, PlayMode.StopAll);
	}
	public void HorseRunDiagonal ()
	{

		GameObject.Find ("horseSaddle").animation.Play (HorseRunAnim.name, PlayMode.StopAll);
		GameObject.Find ("ArcherPlayer").animation.Play (PlayerRunAnim.name, PlayMode.StopAll);
	}
	public void PlayerwalkDiagonal ()
	{
		
		GameObject.Find ("ArcherPlayer").animation.Play (playerwalkAnim.name, PlayMode.StopAll);
	}
	/// <summary>
	/// The horse walks while the rider plays its mounted run clip.
	/// </summary>
	public void HorsewalkDiagonal ()
	{
		
		GameObject.Find ("horseSaddle").animation.Play (horsewalkAnim.name, PlayMode.StopAll);
		GameObject.Find ("ArcherPlayer").animation.Play (PlayerRunAnim.name, PlayMode.StopAll);
	}
	
	
		public void OnGUI ()
		{
			// The button is square, sized from screen height. It reloads the scene at build index
			// 0.
			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.15f + Screen.height * 0.28f, Screen.height * 0.15f, Screen.height * 0.15f), "restart")) {

				Application.LoadLevel (0);
			}
			
			
			
			// The two invisible buttons sit over the dialog texture: the left one quits the
			// application and the right one only closes the dialog.
			if (isQuit) {
				
				
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.421f), texQuit);

				if (GUI.Button (new Rect (Screen.width * 0.26f, Screen.height * 0.3f + Screen.height * 0.28f, Screen.height * 0.25f, Screen.height * 0.13f), "", skin.customStyles [0])) {
					Application.Quit ();
					
					
					
				}
				
				
				
				if (GUI.Button (new Rect (Screen.width * 0.26f + Screen.width * 0.335f, Screen.height * 0.3f + Screen.height * 0.28f, Screen.height * 0.25f, Screen.height * 0.13f), "", skin.customStyles [0])) {
					
					isQuit = false;

				}
				
			}
			
			
			
			
			// Example: myTimer 7.25 gives minutes 0, seconds 7, fraction 25, shown as "00:07:25".
			if (myTimer > 0) {
				minutes =(int) (myTimer / 60);
				seconds =(int) (myTimer % 60);
				fraction =(int)(myTimer * 100) % 100;  
			}
			
			
			textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			
			
			GUI.Label (new Rect (Screen.width * 0.45f, Screen.height * 0.05f, Screen.width * 0.30f, Screen.height * 0.3f ), textTime, skin.customStyles[0]);
		
			GUI.Label(new Rect(100, 100, 1080,200), "positions" + absJoyPos);
			if (moving){
				 GUI.Label(new Rect(200, 200, 200, 200), "positions", skin.customStyles[0]);
			}

			
		}


		
		/// <summary>
		/// Restores the 10-second countdown, so the next OnGUI shows "00:10:00".
		/// </summary>
		public void resettimer ()
		{
			minutes = 0;
			seconds = 0;
			fraction = 0; 
			myTimer = 10;
			
			}


}
