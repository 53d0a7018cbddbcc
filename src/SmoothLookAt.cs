/*
 * Orbits this camera around a target using touch drags, pinch and the scroll wheel, and keeps it
 * drifting sideways on its own. Update turns a drag into yaw (x) and pitch (y) changes and sets
 * direction flags. LateUpdate runs after it each frame and applies the drift those flags choose,
 * then zooms, clamps and places the camera. Start seeds x, y and the distance from the current
 * transform.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
[System.Serializable]
public class SmoothLookAt : MonoBehaviour {
	
	public Transform target;
	public float distanceMin = 10f;
	public float distanceMax = 15f;
	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;	
	public int yMinLimit = -40;
	public int yMaxLimit = 80;
	private float x = 112.7344f;
	private float y = 486.6357f;
	private float distanceCurrent;
	
	public float startTime;
	
	public Vector2 startPos;
	public bool left = false;
	public bool right = false;
	public bool upperLeft = false;
	public bool upperRight = false;
	
	//calibrite accelerometer
    
    public Matrix4x4 calibrationMatrix;
	
	// Use this for initialization
    public void Start () {
    	calibrateAccelerometer();
    	// eulerAngles come back in 0..360, so a pitch above 180 is wrapped to a negative value
    	// later by ClampAngle.
    	var angles = transform.eulerAngles;
       x = angles.y;
       y = angles.x;
       
       distanceCurrent = distanceInitial;
       
       // Make the rigid body not change rotation
       if (rigidbody)
           rigidbody.freezeRotation = true;
    }
    
    // Update is called once per frame
    
    //motion input
    	
    public void Update () {
    	// Only the first touch steers the orbit; a second touch is read for pinch zoom in
    	// LateUpdate.
    	if(Input.touchCount > 0) { 
    	
    	Touch touch = Input.touches[0];
    	
    	switch (touch.phase) {
    	case (TouchPhase.Began):
    	startPos = touch.position;
    	break;
    	case (TouchPhase.Moved):
    	
    	//do horizontal orbit camera
    	
    		if(Mathf.Sign(touch.position.x - startPos.x) > 0) {
    			// The offset is measured from where the touch began, not from the last frame, so a
    			// finger held 90 pixels right of its start adds 1 degree of yaw on every Moved
    			// frame.
    			x += (touch.position.x - startPos.x) / 90;

    			right = true; //variable for switch animation run right.
    			left = false;
    		}    		
    		else if(Mathf.Sign(touch.position.x - startPos.x) < 0) {
    		    			x += (touch.position.x - startPos.x) / 90;
    			left = true;
    			right = false;
    		} 
    		
    	//do vertical orbit camera
    	
    	
    		if(Mathf.Sign(touch.position.y - startPos.y) > 0) {
    			// Subtracted, so dragging up lowers the pitch angle.
    			y -= (touch.position.y - startPos.y) / 90;
    			upperRight = true; //variable for switch animation run right up.
    			upperLeft = false;
    		} 
    		else if(Mathf.Sign(touch.position.y - startPos.y) < 0) {
    			y -= (touch.position.y - startPos.y) / 90;
    			upperLeft = true;
    			upperRight = false;
    		}
    		
    	break;
    	
    	case (TouchPhase.Ended):
    			
    	break;
    	
    	}
}
        
    }
    
    public void LateUpdate () {
       if (target) {
       // The flags stay set after the touch ends, so x keeps changing by 0.7 per frame in the last
       // drag direction, or falls by 0.2 before any horizontal drag.
       if(right) {x+= 0.7f;}else if(left){x-= 0.7f;}else{x-=0.2f;}
           
           distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
           
           // Pinch to zoom
           if(Input.touchCount > 1) {
           		Touch touchZero = Input.GetTouch(0);
           		Touch touchOne = Input.GetTouch(1);
           		Vector2 separation;
           		Vector2 previousSeparation;
           		
           		separation = touchZero.position - touchOne.position;
           		previousSeparation = touchZero.position - touchZero.deltaPosition - (touchOne.position - touchOne.deltaPosition);
           		// If the fingers move apart from 100 to 120 pixels, 10 is subtracted and the
           		// camera comes closer.
           		distanceCurrent -= (separation.magnitude - previousSeparation.magnitude) / 2;
           		
           }
          
           distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);

           y = ClampAngle(y, yMinLimit, yMaxLimit);
            
           var rotation = Quaternion.Euler(y, x, 0);
           var position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;
            
            
            transform.rotation = rotation;
           transform.position = position;
            
       }
    }
    
    /// <summary>
    /// Shifts the angle by one turn toward -180..180 before clamping; 300 becomes -60, which the
    /// default limits clamp to -40.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max) {
  		if( angle < -180 )
  			angle += 360;
  		if( angle > 180 )
  			angle -= 360;
  		
  		return Mathf.Clamp (angle, min, max);
	}
	
	//calibrite accelerometer
	
	 public void calibrateAccelerometer () {
    
        Vector3 accelerationSnapshot = iPhoneInput.acceleration;
        // Takes a single reading; the stored matrix is the inverse of the rotation that turns the
        // fixed reference vector toward that reading.
        Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(352.1544f, 0.0f, 0.0f), accelerationSnapshot);
        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion,  Vector3.one);
        calibrationMatrix = matrix.inverse;
    
    }
    
    public Vector3 getAccelerometer (Vector3 accelerator) {
    
        // A reading that points the same way as the calibration snapshot comes back pointing along
        // the reference direction.
        return calibrationMatrix.MultiplyVector(accelerator);
    
    }
	
}
