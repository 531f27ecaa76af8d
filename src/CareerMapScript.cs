/*
 * Draws a paged career map with Unity's immediate-mode GUI. Start loads textures and button
 * backgrounds from Resources and computes every rectangle once from the screen size. OnGUI then
 * handles page navigation and the back button in screen coordinates, and calls MapActive inside a
 * group clipped to the map area. MapActive picks the current page's map and reads the saved Points
 * and Stage values fresh on each pass to decide which race buttons work. On a click it sets the
 * race mode, raises the loading flag and loads that race's scene; the page index and loading flag
 * carry state between OnGUI and MapActive.
 */
using UnityEngine;

/// <summary>
/// Career map menu with three pages: page 0 is always open, page 1 needs Points of at least
/// 60000, and page 2 needs at least 100000. On an open page, each race button unlocks once the
/// saved Stage reaches its threshold.
/// </summary>
public class CareerMapScript : MonoBehaviour {

	/// <summary>
	/// Screen width and height, cached in Start; every rectangle below is built from fractions of
	/// these.
	/// </summary>
	float w;
	float h;
	/// <summary>
	/// Current map page, 0 to 2. It starts at 0 as an int field default, and the nav buttons in
	/// OnGUI keep it within that range.
	/// </summary>
	int page;
	/// <summary>
	/// Points read once in Start and shown on a locked page. The unlock checks in MapActive read
	/// PlayerPrefs again on each pass instead of using this copy.
	/// </summary>
	int totalPoints;

	/// <summary>
	/// These textures are reassigned from Resources in Start, replacing any set on the component
	/// beforehand.
	/// </summary>
	public Texture2D pointsM;
	public Texture2D pointsF;
	public Texture2D pRemaining;
	public Texture2D loading;

	/// <summary>
	/// mainPos, backPos, the two nav rects and loadingPos are screen coordinates. mapPos, the
	/// points rects and every race rect are relative to a group's origin instead.
	/// </summary>
	Rect mainPos;
	Rect mapPos;
	Rect backPos;
	Rect nextNavPos;
	Rect backNavPos;
	Rect pointsMainPos;
	Rect pointsPos;
	Rect pRemainingPos;
	Rect pointsTablePos;
	Rect loadingPos;

	public Texture2D superior;
	public Texture2D country;
	public Texture2D superiorLock;
	public Texture2D countryLock;
	public Texture2D light;
	public Texture2D lockG;

	/// <summary>
	/// Styles keep their other inspector settings; Start only swaps in background textures for the
	/// normal, hover and active states.
	/// </summary>
	public GUIStyle nextNavStyle;
	public GUIStyle backNavStyle;

	public GUIStyle sprintStyle;
	public GUIStyle beatStyle;
	public GUIStyle lapStyle;
	public GUIStyle backStyle;
	public GUIStyle labels;

	//Lightside
	Rect LS1Pos;
	Rect LS2Pos;
	Rect LS3Pos;
	Rect LS4Pos;
	Rect LT1Pos;
	Rect LT2Pos;
	Rect LT3Pos;
	Rect LOPos;

	/// <summary>
	/// Lock-icon rects, one per gated race. Each is a bit smaller than its button and shifted
	/// inward so the icon sits over it. The first coast sprint has none because it is never locked.
	/// </summary>
	Rect LS2LPos;
	Rect LS3LPos;
	Rect LS4LPos;
	Rect LT1LPos;
	Rect LT2LPos;
	Rect LT3LPos;
	Rect LOLPos;
	
	//Country
	Rect CS1Pos;
	Rect CS2Pos;
	Rect CS3Pos;
	Rect CT1Pos;
	Rect CT2Pos;
	Rect COPos;

	/// <summary>
	/// Country lock rects keep their button's x and width, start about 0.05 of the map height lower
	/// and are shorter. Every country race, including the first sprint, can be locked.
	/// </summary>
	Rect CS1LPos;
	Rect CS2LPos;
	Rect CS3LPos;
	Rect CT1LPos;
	Rect CT2LPos;
	Rect COLPos;
	
	//Forest
	Rect FS1Pos;
	Rect FS2Pos;
	Rect FS3Pos;
	Rect FT1Pos;
	Rect FT2Pos;
	Rect FOPos;
	
