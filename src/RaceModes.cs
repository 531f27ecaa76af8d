using UnityEngine;

/// <summary>
/// Single race mode picker. The chosen mode is stored for the car screen and the race, then the map
/// picker opens.
/// </summary>
public class RaceModes : MonoBehaviour {

	/// <summary>
	/// "Sprint", "Beat" or "Laps". Static so the car screen and the race can read it after the loads.
	/// </summary>
	public static string raceModesType;

	private float w;
	private float h;

	private Rect sprintPos;
	private Rect beatPos;
	private Rect lapsPos;
	private Rect backPos;

	public GUIStyle sprintStyle;
	public GUIStyle beatStyle;
	public GUIStyle lapStyle;
	public GUIStyle backStyle;

	public AudioClip click;

	void Start () {

		click = (AudioClip) Resources.Load ("click");

		//screen
		w = Screen.width;
		h = Screen.height;

		//butons
		sprintStyle.normal.background = (Texture2D) Resources.Load ("sprintP-off");
		sprintStyle.hover.background = (Texture2D) Resources.Load ("sprintP-on");
		sprintStyle.active.background = (Texture2D) Resources.Load ("sprintP-on");

		beatStyle.normal.background = (Texture2D) Resources.Load ("beatP-off");
		beatStyle.hover.background = (Texture2D) Resources.Load ("beatP-on");
		beatStyle.active.background = (Texture2D) Resources.Load ("beatP-on");

		lapStyle.normal.background = (Texture2D) Resources.Load ("lapsP-off");
		lapStyle.hover.background = (Texture2D) Resources.Load ("lapsP-on");
		lapStyle.active.background = (Texture2D) Resources.Load ("lapsP-on");

		backStyle.normal.background = (Texture2D) Resources.Load ("back-off");
		backStyle.hover.background = (Texture2D) Resources.Load ("back-on");
		backStyle.active.background = (Texture2D) Resources.Load ("back-on");

		//Buttons Rects: three in a row across the middle, back at the bottom left as on every screen.
		sprintPos = new Rect (0.1f * w, 0.35f * h, 0.2f * w, 0.3f * h);
		beatPos = new Rect (0.4f * w, 0.35f * h, 0.2f * w, 0.3f * h);
		lapsPos = new Rect (0.7f * w, 0.35f * h, 0.2f * w, 0.3f * h);
		backPos = new Rect (0.02f * w, 0.915f * h, 0.2f * w, 0.08f * h);
	}

	void OnGUI() {

		if (GUI.Button (sprintPos, "", sprintStyle)) {
			modeSelected ("Sprint");
		}
		if (GUI.Button (beatPos, "", beatStyle)) {
			modeSelected ("Beat");
		}
		if (GUI.Button (lapsPos, "", lapStyle)) {
			modeSelected ("Laps");
		}

		if (GUI.Button (backPos, "", backStyle)) {
			audio.PlayOneShot (click);
			Application.LoadLevel ("MainMenu");
		}
	}

	void modeSelected (string mode) {
		audio.PlayOneShot (click);
		raceModesType = mode;
		Application.LoadLevel ("Map Selection");
	}
}
