/*
 * Handles the archer's combat controls. OnGUI draws the jump, weapon-change and fire buttons,
 * reads touches (or the left Control key in the Windows editor) and sets public static flags that
 * any script can read. With the bow selected, firing calls AttackWithBow once per OnGUI pass. That
 * method reads the bow clip's normalizedTime to move the current arrow from the quiver into the
 * right hand, switch the stickTo component on the bow string, and launch the arrow through its
 * projectile component. checkHit casts a ray through the screen centre, spawns blood or dirt
 * effects and counts hits toward killing tagged enemies. Start must run before any of this: it
 * resets the statics, caches the quiver poses and finds the stickTo component, and the Invoke
 * callbacks later clear the timed flags.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class FireButton : MonoBehaviour {

	private int touchCount = 0;
	public Texture2D FireTexture;
	public Texture2D JumpTexture;
	public Texture2D WeaponChangeTexture;
	public Texture2D FireNot;
	/// <summary>
	/// Acts as a per-pass "pressed" flag: a touch inside rectFire sets it false, and the fire
	/// branch sets it back to true once it has handled the press.
	/// </summary>
	private bool istexFire = true;
	/// <summary>
	/// Captured once when the component is constructed, so the Jump GUI.Button keeps that size,
	/// while Start and OnGUI read Screen.width and Screen.height live.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;
	/// <summary>
	/// Compared against Touch.position, which Unity measures in pixels from the bottom-left corner
	/// of the screen.
	/// </summary>
	private Rect rectFire;
	
	
	public AnimationClip shootFrontPlayerAnim;
	public AnimationClip attackPlayerWithoutWeaponAnim1;
	public AnimationClip attackPlayerWithoutWeaponAnim2;	
	public AnimationClip attackPlayerWithSwordAnim1;
	public AnimationClip attackPlayerWithSwordAnim2;	
	public AnimationClip attackPlayerWithBowAnim;
	public AnimationClip HorseAttackWithBowAnim;
	public AnimationClip PlayerAttackWithBowAnim;
	public AnimationClip tempStandingAnim;
	public AnimationClip tempHorseAttackAnim;

	public GameObject prefebBlood;
	public GameObject prefebDirt;
	public AudioClip FireSound;

	//Native screen size
	public float native_width = 1280;
	/// <summary>
	/// OnGUI divides the live screen size by these values to get its GUI scale; on a 1920x1200
	/// screen both scale factors come out as 1.5.
	/// </summary>
	public float native_height = 800;

	public GameObject muzzelFlash;	
	RaycastHit hit;

	public Animation idle_Anim;

	
	/// <summary>
	/// Start sets this to 1000. In the editor bow attack, the muzzle flash is shown only while it
	/// is above zero.
	/// </summary>
	public static float MAX_HEALTH;
	public GameObject player;
	public GameObject horseOfPlayer;
	
	/// <summary>
	/// The weapon-change cycle sets exactly one of these three to true, and the attack branches in
	/// OnGUI choose their clips from them.
	/// </summary>
	public static bool noWeaponSelected = true;
	public static bool swordSelected = false;
	public static bool bowSelected = false;
	public static bool getOff = false;
	public static bool getOn = true;
	public static bool enableHorse = true;
	public static bool jump = false;
	public static bool playIdleNow;
	
	 bool isShooting = true;
	
	/// <summary>
	/// Holds 0 or 1, because Random.Range(0,2) with ints excludes the upper bound; it chooses
	/// between the two unarmed clips or the two sword clips.
	/// </summary>
	public int forRandomAttack = 1;
	public int forWeapon=1;
	
	public static bool fireSelected = false;
	public bool startFireSound = true;
	/// <summary>
	/// A single counter shared by every enemy. Each hit on any tagged enemy lowers it, so the tenth
	/// hit kills whichever enemy takes it, and the counter then resets to 10.
	/// </summary>
	public int enemyPower = 10;
	
	
	
	public static bool fireClicked = false;
	
	public Transform archer;
	public Transform sword;
	public Transform bow;
	public Transform quiver;
	public Transform[] arrows;
	public Transform horse;
	public Transform rightHand;
	/// <summary>
	/// Index into arrows. It moves forward after each shot and goes back to 0 after the last arrow
	/// is shot.
	/// </summary>
	private int currentArrow = 0;
	/// <summary>
	/// The arrows' local quiver poses, filled in Start and used every time an arrow is put back in
	/// the quiver.
	/// </summary>
	private Vector3[] arrowsQuiverPosition ;
	private Vector3[] arrowsQuiverRotation ;
	/// <summary>
	/// The quiver pose of the arrow last taken into the hand. The touch release branch uses it to
	/// return an arrow still parented to the hand bone.
	/// </summary>
	public Vector3 tempArrowPos = Vector3.zero;
	public Vector3 tempArrowRot = Vector3.zero;
	/// <summary>
	/// Set while the bow clip is between 0.12 and 0.2 of its length. A shot past 0.75 needs it, so
	/// each draw fires at most one arrow.
	/// </summary>
	private bool arrowGrabbed = false;
	private bool arrowGrabbed_Horse = false;
	public stickTo stickToScript;
	
	Rect rectJump;
	bool istexJump = true;
	Rect rectWeapon;
	bool istexWeaponChange = true;
	/// <summary>
	/// Cleared when the weapon changes and restored one second later by Invoke, so a held touch
	/// changes weapon at most once per second.
	/// </summary>
	public bool weaponChangeAllowed = true;

	/// <summary>
	/// Static fields keep their values when a scene reloads, so Start writes every shared flag back
	/// to its initial state.
	/// </summary>
	void Start () 
	{
		forWeapon = 1;
		noWeaponSelected = true;
		swordSelected = false;
		bowSelected = false;
		getOn = true;
		enableHorse = true;
		jump = false;
		playIdleNow = true;
		getOff = false;
		startFireSound = true;
		MAX_HEALTH = 1000;
		// The get-on clips play for 1 s, then the rider takes the idle and shooting clips.
		Invoke("getOnFalse", 1);
		
#region JumpButton
		// Square hit area whose side is 10% of the screen width; on a 1280x800 screen it is (1088,
		// 40, 128, 128).
		rectFire = new Rect(Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.10f, Screen.width * 0.10f);
		
		rectJump = new Rect(Screen.width * 0.85f, Screen.height * 0.25f, Screen.width * 0.10f, Screen.width * 0.10f);
		rectWeapon = new Rect(Screen.width * 0.8f, Screen.height * 0.65f, Screen.width * 0.10f, Screen.width * 0.10f);
		//For Jump Button
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width * 0.8f;
		inset.y = Screen.height * 0.1f;
		inset.width = Screen.width * 0.1f;
		inset.height = Screen.width * 0.1f;
		guiTexture.pixelInset = inset;
		
#endregion JumpButton
		
		// In the legacy Animation system higher layers take blend weight first, so these layers
		// let the attack clips override idle and movement clips.
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;
		GameObject.Find("horseSaddle").animation[HorseAttackWithBowAnim.name].layer = 49;
		GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
		
		// AttackWithBow and the release branch index arrows[currentArrow], so the array needs at
		// least one element.
		arrowsQuiverPosition = new Vector3[arrows.Length];
		arrowsQuiverRotation = new Vector3[arrows.Length];
		for (int i = 0; i < arrows.Length; i++){
			arrowsQuiverPosition[i] = arrows[i].localPosition;
			arrowsQuiverRotation[i] = arrows[i].localRotation.eulerAngles;
		}
		
		// Needs bow to have a parent with a child named "bowStringHand" that carries the stickTo
		// component.
		stickToScript = (stickTo)(bow.parent.Find("bowStringHand").GetComponent("stickTo"));
    }

    // Update is called once per frame
    void Update () 
	{
	
	 
	 }

	/// <summary>
	/// Unity calls OnGUI several times per frame (for layout, repaint and input events), so the
	/// touch checks, attacks and Invoke calls below can run more than once in a frame.
	/// </summary>
	public void OnGUI () 
	{

		// Drawn on every platform. A press sets jump for 3 s, and presses during that time are
		// ignored.
		if (GUI.Button(new Rect(SW * 0.8f, SH * 0.3f, 120, 60), "Jump")) 
		{
		
			if(jump == false)
			{
				jump = true;
				Invoke("jumpFalse", 3);
			}
			
		}

		//Switch for All Kind of Minor Things
		switch (Application.platform)
		{		
				//Do for editor
			case RuntimePlatform.WindowsEditor:
			{
				// Attacks on every OnGUI pass for as long as the key is held.
				if (Input.GetKey(KeyCode.LeftControl))
				{
					// When enableHorse is false, all three weapon modes attack; otherwise only the
					// bow does.
					if(enableHorse == false)
					{
						if(noWeaponSelected == true)
						{
							if (forRandomAttack == 1){
		                		GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
							}
							if (forRandomAttack == 0){
								GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
							}
						}
		            	if(swordSelected == true)
						{
							if (forRandomAttack == 1){
		                		GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
							}
							if (forRandomAttack == 0){
								GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
							}
						}
			            if(bowSelected == true)
						{
							AttackWithBow();
							if(MAX_HEALTH > 0){
								muzzelFlash.SetActiveRecursively(true);
							}
							fireClicked = true;
						}
			            else
						{
							// This else belongs to the bowSelected test. It draws a new random
							// value each pass, so the next unarmed or sword attack picks one of
							// its two clips.
							forRandomAttack  = Random.Range(0,2);
							stickToScript.disabled = false;
							fireClicked = false;
							muzzelFlash.SetActiveRecursively(false);
						}
					}
					else
					{
						if(bowSelected == true)
						{
							AttackWithBow();
							print ("HorseAttack anim"); 
						}
					}
				}
			}
			break;
			//Do for editor End
			

			//Do for touch devices
			default:
			{
				//Jump Button
				for (int i = 0 ; Input.touchCount > i ; i ++)
				{
			  		if (rectJump.Contains (Input.GetTouch (i).position) && Input.touchCount > 0)
					{
						
						istexJump = false;
					}
				}
				

				if (!istexJump)
				{
					istexJump = true;
					GUI.DrawTexture(new Rect (Screen.width * 0.8f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.width * 0.15f), JumpTexture);

					// The jump flag stays set for 1 s when enableHorse is false and for 2 s when
					// it is true.
					if(jump == false)
					{
						jump = true;
						if(enableHorse == false) Invoke("jumpFalse", 1);
						else Invoke("jumpFalse", 2);
					}
				}
				else
				{
					GUI.DrawTexture(new Rect (Screen.width * 0.8f, Screen.height * 0.5f, Screen.width * 0.15f, Screen.width * 0.15f), JumpTexture);
				}

				//Weapon change button
				for (int i = 0 ; Input.touchCount > i ; i ++)
				{
			  		if (rectWeapon.Contains (Input.GetTouch (i).position) && Input.touchCount > 0)
					{

						istexWeaponChange = false;
					}
				}
				if (!istexWeaponChange)
				{
					istexWeaponChange = true;
					GUI.DrawTexture(new Rect (Screen.width * 0.8f, Screen.height * 0.21f, Screen.width * 0.15f, Screen.width * 0.15f), WeaponChangeTexture);
					
					if(weaponChangeAllowed)
					{
						weaponChangeAllowed = false;
						Invoke("WeaponChangeAllowedTrue",1);
						// Trace from forWeapon = 1: the first change makes 2 (sword), and 2 % 3
						// keeps 2; the next makes 3 (bow), and 3 % 3 gives 0; the next makes 1
						// (unarmed). The cycle is sword, bow, unarmed.
						forWeapon += 1;
						if(forWeapon == 1){
							noWeaponSelected = true;
							swordSelected = false;
							bowSelected = false;
						}
						else if(forWeapon == 2){
							noWeaponSelected = false;
							swordSelected = true;
							bowSelected = false;
						}
						else if(forWeapon == 3){
							noWeaponSelected = false;
							swordSelected = false;
							bowSelected = true;
						}
						forWeapon = forWeapon % 3;
					}
				}
				else
				{
					GUI.DrawTexture(new Rect (Screen.width * 0.8f, Screen.height * 0.21f, Screen.width * 0.15f, Screen.width * 0.15f), WeaponChangeTexture);
				}

				for (int i = 0 ; Input.touchCount > i ; i ++)
				{
			  		if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0)
					{
						
						istexFire = false;
						
					}

				}
				
				
				
				
				// While the fire area is touched, an attack is issued on every OnGUI pass and
				// fireSelected stays true.
				if (!istexFire)
				{
					istexFire = true;
					
					GUI.DrawTexture(new Rect (Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);

					fireSelected = true;


					if(enableHorse == false)
					{
						if(noWeaponSelected == true)
						{
							if (forRandomAttack == 1){
		                		GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
							}
							if (forRandomAttack == 0){
								GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
							}
						}
		            	if(swordSelected == true)
						{
							if (forRandomAttack == 1){
		                		GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
							}
							if (forRandomAttack == 0){
								GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
							}
						}
			            if(bowSelected == true)
						{
							AttackWithBow();
						}
					}
					else
					{
			            if(bowSelected == true)
						{
							AttackWithBow();
						}
					}

				}
				else
				{

					// With no touch on fire, each pass draws a new random value, clears the fire
					// flags, hides the muzzle flash and returns any arrow left in the hand.
					forRandomAttack  = Random.Range(0,2);
					fireSelected = false;
					fireClicked = false;
					GUI.DrawTexture(new Rect (Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);

					muzzelFlash.SetActiveRecursively(false);
					isShooting = false;
					
						// "Bip01 R Hand" is compared by name. A match puts the arrow back at the
						// pose saved in tempArrowPos.
						if (arrows[currentArrow].parent.name == "Bip01 R Hand"){
							arrows[currentArrow].parent = quiver;
							arrows[currentArrow].localPosition = tempArrowPos;
							arrows[currentArrow].localEulerAngles = tempArrowRot;
						}
				}
			
			}
			break;
			//Do for touch devices End
			
		}

		// This matrix is set after this call's buttons have been drawn; scaleX and scaleY are the
		// live screen size divided by the native size.
		float scaleX = Screen.width / native_width;
		float scaleY = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scaleX, scaleY, 1));
      
	}

	public void WeaponChangeAllowedTrue(){
		weaponChangeAllowed = true;
	}

	public void checkHit(){
		
		// The shot sound plays at most once every 2.5 s, and only when the PlayerPrefs key
		// "SoundOn" holds "True".
		if(startFireSound == true)
		{
			if (PlayerPrefs.GetString ("SoundOn") == "True")
			{
			
				AudioSource.PlayClipAtPoint(FireSound , transform.position);
			}
			
			startFireSound = false;
			Invoke("StartSoundAgain" , 2.5f);
		}

		
		
		// A viewport point of (0.5, 0.5) is the centre of the main camera's view, so the shot goes
		// where the camera is aimed.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f , 0.5f , 0));
		fireClicked = true;
	
		if (Physics.Raycast (ray, out hit)){
			
			// Needs an object named "GunPoint". The reflected direction is used only for the debug
			// lines drawn in the Scene view.
			Vector3 offset = GameObject.Find("GunPoint").transform.position;
			print (hit.collider.tag);
			Vector3 reflectDir;
			Vector3 dir = (hit.point-offset);
			reflectDir = Vector3.Reflect (dir,hit.normal);
			Debug.DrawLine(offset,hit.point,Color.red);
			Debug.DrawRay (hit.point,reflectDir,Color.green);
			
			if(hit.collider.tag == "PistolEnemy")
			{

				
				
				GameObject blood = (GameObject)Instantiate(prefebBlood, hit.point, transform.rotation);
				Destroy(blood , 0.25f);

				enemyPower--;

				if(enemyPower == 0 )
				{
                    
                    // The collider is disabled so later rays pass through the dying enemy. The
                    // body is frozen in place, destroyed after 3 s, and 20 points are added to the
                    // score.
                    hit.collider.enabled = false;
					hit.collider.gameObject.animation["MG_Die_on_belt"].layer=2;		
					hit.collider.gameObject.animation.Play("MG_Die_on_belt");
					hit.collider.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
					Destroy(hit.collider.gameObject,3);
					GameController.score += 20;
					enemyPower = 10;

				}
				
			 	
			}


			// These four tags share the same hit counter and reward as PistolEnemy but play a
			// different death clip.
			if(hit.collider.tag == "RifleEnemy" || hit.collider.tag == "GroundFloorEnemy" || hit.collider.tag == "FirstFloorEnemy" || hit.collider.tag == "SecondFloorEnemy")
			{

				
				
				GameObject blood = (GameObject)Instantiate(prefebBlood, hit.point, transform.rotation);
				Destroy(blood , 0.25f);
				enemyPower--;
				
				if(enemyPower == 0 )
				{
                    
                    hit.collider.enabled = false;
					hit.collider.gameObject.animation["Daying_on_belt"].layer=3;		
					hit.collider.gameObject.animation.Play("Daying_on_belt");
					hit.collider.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
					Destroy(hit.collider.gameObject,3);
					GameController.score += 20;
					enemyPower = 10;

				}
				
			 	
			}

			if(hit.collider.tag == "Building")
			{
				// Building hits spawn a short-lived dirt effect instead of blood.
				GameObject dirt = (GameObject)Instantiate(prefebDirt, hit.point, transform.rotation);
				Destroy(dirt , 0.25f);
			
			}



		}
	}
    public void StartSoundAgain(){
		startFireSound = true;
	}
    public void jumpFalse()
    {
        jump = false;
    }
    public void getOnFalse()
    {
        getOn = false;
    }
    public void getOffFalse()
    {
        getOff = false;
    }
    public void playIdleNowTrue()
    {
        playIdleNow = true;

        // Puts the rider back at the origin of its parent with zero rotation.
        GameObject.Find("ArcherPlayer").transform.localPosition = Vector3.zero;
        GameObject.Find("ArcherPlayer").transform.localEulerAngles = Vector3.zero;

    }
    /// <summary>
    /// Runs on every OnGUI pass while fire is held, so the arrow follows the bow clip's progress
    /// one call at a time. It first sets the clip asset's name to pick the mounted or standing
    /// shoot state.
    /// </summary>
    public void AttackWithBow()
    {
		//For horse bow attack
		if(enableHorse == true)
		{
			attackPlayerWithBowAnim.name = "idleHorseBowShoot";
		}
		else
		{
			attackPlayerWithBowAnim.name = "shoot";
		}
		print (attackPlayerWithBowAnim.name);
        GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithBowAnim.name, PlayMode.StopAll);
                                        
		isShooting = true;

		
		if (isShooting == true){
			
				if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].weight == 1){
					
					// Once normalizedTime passes 1 it is wound back to 0, so holding fire restarts
					// the draw.
					if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime <= 1){
						
					}else{
						GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime = 0;
						
					}
					
					
					
					// The bow string follows the hand (stickTo enabled) only while the clip is
					// between 0.4375 and 0.74.
					if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime <= 0.4375f || GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime >= 0.74f){
						
						stickToScript.disabled = true;
						
					}else{
						
						stickToScript.disabled = false;
						
					}
					
				
					
					Vector3 posStart = new Vector3();
					Vector3 posEnd = new Vector3();
					Quaternion rotStart = new Quaternion();
					Quaternion rotEnd = new Quaternion();
					
					float GrabNow = 0.12f;
					
					// After 0.12 the arrow is put back in the quiver to read its start pose, then
					// parented to the hand to read its end pose, and finally placed partway
					// between the two.
					if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > GrabNow){
				
						arrows[currentArrow].parent = quiver;
						arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];		
						arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
						
						tempArrowPos = arrowsQuiverPosition[currentArrow];
						tempArrowRot = arrowsQuiverRotation[currentArrow];
						
						posStart = arrows[currentArrow].position;
						rotStart = arrows[currentArrow].rotation;
						
						arrows[currentArrow].parent = rightHand;
						arrows[currentArrow].localPosition = new Vector3(-0.19f,0.04f,0.05f);
						arrows[currentArrow].localEulerAngles = new Vector3(0,4.8f,269.3f);
							
						posEnd = arrows[currentArrow].position;
						rotEnd = arrows[currentArrow].rotation;
						
						// Example: at t = 0.17, posLerp = 0.05 * 10 = 0.5, so the arrow is
						// halfway. Slerp clamps its factor to 0..1, so the rotation stays at the
						// quiver pose until 0.21 and reaches the hand pose near 0.377.
						float posLerp = Mathf.Min((GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime - GrabNow) * 10 , 1);
						float rotLerp = Mathf.Min((GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime - GrabNow - 0.09f) * 6 , 1 );
							
						arrows[currentArrow].position = Vector3.Lerp(posStart , posEnd , posLerp);
						arrows[currentArrow].rotation = Quaternion.Slerp(rotStart , rotEnd , rotLerp);
						
			            if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime < 0.2f){
			                arrowGrabbed = true;
			            }
						
						if (GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime > 0.75f){
				
							if (arrowGrabbed == true){
								
								// After the last arrow is shot, GoBackToQuiver is called on that
								// arrow's projectile, and every arrow is then put back at its
								// cached pose.
								projectile script = (projectile)arrows[currentArrow].GetComponent("projectile");
								
								script.Shoot();
								
								currentArrow ++;
								
								if (currentArrow >= arrows.Length){
									
									script.GoBackToQuiver();
									
									currentArrow = 0;
									
									for (int i = 0; i < arrows.Length; i++){
										arrows[i].parent = quiver;
										arrows[i].localPosition = arrowsQuiverPosition[i];										
										arrows[i].localEulerAngles = arrowsQuiverRotation[i];
									}
								}
								
								arrowGrabbed = false;
							}
							
							// Leaves the arrow now at currentArrow in its quiver pose, ready for
							// the next draw.
							arrows[currentArrow].parent = quiver;
							arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];							
							arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];

							
						}
						
					}
					
				}
						
		}else{
			
			
			arrows[currentArrow].parent = quiver;
			arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];						
			arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
			
			stickToScript.disabled = true;
			
		}

    }
}

/// <summary>
/// A serializable pair of 2D corner points that the Inspector shows as editable fields.
/// </summary>
[System.Serializable]
public class Boundary 
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
