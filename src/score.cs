/*
 * Keeps the score in static points. It adds 10 and destroys any trigger object named score, and
 * draws the total top-left on each GUI pass.
 */
using UnityEngine;

using System;
[System.Serializable]
public class score : MonoBehaviour 
{
	[NonSerialized]
	public static int points= 0 ;
	public GUISkin guiSkin;
	 public virtual void Start()
	{
		points = 0;	
	}
	

	public virtual void Update () {

	}
	
	public virtual void  OnTriggerEnter ( Collider  obj){
		if(obj.gameObject.name == "score"){
			points+=10;
			Destroy(obj.gameObject,0);
		}		
	}
	
	public virtual void  OnGUI (){
		GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.05f, Screen.width*0.075f,Screen.height*0.11f), "SCORE : "+points.ToString(),guiSkin.customStyles[0]);
	}
}
