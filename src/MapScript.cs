/*
 * Runs the map choice screen for single races. It starts one of three looping background tracks at
 * random, spins the selector object and draws three map buttons in a group. An unlocked button
 * stores its map name in the static mapSelectionMode and loads the car selection scene, where
 * FinalCar reads it to pick a track. Two of the maps unlock by saved points, and a locked one
 * draws an inert button with a lock over it.
 */
using UnityEngine;

public class MapScript : MonoBehaviour {
	
	public GameObject mInnerCircle;
	private float w;
	private float h;
	public static string mapSelectionMode;
	
	private Rect mainPos;
	private Rect superiorPos;
	private Rect countryPos;
	private Rect lightPos;
	private Rect lockLPos;
	private Rect lockCPos;
	private Rect backPos;

	public GUIStyle superiorStyle;
	public GUIStyle countryStyle;
	public GUIStyle lightStyle;
	public GUIStyle countrylockStyle;
	public GUIStyle lightlockStyle;
	public GUIStyle backStyle;

	public Texture2D lockLevel;
	public Texture2D lockGlowLevel;

	public AudioClip audio0;
	public AudioClip audio1;
	public AudioClip audio2;
	public AudioClip click;



	void Start () {

		audio0 = (AudioClip) Resources.Load ("bg1");
		audio1 = (AudioClip) Resources.Load ("bg2");
		audio2 = (AudioClip) Resources.Load ("bg3");
		click = (AudioClip) Resources.Load ("click");

		// Random.Range(0,3) yields 0, 1 or 2, one case per clip.
		int mapBg = Random.Range(0,3);
		
		switch(mapBg){
			
		case 0 : audio.loop = true; audio.clip = audio0; audio.Play(); break;
		case 1 : audio.loop = true; audio.clip = audio1; audio.Play(); break;
		case 2 : audio.loop = true; audio.clip = audio2; audio.Play(); break;
		}

		//circle
		mInnerCircle = GameObject.Find ("selector");

		//screen
		w = Screen.width;
		h = Screen.height;

		//state
		lockLevel = (Texture2D)Resources.Load ("lock-off");
		lockGlowLevel = (Texture2D)Resources.Load ("lock-on");

		//butons
		superiorStyle.normal.background = (Texture2D) Resources.Load ("light-house-off");
		// superiorStyle gets the light-house images, and its button sets the mode to Light;
		// lightStyle gets the superior-island images and sets Superior.
		superiorStyle.hover.background = (Texture2D) Resources.Load ("light-house-on");
		superiorStyle.active.background = (Texture2D) Resources.Load ("light-house-on");

		countryStyle.normal.background = (Texture2D) Resources.Load ("country-side-off");
		countryStyle.hover.background = (Texture2D) Resources.Load ("country-side-on");
		countryStyle.active.background = (Texture2D) Resources.Load ("country-side-on");

		lightStyle.normal.background = (Texture2D) Resources.Load ("superior-island-off");
		lightStyle.hover.background = (Texture2D) Resources.Load ("superior-island-on");
		lightStyle.active.background = (Texture2D) Resources.Load ("superior-island-on");


		// Locked styles use the off image for every state, so a locked map gives no hover
		// feedback.
		countrylockStyle.normal.background = (Texture2D) Resources.Load ("country-side-off");
		countrylockStyle.hover.background = (Texture2D) Resources.Load ("country-side-off");
		countrylockStyle.active.background = (Texture2D) Resources.Load ("country-side-off");

		lightlockStyle.normal.background = (Texture2D) Resources.Load ("superior-island-off");
		lightlockStyle.hover.background = (Texture2D) Resources.Load ("superior-island-off");
		lightlockStyle.active.background = (Texture2D) Resources.Load ("superior-island-off");

		backStyle.normal.background = (Texture2D) Resources.Load ("back-off");
		backStyle.hover.background = (Texture2D) Resources.Load ("back-on");
		backStyle.active.background = (Texture2D) Resources.Load ("back-on");


		
		//Buttons Rects

		mainPos = new Rect (0.5f * w - 0.5f * (0.85f * w), 0.5f * w - 0.5f * (0.91f * w), 0.85f * w, 0.85f * h);
		
		// Child rectangles are relative to mainPos, which OnGUI opens as a group. Both of
		// mainPos's offsets are taken from the width: on 1920 by 1080 it starts at 144, 86.4 and
		// is 1632 by 918.
		superiorPos = new Rect (0, 0, 0.525f * mainPos.width, 0.525f * mainPos.height);
		countryPos = new Rect (0.5f * mainPos.width, 0, 0.525f * mainPos.width, 0.525f * mainPos.height);
		lightPos = new Rect (0.5f * mainPos.width - 0.5f * (0.525f * mainPos.width), 0.45f * mainPos.height, 0.525f * mainPos.width, 0.525f * mainPos.height);

		// Lock icons are also inside the group and sit over the Superior and Country buttons.
		lockLPos = new Rect (0.43f * mainPos.width, 0.6f * mainPos.height, 0.15f * mainPos.width, 0.28f * mainPos.height);
		lockCPos = new Rect (0.7f * mainPos.width, 0.15f * mainPos.height, 0.15f * mainPos.width, 0.28f * mainPos.height);
		// Drawn after the group closes, so it uses screen coordinates.
		backPos = new Rect (0.02f * w, 0.915f * h, 0.2f * w, 0.08f * h);



	}
	
	void Update () {

		// Turns 0.6 degrees per frame, so the spin speed follows the frame rate; Start replaces
		// any inspector value with the object named selector.
		mInnerCircle.transform.Rotate(0, 0.6f, 0, Space.Self);
	}
	
	
	void OnGUI() {
		
		GUI.BeginGroup (mainPos);

		// The Light map has no points check.
		if (GUI.Button (superiorPos, "", superiorStyle)) {
			audio.PlayOneShot (click);
			mapSelectionMode = "Light";
			Application.LoadLevel ("Car Selection");
		}
		
		// Points are read on every OnGUI pass. Superior needs 100000 and Country needs 60000. When
		// locked, clicking the button does nothing, and the lock glow is drawn in the else branch
		// on every pass except the one where that button reports a click.
		if (PlayerPrefs.GetInt ("Points") >= 100000) {
			if (GUI.Button (lightPos, "", lightStyle)) {
				audio.PlayOneShot (click);
				mapSelectionMode = "Superior";
				Application.LoadLevel ("Car Selection");
			    }
		  } else 
				if (GUI.Button (lightPos, "", lightlockStyle)) {
					
			} else
				GUI.DrawTexture (lockLPos, lockGlowLevel);

		
		if (PlayerPrefs.GetInt ("Points") >= 60000) {
			if (GUI.Button (countryPos, "", countryStyle)) {
				audio.PlayOneShot (click);
				mapSelectionMode = "Country";
				Application.LoadLevel ("Car Selection");
				}
		} else
				if (GUI.Button (countryPos, "",countrylockStyle )) {
			} else
				GUI.DrawTexture (lockCPos, lockGlowLevel);

				GUI.EndGroup ();
				// Returns to the mode picker scene.
				if (GUI.Button (backPos, "", backStyle)) {
					audio.PlayOneShot (click);
					Application.LoadLevel ("Single Race Mode");
						}
		}
}
