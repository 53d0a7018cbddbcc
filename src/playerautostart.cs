/*
 * Walks the player along patrolPoints in order, alternating between moving toward a point and
 * waiting there, with walk and idle crossfades. Reaching patrol index 2 stops the walk sound,
 * switches to idle and disables this script, then 0.5 s later enables getonanimation on Third
 * Person Control. Escape toggles a quit dialog drawn in OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class playerautostart : MonoBehaviour {
	public Transform[] patrolPoints;
	public float patrolWalkSpeed = 2f;
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2f;
	public float delayAtPatrolPointMax = 5f;
	private PatrolBehaviorState1 patrolBehaviorState;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;
	private Vector3 rotatePlane;
	public GameObject horse;
	
	public AnimationClip playerwalk;
	public AnimationClip playeridle;
	public Transform archer;
	public GameObject player;
	public Transform cameraPivotParent;
	
	public bool isQuit;
	public Texture texQuit;
	public GUISkin skin;
	public AudioClip playerwalksound;
	public virtual void  PlayRandomWalkAnimation (){
	}
	public virtual void  Start (){	
		
		// Sound plays only when the SoundOn preference is the string True; loop affects later
		// audio.Play calls, not this one-shot.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			audio.loop=true;			
			audio.PlayOneShot (playerwalksound);
		}
		// Legacy animation layers: the run clip on 40 sits above walk on 21 and idle on 23.
		player.animation[playerwalk.name].layer=21;
		player.animation[playeridle.name].layer=23;
		patrolPointIndex = 0;
		
		patrolBehaviorState = PatrolBehaviorState1.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1f;
		
		player.animation[patrolRunAnimation.name].layer = 40;
	}
	
	public virtual Vector3 GetCurrentDestination (){
		return patrolPoints[patrolPointIndex].position;
	}
	
	public virtual void  ChooseNextDestination (){
		patrolPointIndex++;
		// Wraps to 0 after the last point, so with only two points index 2 is never reached.
		if (patrolPointIndex >= patrolPoints.GetLength(0))
			patrolPointIndex = 0;
		
		audio.Play();
	}
	
	public virtual void  UpdateMovingToNextPatrolPoint (){
		Vector3 targetPoint = GetCurrentDestination();
		
		// Faces the target so Translate moves toward it, then zeroes the rotation, leaving the
		// object moved but unrotated.
		transform.forward = targetPoint - transform.position;
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
		transform.eulerAngles = Vector3.zero;
		
		// Being within 0.5 units counts as arrival; the wait is drawn between
		// delayAtPatrolPointMin and delayAtPatrolPointMax.
		if ((GetCurrentDestination() - transform.position).magnitude < .5f)
		{
			timeToWaitBeforeNextMove = (Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax));
			patrolBehaviorState = PatrolBehaviorState1.WaitingForNextMove;
		}
	}
	
	public virtual void  UpdateWaitingForNextMove (){
		timeToWaitBeforeNextMove -= Time.deltaTime;
		
		// Moves on once fewer than 1 s remain, so a drawn wait of 3.2 s lasts about 2.2 s.
		if (timeToWaitBeforeNextMove < 1)
		{
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState1.MovingToNextPatrolPoint;
		}
	}
	
	public virtual void  Update (){
		// Escape toggles the dialog; on every other frame timeScale is forced back to 1.
		if (Input.GetKeyDown (KeyCode.Escape))
			isQuit = !isQuit;
		else
			Time.timeScale=1;
		
		gameObject.rigidbody.useGravity=true;
		
		if (patrolBehaviorState == PatrolBehaviorState1.MovingToNextPatrolPoint)
			UpdateMovingToNextPatrolPoint();
		else if (patrolBehaviorState == PatrolBehaviorState1.WaitingForNextMove)
		{
			UpdateWaitingForNextMove();
			
			// Checked after UpdateWaitingForNextMove, so on the frame the wait at point 1 ends the
			// index is already 2 and the idle branch runs at once.
			if (patrolPointIndex >= 0 && patrolPointIndex < 2) {
				player.animation.CrossFade (playerwalk.name, 0.5f, PlayMode.StopAll);
				archer.parent=cameraPivotParent;			
			}
			else if (patrolPointIndex==2) {
				audio.Stop();
				player.animation.CrossFade (playeridle.name, 0.5f, PlayMode.StopAll);
				
				Invoke("DisableScript",0);
				
			}
		}
		
	}
	
	public virtual void  LateUpdate (){
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}
	
	public virtual void  DisableScript (){
		((playerautostart)transform.GetComponent(typeof(playerautostart))).enabled=false;
		Invoke ("scndscript",0.5f);
	}
	
	public virtual void  scndscript (){
		((getonanimation)GameObject.Find("Third Person Control").GetComponent(typeof(getonanimation))).enabled=true;
	}
	
	public virtual void  OnGUI (){
		if (isQuit) {
			// At 1920x1080 the dialog spans 480 to 1440 across and 324 to 779 down, with the Quit
			// button at (499, 626) and the close button at (1142, 626), each 270 by 140.
			GUI.DrawTexture (new Rect(Screen.width *0.25f, Screen.height*0.3f, Screen.width*0.5f, Screen.height*0.421f), texQuit);
			
			if (GUI.Button(new Rect(Screen.width*0.26f,Screen.height*0.3f+Screen.height*0.28f,Screen.height*0.25f,Screen.height*0.13f),"",skin.customStyles[0])){
				Application.Quit();
			}
			
			if (GUI.Button(new Rect(Screen.width*0.26f+Screen.width*0.335f,Screen.height*0.3f+Screen.height*0.28f,Screen.height*0.25f,Screen.height*0.13f),"",skin.customStyles[0])){
				isQuit = false;
			}
		} 
	}
}
