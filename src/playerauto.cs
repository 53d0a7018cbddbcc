/*
 * Moves the rider around patrolPoints through a move-then-wait state machine, drives horse and
 * rider animations, and draws a jump button. Update counts myTimer down from 3 to switch the horse
 * from walking to running. It also steps the patrol states and ends the run by setting
 * gameUI1.missioncomplete while waiting at patrol index 9. The jump button hides while gameUI1
 * reports a pause or game over. A collision.gameover disables this component.
 */
using UnityEngine;
using System;

public class playerauto : MonoBehaviour {

    public Transform[] patrolPoints;
    public float patrolWalkSpeed=5f;
    public AnimationClip patrolRunAnimation;
    public float delayAtPatrolPointMin = 2f;
    public float delayAtPatrolPointMax = 5f;

    //Private properties
    private PatrolBehaviorState2 patrolBehaviorState;
    private int patrolPointIndex;
    private float timeToWaitBeforeNextMove;
    Vector3 rotatePlane;

    //Public States
    public Transform horseSpine;

    public GameObject player;
    public AnimationClip playerwalk;
    public AnimationClip horserun;
    public AnimationClip HorseJumpAnim;
    public AnimationClip PlayerJumpAnim;
    public GameObject horse1;
    public GameObject horse2;
    public AnimationClip GetOn;
    public Transform horse;
    public Transform archer;
    public bool crossedidle = false;

    public Transform cameraPivotParent;

    public bool isQuit = false;
    public Texture texQuit;
    public GUISkin skin;

    [System.NonSerialized]
    public static bool jump = false;

    float SW = Screen.width, SH = Screen.height;

    int touchcount;

    public GameObject head;
    public GameObject frontrightfoot;
    public GameObject frontleftfoot;

    [System.NonSerialized]
    public static float myTimer = 3f;

    string textTime;
    int minutes = 0;
    int seconds = 0;
    int fraction = 0;

    public GameObject horserunsound;
    public GameObject horsejumpsound;

    public Texture jumptexture;

    [System.NonSerialized]
    public static bool tailTrigger = false;

    public  float mytime ;

    public void PlayRandomWalkAnimation()
    {
    }

    // Use this for initialization
    void Start () {

        // Sound objects are switched only when the stored string is exactly "True"; otherwise both
        // keep their scene state.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            horserunsound.SetActive(true);
            horsejumpsound.SetActive(false);
        }

        minutes = 0;
        seconds = 0;
        fraction = 0;
       
        myTimer = 3f;

        jump = false;

        horse1.SetActive(false);
        horse.Find("horseSaddle").renderer.enabled = true;

        archer.parent = horseSpine;

        // Legacy animation gives higher layers weight first, so the jump clips on layers 48 and 58
        // override horseRun on layer 45; WrapMode.Once lets the horse jump end instead of looping.
        horse.animation[HorseJumpAnim.name].layer = 48;

        player.animation[PlayerJumpAnim.name].layer = 58;

        horse.animation[HorseJumpAnim.name].wrapMode = WrapMode.Once;

        horse.animation["horseRun"].layer = 45;

        patrolPointIndex = 0;

        //Start patrolling to the nextpoint
        patrolBehaviorState = PatrolBehaviorState2.MovingToNextPatrolPoint;

        //Make sure we're ready to wait at a patrol point
        timeToWaitBeforeNextMove = -1.0f;

