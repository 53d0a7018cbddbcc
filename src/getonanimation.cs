/*
 * Plays the horse-mounting sequence once, switching cameras on a shared countdown and then handing
 * control over. Start places the "Third Person Control" object, starts the get-on clip, shows
 * camera2 and schedules up after one second. up then schedules disablescript four seconds later,
 * which turns this component off and enables playerauto. Meanwhile Update counts myTimer down from
 * 4 and uses it to switch from camera2 to camera3 and then to camera1.
 */
using UnityEngine;

[System.Serializable]
public class getonanimation : MonoBehaviour {
   
    
    public AnimationClip GetOn;
    public GameObject player;
    
 	public GameObject camera1;
    public GameObject camera2;
    public GameObject camera3;
    
    public bool isQuit;
    public Texture texQuit;
    public GUISkin skin;
    
    public GameObject horse;
    
    /// <summary>
    /// Static, so every instance shares the same countdown.
    /// </summary>
    [System.NonSerialized]
    public static float myTimer;
    private string textTime;

    private int minutes;
    private int seconds; 
    private int fraction;
    
    
    public void Start() {
    
    minutes = 0;
    seconds = 0;
    fraction = 0;
     
         myTimer = 4;
             
//Set Player Position
        GameObject.Find ("Third Person Control").transform.position = new Vector3(581.7606f,4.475133f,275.9387f);
        GameObject.Find ("Third Person Control").transform.eulerAngles = new Vector3(2.455856e-08f,-2.084408e-10f,-6.031756e-09f);
    	player.animation[GetOn.name].layer = 89;
    	player.animation.CrossFade("archerHorseGetOn", 0.5f, PlayMode.StopAll);

		camera1.SetActive(false);
        camera2.SetActive(true);
        
        Invoke("up",1);
        
    }

    public void Update () {
    
     if( camera2.activeSelf){
     	
     	myTimer -= Time.deltaTime;
     	 if(myTimer <= 2 ){

			camera2.SetActive(false);
		
		 }
     	
     }else if(!camera2.activeSelf){
     	
     	myTimer -= Time.deltaTime;  
        if(myTimer <2 && myTimer >0){
         	camera3.SetActive(true);
        
     	 }else if (camera3.activeSelf){
     	 
     	 myTimer -= Time.deltaTime; 
     	 	if(myTimer < 0){
	         
	         camera3.SetActive(false);
	         camera1.SetActive(true);
         
     	 	}
     	  
     	}
     
     
     }

	 if(Input.GetKeyDown(KeyCode.Escape)){
	 	
       isQuit = !isQuit;
	  
       }else
	     {
	     // Any frame without an Escape press resets the game to normal speed.
	     Time.timeScale = 1;
	     
	     }
		
	} 
	 

		public void up() {
			player.animation.CrossFade("idleHorse", 0.5f, PlayMode.StopAll);
    		Invoke("disablescript",4);
    	}
    	
    	public void disablescript() {
    	
    	(transform.GetComponent(typeof(getonanimation)) as getonanimation).enabled = false;
        (GameObject.Find ("Third Person Control").GetComponent(typeof(playerauto)) as playerauto).enabled = true;
        
    	}
    
    public void OnGUI() {
    
    if( myTimer > 0)
      {
        minutes = (int)(myTimer / 60);
        seconds = (int)(myTimer % 60);
        // Hundredths of a second: a timer of 3.5 gives 350 % 100 = 50 and the text 00:03:50. At or
        // below zero the last values are kept.
        fraction = (int)((myTimer * 100) % 100);
      }
              
     textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
      
  }
}
