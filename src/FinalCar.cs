/*
 * Runs the car picker screen: three car objects sit in the scene, only the selected one is shown,
 * and two arrow buttons step through them. Start reads the saved point total and turns it into an
 * unlock level. It also looks the cars up by name and builds every style and screen rectangle that
 * OnGUI uses each frame. A car whose index is at or below the unlock level gets a button whose
 * action depends on the scene: the single race scene picks a track from the chosen mode and map,
 * and the career scene moves on to map choice. Locked cars show a lock and the player's point
 * total instead.
 */
using UnityEngine;

public class FinalCar : MonoBehaviour {

	public GameObject mInnerCircle;
	public GameObject[] carNum;
	/// <summary>
	/// Index into carNum of the car on show; the arrow buttons keep it between 0 and carNum.Length
	/// - 1.
	/// </summary>
	private int carIndex=0;
	/// <summary>
	/// Static, so the chosen index survives the scene load that the start or select button
	/// triggers.
	/// </summary>
	public static int carLoad;
	private int totalPoints;

	private int totalCars=3;
	/// <summary>
	/// Highest car index the player may start with. It is static and Start only ever assigns 1 or
	/// 2, so with fewer than 50000 points it keeps the value it already holds, 0 at first.
	/// </summary>
	private static int carLock=0;

	private bool nextCar=false;
	private bool backCar =false;

	private float w;
	private float h;

	public Texture2D frameC;
	public Texture2D frameM;
	public Texture2D frameF;
	public Texture2D lockTexture;
	public Texture2D pointsM;
	public Texture2D pointsF;
	public Texture2D pRemaining;
	public Texture2D loading;

	private Rect nextNavPos;
	private Rect backNavPos;
	private Rect nextPos;
	private Rect backPos;
	private Rect framePos;
	private Rect lockPos;
	private Rect pointsMainPos;
	private Rect pointsPos;
	private Rect pRemainingPos;
	private Rect pointsTablePos;
	private Rect loadingPos;

	public GUIStyle nextNavStyle;
	public GUIStyle backNavStyle;
	public GUIStyle selectStyle;
	public GUIStyle nextStyle;
	public GUIStyle backStyle;
	public GUIStyle labels;

	public AudioClip audio0;
	public AudioClip audio1;
	public AudioClip audio2;
	public AudioClip click;
	
	private bool loadingB=false;

