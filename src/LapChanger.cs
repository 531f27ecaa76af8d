/*
 * Counts laps from trigger checkpoints and draws lap and position boxes. OnTriggerEnter advances
 * checkPoint only when it enters the collider named with the next number, so colliders "1" to "13"
 * must be passed in order. Update turns checkpoint 13 into a lap and, at totalLap, saves career
 * progress and sets PlayerCar_Script.race_status. Lap is static, so every instance shares it, and
 * Start resets it to 0.
 */
using UnityEngine;

[System.Serializable]
public class LapChanger : MonoBehaviour 
{
public Rect lapDisplay;
public Rect posDisplay;
public int checkPoint;
	// How many laps does the player have to drive ?
public int totalLap = 3;
	// How many laps has the player driven
[System.NonSerialized]
static public int Lap;
		//Display the skinColor
public Texture2D scoreBar;

public GUIStyle timeStyle;
public int posC;
private bool finished;
	
	
public void Start()
{


 scoreBar = (Texture2D)Resources.Load("score-bar");
 timeStyle.normal.textColor = Color.white;
 // Integer division on the smaller screen side; for example, 1280×720 gives 720/12 = 60.
 timeStyle.fontSize = GetFontSize(12);
 timeStyle.fontStyle = FontStyle.BoldAndItalic;
 timeStyle.font = (Font)Resources.Load("big_noodle_titling");

 Lap = 0;
 // Height is taken from Screen.width so the box keeps its proportions; for example, at 1280 wide
 // the box is 230.4 × 64.
 lapDisplay = new Rect (Screen.width * 0.675f, Screen.height * 0.01f, Screen.width * 0.18f, Screen.width * 0.05f);
 posDisplay = new Rect (Screen.width * 0.675f, Screen.height * 0.12f, Screen.width * 0.18f, Screen.width * 0.05f);
}
public void Update()
{
   posC = PlayerCar_Script.pos;
   // The lap counts when the thirteenth checkpoint is reached, and the sequence then restarts at
   // "1".
   if(checkPoint == 13 )
   {
      checkPoint = 0;
      Lap ++;
   }
   // Lap stays at totalLap after the finish, so the finished flag keeps this block to once per race:
   // Stage, 2000 Points in Laps mode and the status.
   if(Lap == totalLap && !finished)
   {
      finished = true;
      if(RaceTypeScript.raceType == "career")
      {
          // For example, finishing in loaded scene 3 stores Stage 4.
          PlayerPrefs.SetInt("Stage",Application.loadedLevel+1);
          PlayerPrefs.Save();
          if(RaceModes.raceModesType == "Laps" )
          {
             // GetInt returns 0 when the key is absent, so the first award leaves 2000.
             int points = PlayerPrefs.GetInt("Points");
             points +=2000;
             PlayerPrefs.SetInt("Points",points);
             PlayerPrefs.Save();
          }    
      }
      PlayerCar_Script.race_status = "LevelCompleted"; 
   }
}

    public void OnTriggerEnter(Collider collision)
	{
	   // Out-of-order or repeated triggers are ignored; for example, at checkPoint 4, touching "6"
	   // changes nothing.
	   if(checkPoint == 0 &&  collision.gameObject.name.Equals("1") )
	        checkPoint = 1;
	   else if(checkPoint == 1 &&  collision.gameObject.name.Equals("2"))
	       checkPoint = 2;
	   else if(checkPoint == 2 &&  collision.gameObject.name.Equals("3"))
	       checkPoint = 3;
	   else if(checkPoint == 3 &&  collision.gameObject.name.Equals("4"))
	       checkPoint = 4;
	   else if(checkPoint == 4 &&  collision.gameObject.name.Equals("5"))
	       checkPoint = 5;
	    else if(checkPoint == 5 &&  collision.gameObject.name.Equals("6"))
	       checkPoint = 6;
	   else if(checkPoint == 6 &&  collision.gameObject.name.Equals("7"))
	       checkPoint = 7;
	   else if(checkPoint == 7 &&  collision.gameObject.name.Equals("8"))
	       checkPoint = 8;
	   else if(checkPoint == 8 &&  collision.gameObject.name.Equals("9"))
	       checkPoint = 9;
	   else if(checkPoint == 9 &&  collision.gameObject.name.Equals("10"))
	       checkPoint = 10;
	   else if(checkPoint == 10 &&  collision.gameObject.name.Equals("11"))
	       checkPoint = 11;
	   else if(checkPoint == 11 &&  collision.gameObject.name.Equals("12"))
	       checkPoint = 12;
	   else if(checkPoint == 12 &&  collision.gameObject.name.Equals("13"))
	       checkPoint = 13;
	}

public void OnGUI()
{
GUI.DrawTexture(lapDisplay,scoreBar);	
GUI.Box(lapDisplay," \t Lap : "+Lap+"/"+totalLap ,timeStyle);
// The position box shows only while PlayerCar_Script.showPosition is true; the total of 4 cars is fixed.
if(PlayerCar_Script.showPosition)
{
  GUI.DrawTexture(posDisplay,scoreBar);	
  GUI.Box(posDisplay," \t Pos : "+posC+"/4"  ,timeStyle);
}
}


/// <summary>
/// A Ratio of 0 throws DivideByZeroException.
/// </summary>
public int GetFontSize (int Ratio) 
{ 
    return Mathf.Min(Screen.width, Screen.height)/Ratio; 
}
}