	Rect FS1LPos;
	Rect FS2LPos;
	Rect FS3LPos;
	Rect FT1LPos;
	Rect FT2LPos;
	Rect FOLPos;

	public AudioClip audio0;
	public AudioClip audio1;
	public AudioClip audio2;
	public AudioClip click;

	/// <summary>
	/// Set when an unlocked race is clicked. Once true, OnGUI draws the loading image on each later
	/// pass, and nothing here clears it.
	/// </summary>
	bool loadingB;

	/// <summary>
	/// Runs once before the first OnGUI pass, so every rect and style background is ready before
	/// anything is drawn. Positions are not recomputed if the screen size changes later.
	/// </summary>
	void Start () {

		click = (AudioClip)Resources.Load("click");

		loadingB = false;
		totalPoints = PlayerPrefs.GetInt("Points", 0);

		// Only fills in a default; a value already set elsewhere is kept.
		if(RaceTypeScript.raceType == null)
		{
			RaceTypeScript.raceType = "career";
		}

		labels.normal.textColor = Color.white;
		// Label font size scales with the shorter screen side; see GetFontSize.
		labels.fontSize = GetFontSize(24);
		labels.fontStyle = FontStyle.BoldAndItalic;
		labels.font = (Font)Resources.Load("big_noodle_titling");
		

		//texture Loads
		w = Screen.width;
		h = Screen.height;
		light  = (Texture2D)Resources.Load("map1");
		country  = (Texture2D)Resources.Load("map2");
		superior  = (Texture2D)Resources.Load("map3");
		countryLock  = (Texture2D)Resources.Load("map2-off");
		superiorLock  = (Texture2D)Resources.Load("map3-off");
		lockG = (Texture2D)Resources.Load("lock-on");

		pointsM = (Texture2D)Resources.Load("points-country");
		pointsF = (Texture2D)Resources.Load("points-superior");
		pRemaining = (Texture2D)Resources.Load("points");
		loading = (Texture2D)Resources.Load("loading");

		nextNavStyle.normal.background = (Texture2D)Resources.Load("nextnav-off");
		nextNavStyle.hover.background = (Texture2D)Resources.Load("nextnav-on");
		nextNavStyle.active.background = (Texture2D)Resources.Load("nextnav-on");
			
		backNavStyle.normal.background = (Texture2D)Resources.Load("backnav-off");
		backNavStyle.hover.background = (Texture2D)Resources.Load("backnav-on");
		backNavStyle.active.background = (Texture2D)Resources.Load("backnav-on");
			

		sprintStyle.normal.background = (Texture2D)Resources.Load("sprintP-off");
		sprintStyle.hover.background = (Texture2D)Resources.Load("sprintP-on");
		sprintStyle.active.background = (Texture2D)Resources.Load("sprintP-on");
		
		beatStyle.normal.background = (Texture2D)Resources.Load("beatP-off");
		beatStyle.hover.background = (Texture2D)Resources.Load("beatP-on");
		beatStyle.active.background = (Texture2D)Resources.Load("beatP-on");
		
		lapStyle.normal.background = (Texture2D)Resources.Load("lapsP-off");
		lapStyle.hover.background = (Texture2D)Resources.Load("lapsP-on");
		lapStyle.active.background = (Texture2D)Resources.Load("lapsP-on");
		
		backStyle.normal.background = (Texture2D)Resources.Load("back-off");
		backStyle.hover.background = (Texture2D)Resources.Load("back-on");
		backStyle.active.background = (Texture2D)Resources.Load("back-on");
		
		//rect
		mainPos = new Rect(0.5f*w - 0.5f*(w*0.9f), 0.5f*h - 0.55f*(h*0.9f), w*0.9f, h*0.9f);
		// mapPos starts at 0,0 because the map is drawn inside the mainPos group.
		mapPos = new Rect(0,0,mainPos.width,mainPos.height);

		//Light sides rect
		LS1Pos = new Rect(mainPos.width*0.23f,mainPos.height*0.61f,mainPos.width*0.1f,mainPos.height * 0.27f);
		LS2Pos = new Rect(mainPos.width*0.75f,mainPos.height*0.375f,mainPos.width*0.1f,mainPos.height * 0.27f);
		LS3Pos = new Rect(mainPos.width*0.498f,mainPos.height*0.05f,mainPos.width*0.1f,mainPos.height * 0.27f);
		LS4Pos = new Rect(mainPos.width*0.86f,mainPos.height*0.5f,mainPos.width*0.1f,mainPos.height * 0.27f);
		LT1Pos = new Rect(mainPos.width*0.14f,mainPos.height*0.23f,mainPos.width*0.1f,mainPos.height * 0.27f);
		LT2Pos = new Rect(mainPos.width*0.87f,mainPos.height*0.23f,mainPos.width*0.1f,mainPos.height * 0.27f);
		LT3Pos = new Rect(mainPos.width*0.78f,mainPos.height*0.005f,mainPos.width*0.1f,mainPos.height * 0.27f);
		LOPos = new Rect(mainPos.width*0.38f,mainPos.height*0.4f,mainPos.width*0.1f,mainPos.height * 0.27f);
		
		LS2LPos = new Rect(mainPos.width*0.76f,mainPos.height*0.435f,mainPos.width*0.08f,mainPos.height * 0.15f);
		LS3LPos = new Rect(mainPos.width*0.51f,mainPos.height*0.11f,mainPos.width*0.08f,mainPos.height * 0.15f);
		LS4LPos = new Rect(mainPos.width*0.87f,mainPos.height*0.56f,mainPos.width*0.08f,mainPos.height * 0.15f);
		LT1LPos = new Rect(mainPos.width*0.15f,mainPos.height*0.29f,mainPos.width*0.08f,mainPos.height * 0.15f);
		LT2LPos = new Rect(mainPos.width*0.88f,mainPos.height*0.29f,mainPos.width*0.08f,mainPos.height * 0.15f);
		LT3LPos = new Rect(mainPos.width*0.79f,mainPos.height*0.06f,mainPos.width*0.08f,mainPos.height * 0.15f);
		LOLPos = new Rect(mainPos.width*0.39f,mainPos.height*0.45f,mainPos.width*0.08f,mainPos.height * 0.15f);

		//Country rect
		CS1Pos = new Rect(mainPos.width*0.585f,mainPos.height*0.22f,mainPos.width*0.08f,mainPos.height * 0.25f);
		CS2Pos = new Rect(mainPos.width*0.45f,mainPos.height*0.142f,mainPos.width*0.08f,mainPos.height * 0.25f);
		CS3Pos = new Rect(mainPos.width*0.335f,mainPos.height*0.562f,mainPos.width*0.08f,mainPos.height * 0.25f);
		CT1Pos = new Rect(mainPos.width*0.25f,mainPos.height*0.578f,mainPos.width*0.08f,mainPos.height * 0.25f);
		CT2Pos = new Rect(mainPos.width*0.405f,mainPos.height*0.44f,mainPos.width*0.08f,mainPos.height * 0.25f);
		COPos = new Rect(mainPos.width*0.48f,mainPos.height*0.53f,mainPos.width*0.08f,mainPos.height * 0.25f);
		
		CS1LPos = new Rect(mainPos.width*0.585f,mainPos.height*0.27f,mainPos.width*0.08f,mainPos.height * 0.13f);
		CS2LPos = new Rect(mainPos.width*0.45f,mainPos.height*0.195f,mainPos.width*0.08f,mainPos.height * 0.13f);
		CS3LPos = new Rect(mainPos.width*0.335f,mainPos.height*0.61f,mainPos.width*0.08f,mainPos.height * 0.13f);
		CT1LPos = new Rect(mainPos.width*0.25f,mainPos.height*0.625f,mainPos.width*0.08f,mainPos.height * 0.13f);
		CT2LPos = new Rect(mainPos.width*0.405f,mainPos.height*0.485f,mainPos.width*0.08f,mainPos.height * 0.13f);
		COLPos = new Rect(mainPos.width*0.48f,mainPos.height*0.58f,mainPos.width*0.08f,mainPos.height * 0.13f);
		
		//Forest rect
		FS1Pos = new Rect(mainPos.width*0.872f,mainPos.height*0.010f,mainPos.width*0.08f,mainPos.height * 0.25f);
		FS2Pos = new Rect(mainPos.width*0.685f,mainPos.height*0.002f,mainPos.width*0.08f,mainPos.height * 0.25f);
		FS3Pos = new Rect(mainPos.width*0.0875f,mainPos.height*0.5f,mainPos.width*0.08f,mainPos.height * 0.25f);
		FT1Pos = new Rect(mainPos.width*0.79f,mainPos.height*0.079f,mainPos.width*0.08f,mainPos.height * 0.25f);
		FT2Pos = new Rect(mainPos.width*0.28f,mainPos.height*0.1f,mainPos.width*0.08f,mainPos.height * 0.25f);
		FOPos = new Rect(mainPos.width*0.5f,mainPos.height*0.345f,mainPos.width*0.08f,mainPos.height * 0.25f);
		
		FS1LPos = new Rect(mainPos.width*0.872f,mainPos.height*0.057f,mainPos.width*0.08f,mainPos.height * 0.13f);
		FS2LPos = new Rect(mainPos.width*0.685f,mainPos.height*0.055f,mainPos.width*0.08f,mainPos.height * 0.13f);
		FS3LPos = new Rect(mainPos.width*0.085f,mainPos.height*0.55f,mainPos.width*0.08f,mainPos.height * 0.13f);
		FT1LPos = new Rect(mainPos.width*0.79f,mainPos.height*0.125f,mainPos.width*0.08f,mainPos.height * 0.13f);
		FT2LPos = new Rect(mainPos.width*0.28f,mainPos.height*0.15f,mainPos.width*0.08f,mainPos.height * 0.13f);
		FOLPos = new Rect(mainPos.width*0.5f,mainPos.height*0.395f,mainPos.width*0.08f,mainPos.height * 0.13f);

		// These four rects are in screen coordinates because OnGUI draws them outside the group.
		backPos = new Rect(w*0.02f,h*0.915f,w*0.2f,h*0.08f);
		backNavPos = new Rect(w*0.01f,h*0.05f,w*0.125f,h*0.125f);
		nextNavPos = new Rect(w*0.88f,h*0.05f,w*0.125f,h*0.125f);
		loadingPos = new Rect(w*0.58f,h*0.9f,w*0.4f,h*0.08f);

		// The points panel is drawn inside the mainPos group, so it is placed relative to mainPos.
		pointsMainPos = new Rect(w*0.55f - mainPos.x,h*0.78f - mainPos.y,w*0.35f,h*0.13f);
		// Inside the points panel, the label image fills the top 45%, the remaining-points image
		// sits on the lower half, and the number box starts 60% across, level with the lower
		// image. With 1000x600 the panel is 350x78 at 500,465 within the group, and the number box
		// starts at 210,40.56.
		pointsPos = new Rect(0,0,pointsMainPos.width,pointsMainPos.height*0.45f);
		pRemainingPos = new Rect(0,pointsMainPos.height*0.5f,pointsMainPos.width,pointsMainPos.height*0.45f);
		pointsTablePos = new Rect(pointsMainPos.width*0.6f,pointsMainPos.height*0.52f,pointsMainPos.width,pointsMainPos.height*0.45f);
	}