	// Use this for initialization
	void Start () {
		w = Screen.width;
		h = Screen.height;
		carIndex = 0;
		loadingB=false;
		
		click = (AudioClip) Resources.Load ("click");

		// GetInt returns the default 0 when no points are saved, so a new player meets neither
		// threshold and only car 0 is open. Example: with 60000 points only the first check passes
		// and carLock becomes 1. Cars 0 and 1 can be started, and car 2 shows the lock.
		totalPoints = PlayerPrefs.GetInt ("Points", 0);
		if (PlayerPrefs.GetInt ("Points") >= 50000) {
			carLock=1;
				}
		if (PlayerPrefs.GetInt ("Points") >= 90000) {
			carLock=2;
				}
				//carNum
		carNum = new GameObject[totalCars];
		// GameObject.Find returns only active objects, so all three cars must be active when the
		// scene starts; carActive then hides all but the selected one.
		carNum [0] = GameObject.Find ("Charger");
		carNum [1] = GameObject.Find ("MuscleCar");
		carNum [2] = GameObject.Find ("Ferrociari");
		
		// Called here so only car 0 is visible from the first frame.
		carActive ();

		// The style named nextNavStyle gets the back-arrow images and is drawn at backNavPos, and
		// backNavStyle the reverse, so each arrow image matches the way it moves.
		nextNavStyle.normal.background = (Texture2D) Resources.Load ("backnav-off");
		nextNavStyle.hover.background = (Texture2D) Resources.Load ("backnav-on");
		nextNavStyle.active.background = (Texture2D) Resources.Load ("backnav-on");

		backNavStyle.normal.background = (Texture2D) Resources.Load ("nextnav-off");
		backNavStyle.hover.background = (Texture2D) Resources.Load ("nextnav-on");
		backNavStyle.active.background = (Texture2D) Resources.Load ("nextnav-on");

		nextStyle.normal.background = (Texture2D) Resources.Load ("next-off");
		nextStyle.hover.background = (Texture2D) Resources.Load ("next-on");
		nextStyle.active.background = (Texture2D) Resources.Load ("next-on");

		selectStyle.normal.background = (Texture2D) Resources.Load ("select-off");
		selectStyle.hover.background = (Texture2D) Resources.Load ("select-on");
		selectStyle.active.background = (Texture2D) Resources.Load ("select-on");

		backStyle.normal.background = (Texture2D) Resources.Load ("back-off");
		backStyle.hover.background = (Texture2D) Resources.Load ("back-on");
		backStyle.active.background = (Texture2D) Resources.Load ("back-on");

		frameC= (Texture2D) Resources.Load ("frameStatsC");
		frameM= (Texture2D) Resources.Load ("frameStatsM");
		frameF= (Texture2D) Resources.Load ("frameStatsF");
		lockTexture = (Texture2D) Resources.Load ("lock-on");
		pointsM = (Texture2D) Resources.Load ("points-musclecar");
		pointsF = (Texture2D) Resources.Load ("points-ferrociari");
		pRemaining = (Texture2D) Resources.Load ("points");
		loading = (Texture2D) Resources.Load ("loading");

		//rects
		framePos = new Rect (0.5f * w, 0, 0.5f * w, 0.25f * h);
		lockPos = new Rect (0.415f * w, 0.53f * h, 0.15f * w, 0.2f * h);
		pointsMainPos = new Rect (0.02f * w, 0.02f * h, 0.35f * w, 0.13f * h);
		// These three rectangles are relative to pointsMainPos because OnGUI draws them inside a
		// group opened on that rectangle.
		pointsPos = new Rect (0, 0, pointsMainPos.width, 0.45f * pointsMainPos.height);
		pRemainingPos = new Rect (0, 0.5f * pointsMainPos.height, pointsMainPos.width, 0.45f * pointsMainPos.height);
		pointsTablePos = new Rect (0.6f * pointsMainPos.width, 0.52f * pointsMainPos.height, pointsMainPos.width, 0.4f * pointsMainPos.height);
		backNavPos = new Rect (0.05f * w, 0.62f * h, 0.125f * w, 0.125f * h);
		nextNavPos = new Rect (0.82f * w, 0.62f * h, 0.125f * w, 0.125f * h);
		nextPos = new Rect (0.785f * w, 0.915f * h, 0.2f * w, 0.08f * h);
		backPos = new Rect (0.02f * w, 0.915f * h, 0.2f * w, 0.08f * h);
		loadingPos = new Rect (0.02f * w, 0.02f * h, 0.4f * w, 0.08f * h);

		//labels
		labels.normal.textColor = Color.white;
		// 24 here is a divisor, not a point size; see GetFontSize.
		labels.fontSize = GetFontSize (24);
		labels.fontStyle = FontStyle.BoldAndItalic;
		labels.font = (Font) Resources.Load("big_noodle_titling");

	}

	// Update is called once per frame
	void Update () {
	}

