/*
 * Moves the object by speed along its local Y each frame, unscaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class Translate : MonoBehaviour {
	public float speed;
	public virtual void Start () {
		
		
	}
	public virtual void Update () {
		
		transform.Translate(0, speed, 0);
		
	}
}
