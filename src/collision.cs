/*
 * Ends the run when the horse's trigger meets a head-tagged object while the horse is not jumping,
 * or a tail-tagged one while playerauto.tailTrigger is set.
 */
using UnityEngine;
using System;
[System.Serializable]
public class collision : MonoBehaviour {

	public GameObject enemyRegdollPrefabnormal;
    public RaycastHit hit;	
	public GameObject cube;
	public GameObject player;
	public GameObject regdolnormal;
   
	public GameObject horse;
	public GameObject horseregoll;

	[NonSerialized]
	public static bool gameover;
	
	public virtual void Start () {
		gameover=false;
		// Overrides any inspector value with the scene object named h3.
		cube = GameObject.Find ("h3");
		score.points=0;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	
	public virtual void OnTriggerEnter (Collider collision){
        if (collision.gameObject.tag.Equals("head")) {
			// Passing a head while jumping scores 10 through score.points; otherwise the horse is
			// swapped for ragdolls that are destroyed after 8 s, and the static gameover flag is
			// raised.
			if (!horse.animation.IsPlaying("jump")){
				horse.SetActive (false);
				horseregoll.SetActive (true);
				regdolnormal.SetActive (true);
				
				Destroy(horseregoll,8);
				Destroy(regdolnormal,8);
				gameover=true;
			}
			else{
				score.points+=10;
			}
				
		}
		else if(collision.gameObject.tag.Equals("tail")){
			if (playerauto.tailTrigger==true){
				horse.SetActive (false);
				horseregoll.SetActive (true);
				regdolnormal.SetActive (true);
				
				Destroy(horseregoll,8);
				Destroy(regdolnormal,8);
				gameover=true;
			}
		}
	}

}