        crossedidle = false;
    }

    public Vector3 GetCurrentDestination()
    {
        return patrolPoints[patrolPointIndex].position;
    }


    /// <summary>
    /// Advances with wraparound: with ten points, index 9 goes back to 0.
    /// </summary>
    public void ChooseNextDestination()
    {
        patrolPointIndex += 1;
        if (patrolPointIndex >= patrolPoints.GetLength(0))
        {
            patrolPointIndex = 0;
        }
    }

    public void UpdateMovingToNextPatrolPoint()
    {
        Vector3 targetpos = GetCurrentDestination();


        // Facing the target, then translating along local forward, moves straight at the point,
        // vertical offset included. Arrival counts within 0.5 units.
        transform.forward = targetpos - transform.position;
        transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);

        if ((GetCurrentDestination() - transform.position).magnitude < 0.5f)
        {
            timeToWaitBeforeNextMove = UnityEngine.Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
            patrolBehaviorState = PatrolBehaviorState2.WaitingForNextMove;
        }


    }

    //Wait and then set off to the next destination after a small pause.
    
    public void UpdateWaitingForNextMove()
    {
        // The move starts once less than one second remains, so the wait is the drawn delay minus
        // one. A draw of 3.2 waits about 2.2 seconds, and the default 2-to-5 range gives 1 to 4
        // seconds.
        timeToWaitBeforeNextMove -= Time.deltaTime;

        if (timeToWaitBeforeNextMove < 1f)
        {
            ChooseNextDestination();
            patrolBehaviorState = PatrolBehaviorState2.MovingToNextPatrolPoint;
        }
    }

	// Update is called once per frame
    public void Update()
    {

        myTimer -= Time.deltaTime;

        // The horse walks until the countdown ends, then runs. horseRun is not restarted while
        // horse2 plays its jump, since StopAll would cut it off.
        if (myTimer <= 0)
        {

            player.animation.CrossFade("runHorse", 0.5f, PlayMode.StopAll);
            
            if (!(horse2.animation.IsPlaying("jump")))
                horse.animation.Play("horseRun", PlayMode.StopAll);
        }
        else
        {

            horse.animation.Play("horseWalk", PlayMode.StopAll);
            player.animation.CrossFade("runHorse", 0.5f, PlayMode.StopAll);
        }


        // Every frame without an Escape press sets the time scale back to 1.
        if (Input.GetKeyDown(KeyCode.Escape))
            isQuit = !isQuit;
        else
            Time.timeScale = 1f;

        transform.gameObject.rigidbody.useGravity = true;


        if (patrolBehaviorState == PatrolBehaviorState2.MovingToNextPatrolPoint)
        {
            UpdateMovingToNextPatrolPoint();
        }
        else if (patrolBehaviorState == PatrolBehaviorState2.WaitingForNextMove)
        {
            // Waiting at index 9 ends the patrol: DisableScript stops this component and raises
            // the flag gameUI1 draws.
            if (patrolPointIndex == 9)
            {
                Invoke("DisableScript", 0f);

            }

            UpdateWaitingForNextMove();
        }

        if (collision.gameover)
        {
            ((playerauto)transform.GetComponent(typeof(playerauto))).enabled = false;
        }

    }

    public void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    public void DisableScript()
    {
        horserunsound.SetActive(false);
        ((playerauto)transform.GetComponent(typeof(playerauto))).enabled = false;
        gameUI1.missioncomplete = true;
    }

    public void OnGUI()
    {

        // Time fields refresh only while time remains, so they hold their last values after zero.
        // For example, myTimer 1.5 gives 0 minutes, 1 second and 50 hundredths, formatted
        // 00:01:50.
        if (myTimer > 0)
        {
            minutes = (int)(myTimer / 60f);
            seconds = (int)(myTimer % 60f);
            fraction = (int)(myTimer * 100) % 100;
        }

        textTime = String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);

        if (!gameUI1.IsPause && !gameUI1.gameOver)
        {
            // Jump swaps the run sound for the jump sound and plays the horse2 jump. tailTrigger
            // is cleared now and set again 0.6 seconds later by tailTriggerMethod, which also
            // swaps the sounds back.
            if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.80f, Screen.height * 0.15f,
                    Screen.height * 0.15f), jumptexture, skin.customStyles[0]))
            {
                horserunsound.SetActive(false);
                horsejumpsound.SetActive(true);
                horse2.animation.Play("jump", PlayMode.StopAll);
                player.animation["jump"].speed = 0.7f;


                tailTrigger = false;
                Invoke("tailTriggerMethod", 0.6f);
            }
        }

    }

    public void tailTriggerMethod()
    {
        tailTrigger = true;
        horserunsound.SetActive(true);
        horsejumpsound.SetActive(false);
    }


}
