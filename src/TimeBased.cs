/*
 * Runs a level timer that draws only once SmoothFollow.countDown is set, and sets
 * PlayerCar_Script.race_status to "LevelFailed" after totalTime seconds of level time. Entering
 * the trigger named "Wall_End" hides the timer and marks the level completed; in career races it
 * also stores the next stage and, in "Beat" mode, adds 1500 to the saved points.
 */
using UnityEngine;

public class TimeBased : MonoBehaviour {
 	public int totalTime = 100;
	public int timeElapsed;
	public Rect timeRect;
	public Rect barPos;
	public GUIStyle timeStyle;
 
    public bool carFreeze;
    
    public Texture2D bar;
    private float w;
    private float h;


	void Start ()
	{
        carFreeze =  false;
        w = Screen.width;
        h = Screen.height;
        timeRect = new Rect(0.034f * w, 0.02f * h, 0.2f * w, 0.4f * w);
        barPos = new Rect(0.01f * w, 0.02f * h, 0.15f * w, 0.05f*w);
        timeStyle.normal.textColor = Color.white;
        timeStyle.fontSize = GetFontSize(16);
        timeStyle.font = (Font)Resources.Load("big_noodle_titling");
        bar = (Texture2D)Resources.Load("score-bar");
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.name == "Wall_End")
		{
            carFreeze = true;
            if (RaceTypeScript.raceType == "career")
            {
                PlayerPrefs.SetInt("Stage", Application.loadedLevel + 1);
                PlayerPrefs.Save();
                if (RaceModes.raceModesType == "Beat")
                {
                    int points = PlayerPrefs.GetInt("Points");
                    points += 1500;
                    PlayerPrefs.SetInt("Points", points);
                    PlayerPrefs.Save();
                }
            }
			PlayerCar_Script.race_status = "LevelCompleted";
		}
	}
	
 	void OnGUI () {
        if (!SmoothFollow.countDown)
            return;
    	// Level time includes the countdown, so with totalTime 100 at 37.6 s this shows 62,
    	// truncated by the cast.
    	timeElapsed = (int)(totalTime - Time.timeSinceLevelLoad);
		if (Time.timeSinceLevelLoad < totalTime)
        {
            if(!carFreeze){
	        	GUI.DrawTexture(barPos, bar);
		    	GUI.Box (timeRect, System.String.Concat(" Time : ", timeElapsed),timeStyle);
	        }
	  	}
       else
        {
            PlayerCar_Script.race_status = "LevelFailed";
        }
	}
 	
 	public int GetFontSize(int Ratio) {
		// Integer division: a 1920x1080 screen with ratio 16 gives 1080 / 16 = 67.
		return Mathf.Min (Screen.width, Screen.height) / Ratio;
	}

}
