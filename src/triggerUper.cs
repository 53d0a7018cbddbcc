/*
 * Turns on the assigned Animator when an object named head enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class triggerUper : MonoBehaviour {
public Animator anim;
	// Use this for initialization
	public virtual void Start (){
	
	}
	
	public virtual void  OnTriggerEnter ( Collider hit  ){
		if(hit.gameObject.name=="head")
			
		anim.enabled=true;
	}
}