	void Update () {
	
	}

	/// <summary>
	/// Unity calls this for every GUI event, possibly several times per frame, so all button logic
	/// here runs per event. Later draws land on top of earlier ones.
	/// </summary>
	void OnGUI()
	{
		
		// Drawn first, so the nav buttons, map and back button drawn after it cover it where they
		// overlap.
		if(loadingB == true)
		{
			GUI.DrawTexture(loadingPos,loading);
		}
		
		// Next and back nav play the click even on the first or last page, where the page does not
		// change.
		if(GUI.Button(nextNavPos,"",nextNavStyle))
		{
			audio.PlayOneShot(click);
			if(page < 2){
				page +=1;
			}
		}
		
		if(GUI.Button(backNavPos,"",backNavStyle))
		{
			audio.PlayOneShot(click);
			if(page > 0){
				page -=1;
			}
		}
		
		// The group clips MapActive's drawing to the map area and shifts its coordinates so
		// mainPos's corner becomes 0,0.
		GUI.BeginGroup(mainPos);
		MapActive();
		GUI.EndGroup();
		
		
		
		// Back leaves the map for the car selection scene without raising the loading flag.
		if(GUI.Button(backPos,"",backStyle))
		{
			audio.PlayOneShot(click);
			Application.LoadLevel("Career Car Selection");
		}
	}

