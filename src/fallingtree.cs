/*
 * Starts a tree's fall when the object named Third Person Control hits it, by setting the Animator
 * bool Take 001; Start clears that bool and puts clip fTreeAnime.2 on layer 45.
 */
using UnityEngine;

[System.Serializable]
public class fallingtree : MonoBehaviour {
	
	public GameObject tree;
	public Animator animator;
	// Use this for initialization
	public virtual void Start () {
		tree.animation["fTreeAnime.2"].layer=45;
		animator=(Animator)gameObject.GetComponent(typeof(Animator));
		animator.SetBool("Take 001", false); 		
	}
	
	// Update is called once per frame
	public virtual void Update () {

	}
	
	public virtual void  OnCollisionEnter ( Collision other  ){
		if(other.gameObject.name=="Third Person Control") 
			animator.SetBool("Take 001", true); 
	}
}
