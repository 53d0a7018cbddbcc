/*
 * Logs the other object's name on each collision or trigger entry, prefixed Collider or Trigger.
 */
using UnityEngine;


[System.Serializable]
public class playerCollisionDetection : MonoBehaviour {

	public virtual void OnCollisionEnter (Collision hit){
        
		Debug.Log("Collider  "+hit.gameObject.name);
		
	}
	
	public virtual void OnTriggerEnter (Collider hit){
        
		Debug.Log("Trigger  "+hit.gameObject.name);
	}
	


}