	/// <summary>
	/// Draws whichever of the three pages is current. Each gated race compares the saved Stage
	/// against its own threshold; Stage reads as 0 when never saved, which leaves only the first
	/// coast sprint open. Thresholds interleave race types: on this page sprints need 0, 3, 5 and
	/// 7, beat races need 2, 4 and 6, and the lap race needs 8.
	/// </summary>
	void MapActive()
	{
		if(page == 0)
		{
			GUI.DrawTexture(mapPos,light);
			
			//First task
			if(GUI.Button(LS1Pos,"",sprintStyle))
			{
				// The flag is raised before the scene load. RaceModes.raceModesType is set through
				// the type name, so the mode chosen here is shared state that stays set when the
				// new scene starts.
				loadingB = true;

				audio.PlayOneShot(click);
				RaceModes.raceModesType = "Sprint";
				Application.LoadLevel ("Coast_Sprint_1");
			}
			if(PlayerPrefs.GetInt("Stage") >= 3)
			{
				if(GUI.Button(LS2Pos,"",sprintStyle))
				{
					loadingB = true;
					
					audio.PlayOneShot(click);
					RaceModes.raceModesType = "Sprint";
					Application.LoadLevel ("Coast_Sprint_2");
				}
			}
			else
			{
				// A locked race still draws its button so the artwork shows, but a click does
				// nothing and plays no sound. The lock icon is drawn after the button so it covers
				// it.
				if(GUI.Button(LS2Pos,"",sprintStyle))
				{
					
				}
				
				GUI.DrawTexture(LS2LPos,lockG);
			}
			if(PlayerPrefs.GetInt("Stage") >= 5)
			{
				if(GUI.Button(LS3Pos,"",sprintStyle))
				{
					loadingB = true;
					
					audio.PlayOneShot(click);
					RaceModes.raceModesType = "Sprint";
					Application.LoadLevel ("Coast_Sprint_3");
				}
			}
			else
			{
				if(GUI.Button(LS3Pos,"",sprintStyle))
				{
					
				}
				
				GUI.DrawTexture(LS3LPos,lockG);
			}

			if(PlayerPrefs.GetInt("Stage") >= 7)
			{
				if(GUI.Button(LS4Pos,"",sprintStyle))
				{
					loadingB = true;

					audio.PlayOneShot(click);
					RaceModes.raceModesType = "Sprint";
					Application.LoadLevel ("Coast_Sprint_4");
				}
			}
			else
			{
				if(GUI.Button(LS4Pos,"",sprintStyle))
				{
					
				}
				
				GUI.DrawTexture(LS4LPos,lockG);
			}
			
			if(PlayerPrefs.GetInt("Stage") >= 2)
			{
				if(GUI.Button(LT1Pos,"",beatStyle))
				{
					loadingB = true;
					
					audio.PlayOneShot(click);
					RaceModes.raceModesType = "Beat";
					Application.LoadLevel ("Coast_TimeBased_1");
				}
			}
			else
			{
				if(GUI.Button(LT1Pos,"",beatStyle))
				{
					
				}
				
				GUI.DrawTexture(LT1LPos,lockG);
			}
			if(PlayerPrefs.GetInt("Stage") >= 4)
			{
				if(GUI.Button(LT2Pos,"",beatStyle))
				{
					loadingB = true;
					
					audio.PlayOneShot(click);
					RaceModes.raceModesType = "Beat";
					Application.LoadLevel ("Coast_TimeBased_2");
				}
			}
			else
			{
				if(GUI.Button(LT2Pos,"",beatStyle))
				{
					
				}
				
				GUI.DrawTexture(LT2LPos,lockG);
			}
			if(PlayerPrefs.GetInt("Stage") >= 6)
			{
				if(GUI.Button(LT3Pos,"",beatStyle))
				{
					
					loadingB = true;
					audio.PlayOneShot(click);
					RaceModes.raceModesType = "Beat";
					Application.LoadLevel ("Coast_TimeBased_3");
				}
			}
			else
			{
				if(GUI.Button(LT3Pos,"",beatStyle))
				{
					
				}
				
				GUI.DrawTexture(LT3LPos,lockG);
			}
				
			// The lap race against an opponent is the last on this page and needs Stage 8, one
			// past the last beat race.
			if(PlayerPrefs.GetInt("Stage") >= 8)
			{
				if(GUI.Button(LOPos,"",lapStyle))
				{
					loadingB = true;

					audio.PlayOneShot(click);
						
					RaceModes.raceModesType = "Laps";
					Application.LoadLevel("Coast_Opponent");
				}
			}
			else
			{
				if(GUI.Button(LOPos,"",lapStyle))
				{
					
				}
				
				GUI.DrawTexture(LOLPos,lockG);
			}
		}
		
		
		
		// With Points below 60000, this page shows the locked map and the points panel instead of
		// any race buttons.
		if(page == 1)
		{
			// Gate uses Points, the total every race adds to and the number shown when locked.
			if(PlayerPrefs.GetInt("Points") >= 60000)
			{
				GUI.DrawTexture(mapPos,country);
				// Country thresholds continue from the coast: sprints at 9, 11 and 13, beats at 10
				// and 12, and the lap race at 14. The first country sprint opens one Stage after
				// the coast lap race.
				if(PlayerPrefs.GetInt("Stage") >= 9)
				{
					if(GUI.Button(CS1Pos,"",sprintStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Sprint";
						Application.LoadLevel ("Track1_Sprint1");
					}
				}
				else
				{
					if(GUI.Button(CS1Pos,"",sprintStyle))
					{
						
					}
					
					GUI.DrawTexture(CS1LPos,lockG);
				}
				if(PlayerPrefs.GetInt("Stage") >= 11)
				{
					if(GUI.Button(CS2Pos,"",sprintStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Sprint";
						Application.LoadLevel ("Track1_Sprint2");
					}
				}
				else
				{
					if(GUI.Button(CS2Pos,"",sprintStyle))
					{
						
					}
					
					GUI.DrawTexture(CS2LPos,lockG);
				}
				if(PlayerPrefs.GetInt("Stage") >= 13)
				{
					if(GUI.Button(CS3Pos,"",sprintStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Sprint";
						Application.LoadLevel ("Track1_Sprint3");
					}
				}
				else
				{
					if(GUI.Button(CS3Pos,"",sprintStyle))
					{
						
					}
					
					GUI.DrawTexture(CS3LPos,lockG);
				}
				
				if(PlayerPrefs.GetInt("Stage") >= 10)
				{
					if(GUI.Button(CT1Pos,"",beatStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Beat";
						Application.LoadLevel ("Track1_TimeBased1");
					}
				}
				else
				{
					if(GUI.Button(CT1Pos,"",beatStyle))
					{
						
					}
					
					GUI.DrawTexture(CT1LPos,lockG);
				}
				if(PlayerPrefs.GetInt("Stage") >= 12)
				{
					if(GUI.Button(CT2Pos,"",beatStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Beat";
						Application.LoadLevel ("Track1_TimeBased2");
					}
				}
				else
				{
					if(GUI.Button(CT2Pos,"",beatStyle))
					{
						
					}
					
					GUI.DrawTexture(CT2LPos,lockG);
				}
				
				if(PlayerPrefs.GetInt("Stage") >= 14)
				{
					if(GUI.Button(COPos,"",lapStyle))
					{
						loadingB = true;

						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Laps";
						Application.LoadLevel("Track1_Opponent2");
					}
				}
				else
				{
					if(GUI.Button(COPos,"",lapStyle))
					{
						
					}
					
					GUI.DrawTexture(COLPos,lockG);
				}
			}
			else
			{
				GUI.DrawTexture(mapPos,countryLock);

				// Nested group, so the points rects are relative to pointsMainPos, which is itself
				// relative to mainPos. The number shown is the totalPoints copy from Start, not
				// the value just checked.
				GUI.BeginGroup(pointsMainPos);
				GUI.DrawTexture(pointsPos,pointsM);
				GUI.DrawTexture(pRemainingPos,pRemaining);
				GUI.Box(pointsTablePos,"" + totalPoints ,labels);
				GUI.EndGroup();
			}
		}
		
		// The three page blocks are separate ifs, but page holds a single value, so only one of
		// them draws on each pass.
		if (page == 2)
		{
			// Forest map needs 100000 Points. Page 1 checks its own 60000 separately, so this
			// page does not depend on that one.
			if(PlayerPrefs.GetInt("Points") >= 100000)
			{
				GUI.DrawTexture(mapPos,superior);
				
				// Forest thresholds run from 15 to 20, one past the country lap race. Even with
				// 100000 Points, every forest button stays locked until Stage reaches 15.
				if(PlayerPrefs.GetInt("Stage") >= 15)
				{
					if(GUI.Button(FS1Pos,"",sprintStyle))
					{
						loadingB = true;

						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Sprint";
						Application.LoadLevel ("Forest_Sprint_1");
					}
				}
				else
				{
					if(GUI.Button(FS1Pos,"",sprintStyle))
					{
						
					}
					
					GUI.DrawTexture(FS1LPos,lockG);
				}
				if(PlayerPrefs.GetInt("Stage") >= 17)
				{
					if(GUI.Button(FS2Pos,"",sprintStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Sprint";
						Application.LoadLevel ("Forest_Sprint_2");
					}
				}
				else
				{
					if(GUI.Button(FS2Pos,"",sprintStyle))
					{
						
					}
					
					GUI.DrawTexture(FS2LPos,lockG);
				}
				if(PlayerPrefs.GetInt("Stage") >= 19)
				{
					if(GUI.Button(FS3Pos,"",sprintStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Sprint";
						Application.LoadLevel ("Forest_Sprint_3");
					}
				}
				else
				{
					if(GUI.Button(FS3Pos,"",sprintStyle))
					{
						
					}
					
					GUI.DrawTexture(FS3LPos,lockG);
				}
				
				if(PlayerPrefs.GetInt("Stage") >= 16)
				{
					if(GUI.Button(FT1Pos,"",beatStyle))
					{
						loadingB = true;

						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Beat";
						Application.LoadLevel ("Forest_TimeBased_1");
					}
				}
				else
				{
					if(GUI.Button(FT1Pos,"",beatStyle))
					{
						
					}
					
					GUI.DrawTexture(FT1LPos,lockG);
				}
				if(PlayerPrefs.GetInt("Stage") >= 18)
				{
					if(GUI.Button(FT2Pos,"",beatStyle))
					{
						loadingB = true;
						
						audio.PlayOneShot(click);
						RaceModes.raceModesType = "Beat";
						Application.LoadLevel ("Forest_TimeBased_2");
					}
				}
				else
				{
					if(GUI.Button(FT2Pos,"",beatStyle))
					{
						
					}
					
					GUI.DrawTexture(FT2LPos,lockG);
				}
				
				if(PlayerPrefs.GetInt("Stage") >= 20)
				{
					if(GUI.Button(FOPos,"",lapStyle))
					{
						loadingB = true;
						audio.PlayOneShot(click);
						
						RaceModes.raceModesType = "Laps";
						Application.LoadLevel("Forest_Opponent");
					}
				}
				else
				{
					if(GUI.Button(FOPos,"",lapStyle))
					{
						
					}
					
					GUI.DrawTexture(FOLPos,lockG);
				}

			}
			else
			{
				// The same locked panel as page 1 but with the superior points image; the number
				// is still the totalPoints snapshot.
				GUI.DrawTexture(mapPos,superiorLock);

				GUI.BeginGroup(pointsMainPos);
				GUI.DrawTexture(pointsPos,pointsF);
				GUI.DrawTexture(pRemainingPos,pRemaining);
				GUI.Box(pointsTablePos,"" + totalPoints ,labels);
				GUI.EndGroup();
			}
		}
	}

	/// <summary>
	/// Integer division of the shorter screen side by Ratio, dropping the remainder: 1280x720 with
	/// Ratio 24 gives 720 / 24 = 30, and 1000x610 gives 610 / 24 = 25.
	/// </summary>
	int GetFontSize(int Ratio) {
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}
}
