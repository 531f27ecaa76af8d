/*
 * Runs an immediate-mode menu flow in which level_selected chooses what OnGUI draws on each pass:
 * the race menu (1), the main menu (2), the car browser (3) or a scene load (6). selGridInt is
 * shared state. The Next and Previous buttons move it, playerCars1 uses it to index selImages,
 * car_names, car_speed_range and car_brake_array, and Update prints a colour for it every frame.
 * Each of those arrays therefore needs an entry at every index selGridInt can reach.
 */
using UnityEngine;

[System.Serializable]
public class GUICoding : MonoBehaviour 
{

	private string race_selected;
	private bool loading;
	private int level_selected = 1;
	
	 public Texture2D[] selImages;
	 public int selGridInt= 0;
	 
	private Texture2D greenColor;
	private Texture2D blueColor;
	private Texture2D redColor;
	private Texture2D yellowColor;
	
	public string[]  car_names;
	public string[] car_speed_range;
	public string[]  car_brake_array;	
	/// <summary>
	/// Centres a 500×500 window using the screen size at the time the component is created.
	/// GUI.Window returns the rect after any drag, so it is stored back on each pass.
	/// </summary>
	private Rect windowRect = new Rect(Screen.width/2-250, Screen.height/2-250, 500, 500);
	
	public void Update()
	{
		if(selGridInt ==0)
		    print("Green");
		if(selGridInt ==1)
		    print("Blue");
		if(selGridInt ==2)
		    print("Red");
		if(selGridInt ==3)
		    print("Yellow");
	}
	public void OnGUI() 
	{		
		// Values 4, 5 and anything outside the cases draw nothing.
		switch (level_selected) 
		{
		  case 1:
		     carModeGUI();
		     break;
		  case 2:
		     mainMenuGUI();
		     break;
		 
		 case 3:
		     carsSelectionGUI();
		     break;
		  case 6:
             startCarGUI();
             break;
		default:
			break;
		}
	}
	
	public void carModeGUI() 
	{

		GUI.Box(new Rect((Screen.width/2)-100, (Screen.height/2) - 100, 200, 200), "Race Menu");	
		if(GUI.Button(new Rect((Screen.width/2) - (100/2),(Screen.height/2) - 40, 100,30),"Single Race"))
	    {
	        loading = true;
		    race_selected = "Single Race Selected ";
		}
	
		if(GUI.Button(new Rect((Screen.width/2)-(100/2),(Screen.height/2) + 20,100,30),"League Race"))
	    {
	        loading = true;
		    race_selected = "League Race Selected ";			
        }
		
		// The label appears only in the pass where the click registered, because the screen
		// switches to 2 at once.
		if(loading)
		{
			GUI.Label(new Rect((Screen.width/2)-(180/2), (Screen.height/2)+140,180,30),race_selected );
			level_selected =2;
			loading = false;
		}
    }
	
	 public void mainMenuGUI()
	 {
	    GUI.Box(new Rect((Screen.width/2)-100, (Screen.height/2) - 125, 200,250), "Main Menu");
		 
		// "Car" clears loading and opens the browser. "Mode" and "Track" only set loading, so
		// their label stays until "Car" or "Start Race" clears it.
		if(GUI.Button(new Rect((Screen.width/2)-(100/2),(Screen.height/2)- 80,100,30),"Car "))
	    {
	       
		  loading = false;
		  race_selected = "Car Settings";
		  level_selected =3;
	    } 
		if(GUI.Button(new Rect((Screen.width/2)-100/2,(Screen.height/2)- 40, 100,30),"Mode "))
	    {
	       
		  loading = true;
		  race_selected = "Mode Settings";
		} 
		if(GUI.Button(new Rect((Screen.width/2)-100/2,(Screen.height/2), 100,30),"Track "))
	    {
	       
		  loading = true;
		  race_selected = "Car Track";
		} 
		
	     if(GUI.Button(new Rect((Screen.width/2)-(120/2),(Screen.height/2)+60,120,40),"Start Race "))
	    {
			level_selected =6;
			loading = false;
			race_selected = "Race Starting.. ";
	    }
		
		if(loading)
			GUI.Label(new Rect((Screen.width/2)-(180/2), (Screen.height/2)+140,180,30),race_selected );
	 }
	 
	 public void carsSelectionGUI()
	 {
        windowRect = GUI.Window (0, windowRect,  playerCars1 , "Player Cars");
	    // The buttons sit just outside the 250 px half-width of the centred window. Next stops at
	    // 3 and Previous stops at 0, keeping an in-range index between 0 and 3.
	    if(GUI.Button(new Rect((Screen.width/2)+ 255, (Screen.height/2)-20, 80,30), "Next"))
	    {
	        if(selGridInt != 3)
	           selGridInt ++;	    
        }
	    if(GUI.Button(new Rect((Screen.width/2)- 335, (Screen.height/2)-20, 80,30), "Previous"))
	    {
	        if(selGridInt != 0)
	           selGridInt --;	    
        }
	 }
	 
   public void playerCars(int windowID)
	{ 
   selGridInt = GUI.SelectionGrid (new Rect (20,80,300,250), selGridInt, selImages, 2);
	}
	
	public void playerCars1(int windowID)
	{ 
	   // Coordinates are window-local. 130 px at the bottom are left free for the labels and the
	   // select button.
	   GUI.DrawTexture(new Rect(0,30,windowRect.width, windowRect.height -130), selImages[selGridInt], ScaleMode.ScaleToFit, true, 0.0f);
	    	    
		GUI.Label(new Rect(20,windowRect.height - 100, 180,30),"Name : "+car_names[selGridInt]);
	    GUI.Label(new Rect(windowRect.width - 250, windowRect.height- 100,200,30), "Acceleration Power :"+car_speed_range[selGridInt]);
	    GUI.Label(new Rect( 20, windowRect.height - 70, 180,30), "Brake: "+car_brake_array[selGridInt] );
	    GUI.Label(new Rect( windowRect.width - 250, windowRect.height - 70, 180,30), "User Control: maximum");
        if(GUI.Button(new Rect(windowRect.width/2 - 90, windowRect.height - 35,180,30),"Car Select"))
        {
           print("car Selected");
        }
	}	
	
	public void startCarGUI()
	{
       // Loads the scene with build index 1, and does so again on every OnGUI pass while
       // level_selected is 6.
       Application.LoadLevel(1);
   }
}
