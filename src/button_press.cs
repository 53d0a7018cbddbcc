/*
 * While arrow keys are held, moves the object 0.2 units per frame in local space: up and down
 * along Z, right and left along X. Held keys add together.
 */
using UnityEngine;

[System.Serializable]
public class button_press : MonoBehaviour {
	
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
		if(Input.GetKey("up"))
		transform.Translate(0,0,0.2f);
		
	if(Input.GetKey("down"))
		transform.Translate(0,0,-0.2f);
		
		if(Input.GetKey("right"))
		transform.Translate(0.2f,0,0);
	
	if(Input.GetKey("left"))
		transform.Translate(-0.2f,0,0);
		
	}
}
