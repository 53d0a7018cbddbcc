/*
 * Cycles a horse and its rider through mount, two-legs and idle animations, driven by a shared
 * countdown.
 */
using UnityEngine;
using System;
[System.Serializable]
public class HorseMountTimer : MonoBehaviour {
	public GameObject horse;
	public GameObject player;
	
	[NonSerialized]
	public static float myTimer=4;
	string textTime;	
	int minutes = 0;
 	int seconds = 0;
	int fraction = 0 ;
	
	public virtual void Start () {
		minutes = 0;
		seconds =0;
		fraction = 0 ;
        myTimer = 4;   
		Invoke("setTimer",7);
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	 // The timer starts at 4 and setTimer resets it to 3 every 7 s, so the mount clips play from 0
	 // to 1 s, two-legs from 1 to 3 s and idle until 7 s, then two-legs again for 2 s; values of
	 // exactly 3 or 1 match no branch.
	 myTimer -= (Time.deltaTime);
		
		if(HorseMountTimer.myTimer > 3)
		{
			horse.animation.Play("horseGetOn",PlayMode.StopAll);
			player.animation.CrossFade("archerHorseGetOn",0.5f,PlayMode.StopAll);
			
		}
		if(HorseMountTimer.myTimer > 1 && HorseMountTimer.myTimer < 3 )
		{
			player.animation.CrossFade("archerHorseTwoLegs",0.5f,PlayMode.StopAll);
			horse.animation.Play("horseTwoLegs",PlayMode.StopAll);
		}
		
		if(HorseMountTimer.myTimer < 1)
		{
			
			player.animation.CrossFade("idleHorse",0.5f,PlayMode.StopAll);
			horse.animation.Play("horseIdle",PlayMode.StopAll);
			
		}
	}
	
	
	public virtual void setTimer(){
		minutes = 0;
		seconds =0;
		fraction = 0 ;
        myTimer = 3;   
		Invoke("setTimer",7);
	}

}
