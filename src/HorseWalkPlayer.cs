/*
 * Plays the assigned clip by name on the saddle object once at start.
 */
using UnityEngine;


[System.Serializable]
public class HorseWalkPlayer : MonoBehaviour {
	
	public AnimationClip horsewalkanimation;
	
	public GameObject horsesaddle;

	public virtual void Start () {

		horsesaddle.animation.Play(horsewalkanimation.name);
	}

	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
