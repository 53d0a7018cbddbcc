/*
 * Holds game state that other scripts share through static fields (pause, stage flags and score)
 * and draws the pause button. Start clears the pause flag and score, sizes the health bar
 * rectangle from screen height, loads textures from Resources and sets health to
 * FireButton.MAX_HEALTH.
 */
using UnityEngine;
using System;


[System.Serializable]
public class GameController : MonoBehaviour {
	private Texture targetPointer;
	private float SW = Screen.width, SH = Screen.height;
	public GUISkin guiSkin;
	private Texture texPause, texResume, texRestart, texMenu, texBG, pausetex,gameOver;

	/// <summary>
	/// Static, so other scripts read and set it as GameController.isPause, and its value lasts
	/// beyond any one instance.
	/// </summary>
	[NonSerialized]
	public static bool isPause=false;
	private Texture clockBG, clockFG;
	public Texture levelClearTex;
	public Texture comingsoon;
	public float currentHealth;
	private int btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight;
	public bool isDeathAds=true;
	public GameObject joystick;
	public GameObject touchpad;
	public GameObject fireButton;
	public GameObject level;
	[NonSerialized]
	public static bool stage1,stage2,stage3,stage4,stage5;
	[NonSerialized]
	public static int score = 0;
	private int bestScore = 0;
	
	public virtual void Start () {
		fireButton.SetActive(true);
		isPause = false;
		score = 0;
		
		// All four values scale with screen height and are truncated to int; at 1080 pixels high
		// the rectangle is 358 by 46 at (183, 70).
		btnHealthWidth = (int) (SH * 0.332f);
		btnHealthHeight = (int) (SH * 0.043f);
		btnHealthX = (int) (SH * 0.17f);
		btnHealthY = (int) (SH * 0.065f);
		
		loadResources ();
		
		currentHealth = FireButton.MAX_HEALTH;	
		
	}
	
	public virtual void Update (){
	}
	
	public virtual void loadResources (){
		gameOver = (Texture)Resources.Load("game-over", typeof(Texture));
		texPause 	= (Texture)Resources.Load ("pause", typeof(Texture));
		
		targetPointer = (Texture)Resources.Load ("targetPointer", typeof(Texture));
		
		texResume = (Texture)Resources.Load ("texResume", typeof(Texture));
		texRestart = (Texture)Resources.Load ("texRestart", typeof(Texture));
		texMenu = (Texture)Resources.Load ("texMenu", typeof(Texture));
		texBG = (Texture)Resources.Load ("texBG", typeof(Texture));
		
		clockBG = (Texture)Resources.Load ("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load ("clockFG", typeof(Texture));		
	}
	
	public virtual void OnGUI (){
		// Square button 10.8% of screen height near the top-left corner; clicking only sets
		// isPause, and nothing in OnGUI clears it.
		if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.04f, Screen.height*0.108f, Screen.height*0.108f), texPause))  {
			isPause=true;
		}
	}
}