	void OnGUI() {

		// Set by the start button just before a level load, so this texture is drawn on the passes
		// before the scene changes.
		if (loadingB) {
			GUI.DrawTexture(loadingPos, loading);
		}

		if (carIndex == 0) {
			GUI.DrawTexture (framePos, frameC);
		}
		if (carIndex == 1) {
			GUI.DrawTexture (framePos, frameM);
		}
		if (carIndex == 2) {
			GUI.DrawTexture (framePos, frameF);
						}

		if (GUI.Button (backNavPos, "", nextNavStyle)) {
			audio.PlayOneShot (click);

			// Both arrows clamp the index, so pressing past either end only plays the click.
			if (carIndex>0) {
				carIndex--;
				carActive ();
							}
		}

		if (GUI.Button (nextNavPos, "", backNavStyle)) {
			audio.PlayOneShot (click);

			if (carIndex<(carNum.Length-1)) {
				carIndex++;
				carActive();
							}

									}

		if (GUI.Button (backPos, "", backStyle)) {
			audio.PlayOneShot (click);
			Application.LoadLevel ("MainMenu");
						}

		// An index at or below the unlock level means the car is playable; the car at index 0
		// always passes because carLock is only ever 0, 1 or 2.
		if (carIndex <= carLock) {
			// The same script serves both selection scenes, and the scene name decides which
			// button is drawn.
			if (Application.loadedLevelName == "Car Selection") {
				if (GUI.Button (nextPos, "", nextStyle)) {
						loadingB =true;					
					audio.PlayOneShot (click);
					carLoad=carIndex;
					RaceTypeScript.raceType = "single";
					// Mode and map are read from statics; MapScript sets the map on its screen. If
					// no branch matches, no level loads and the loading texture stays up.
					if(RaceModes.raceModesType == "Sprint" )
					{
						if(MapScript.mapSelectionMode == "Light")
						{

							// Random.Range with ints excludes the upper bound, so 0 to 4 gives one
							// of the four cases below.
							int trakNowS = Random.Range(0,4);
							switch(trakNowS){

							case 0 : Application.LoadLevel("Coast_Sprint_1"); break;
							case 1 : Application.LoadLevel("Coast_Sprint_2"); break;
							case 2 : Application.LoadLevel("Coast_Sprint_3"); break;
							case 3 : Application.LoadLevel("Coast_Sprint_4"); break;
							}
						}
						
						if(MapScript.mapSelectionMode == "Country")
						{

							int trakNowC = Random.Range(0,3);
							switch(trakNowC){
								
							case 0 : Application.LoadLevel("Track1_Sprint1"); break;
							case 1 : Application.LoadLevel("Track1_Sprint2"); break;
							case 2 : Application.LoadLevel("Track1_Sprint3"); break;
							}
				}
						
						if(MapScript.mapSelectionMode == "Superior")
						{

							int trakNowF = Random.Range(0,3);
							switch(trakNowF){
								
							case 0 : Application.LoadLevel("Forest_Sprint_1"); break;
							case 1 : Application.LoadLevel("Forest_Sprint_2"); break;
							case 2 : Application.LoadLevel("Forest_Sprint_3"); break;
							}

						}
					}
					
					if(RaceModes.raceModesType == "Beat")
					{
						if(MapScript.mapSelectionMode == "Light")
						{

							
							int trakNowT = Random.Range(0,3);
							switch(trakNowT){
								
							case 0 : Application.LoadLevel("Coast_TimeBased_1"); break;
							case 1 : Application.LoadLevel("Coast_TimeBased_2"); break;
							case 2 : Application.LoadLevel("Coast_TimeBased_3"); break;
							}
						
						}
						
						if(MapScript.mapSelectionMode == "Country")
						{

							int trakNowCT = Random.Range(0,2);
							switch(trakNowCT){
								
							case 0 : Application.LoadLevel("Track1_TimeBased1"); break;
							case 1 : Application.LoadLevel("Track1_TimeBased2"); break;
							}
						}
						
						if(MapScript.mapSelectionMode == "Superior")
						{
							
							int trakNowFT = Random.Range(0,2);
							switch(trakNowFT){
								
							case 0 : Application.LoadLevel("Forest_TimeBased_1"); break;
							case 1 : Application.LoadLevel("Forest_TimeBased_2"); break;
							}

							
						}
					}
					
					// Laps has one track per map, so no random pick is made.
					if(RaceModes.raceModesType == "Laps")
					{
						if(MapScript.mapSelectionMode == "Light")
						{
							
							Application.LoadLevel("Coast_Opponent");	
						}
						
						if(MapScript.mapSelectionMode == "Country")
						{
							
							Application.LoadLevel("Track1_Opponent2");
						}
						
						
						if(MapScript.mapSelectionMode == "Superior")
						{
							
							
							Application.LoadLevel("Forest_Opponent");	
						}
					}
				}
						}
			// The career path picks no track here: it stores the car and moves on to the career
			// map screen.
			if (Application.loadedLevelName == "Career Car Selection") {
				if (GUI.Button (nextPos, "", selectStyle)) {
					
					audio.PlayOneShot (click);
					carLoad=carIndex;
					RaceTypeScript.raceType = "career";
					Application.LoadLevel ("Career Map Selection");
				}
						}

				

												
								} 


		else {
			
			// For a locked car the panel that is drawn depends on the car's object name, so the
			// car at index 0 has no panel.
			GUI.DrawTexture(lockPos, lockTexture);
		
			if(carNum[carIndex].name=="MuscleCar")
			{
				
				GUI.BeginGroup(pointsMainPos);
				GUI.DrawTexture(pointsPos, pointsM);
				GUI.DrawTexture(pRemainingPos, pRemaining);
				GUI.Box(pointsTablePos,""+totalPoints,labels);
				GUI.EndGroup();
				
			}
			
			if(carNum[carIndex].name=="Ferrociari")
			{
				GUI.BeginGroup(pointsMainPos);
				GUI.DrawTexture(pointsPos, pointsF);
				GUI.DrawTexture(pRemainingPos, pRemaining);
				GUI.Box(pointsTablePos,""+totalPoints,labels);
				GUI.EndGroup();
				
			}

						}



	}



	/// <summary>
	/// Shows the car at carIndex and hides the others. The Rotate runs once per call with one
	/// frame's deltaTime, so it turns the car about 6 degrees at 60 frames per second instead of
	/// spinning it.
	/// </summary>
	void carActive()
	{
		foreach (GameObject go in carNum) {

			if (go.Equals(carNum[carIndex])) {
				
				go.SetActive (true);
				carNum [carIndex].transform.Rotate (0, 360 * Time.deltaTime, 0, Space.Self);
			} 
			else {

				go.SetActive(false);
			}
		}

	}
	/// <summary>
	/// Scales a font size to the shorter screen side using integer division: on 1920 by 1080, 1080
	/// / 24 gives 45.
	/// </summary>
	int GetFontSize(int Ratio){
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}
}
