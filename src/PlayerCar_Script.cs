/*
 * Drives the player's car and draws its race HUD and menus. Start picks which car object stays
 * active from FinalCar.carLoad, loads textures and sounds, lays out every GUI rect as a fraction
 * of the screen size, and in "Laps" mode collects the waypoints. Update then reads the touch pads
 * and the tilt each frame and sets wheel torque, brakes, steering, gear and engine pitch. In lap
 * mode it also ranks the player against three AI progress counters. OnGUI switches on the static
 * race_status string to draw the running HUD, the pause menu or the end-of-race panels, which
 * freeze time and reload scenes.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
    /// <summary>
    /// Takes the current device tilt as the neutral reference and clears the smoothed value, so
    /// Update's later tilt readings are measured from this pose.
    /// </summary>
    public virtual void ResetAxes()
    {
        zeroAc = Input.acceleration;
        curAc = Vector2.zero;
    }
    
    /// <summary>
    /// Finds the child named "Planes" before Start runs. Start hides it and Update shows it only
    /// while the brake pad is held, so a car without that child throws in both.
    /// </summary>
    public virtual void Awake()
    {
         obj = transform.FindChild("Planes");
    }
    
    public bool isDeathAds = true;

    public WheelCollider FrontLeftWheel;

    public WheelCollider FrontRightWheel;

    /// <summary>
    /// Indexed by CurrentGear every frame. Engine RPM is wheel rpm times the ratio and motor torque
    /// is EngineTorque divided by it, so it needs at least one entry.
    /// </summary>
    public float[] GearRatio;

    /// <summary>
    /// Written by ShiftGears, which only ever assigns an index found inside GearRatio or keeps the
    /// current one.
    /// </summary>
    public int CurrentGear;

    public float EngineTorque = 380f;

    /// <summary>
    /// ShiftGears changes gear when EngineRPM reaches MaxEngineRPM or falls to MinEngineRPM. Engine
    /// pitch reaches its cap of 2 at MaxEngineRPM.
    /// </summary>
    public float MaxEngineRPM = 3000f;

    public float MinEngineRPM = 1000f;

    private float EngineRPM;
	
	private float steerSpeed = 10f;

    /// <summary>
    /// curAc is the smoothed tilt offset from zeroAc. GetAxisV is the throttle, set to 0 or 1 by
    /// the accelerate pad.
    /// </summary>
    private Vector3 curAc;
    private Vector3 zeroAc;
    private float GetAxisH;
    private float GetAxisV;
    /// <summary>
    /// Update uses deltaTime / smooth as the Lerp fraction, so at 60 fps each frame moves about
    /// 0.033 of the way to the new tilt.
    /// </summary>
    private float smooth = 0.5f;
    /// <summary>
    /// Multiplies the tilt y offset before clamping to [-1, 1], so an offset of 0.1 already
    /// saturates.
    /// </summary>
    private float sensH = 10;

	private int motor_torque;

	private AICar_Scrpt AI = new AICar_Scrpt();
	
	private LevelCompleted level_complete = new LevelCompleted();

	/// <summary>
	/// Static, so every instance reads one copy. OnGUI knows "Start", "Paused", "Resume",
	/// "LevelCompleted" and "LevelFailed"; any other value draws nothing.
	/// </summary>
	[NonSerialized]
    public static string race_status = "Start";
	
	/// <summary>
	/// Race position from 1 to 4, recomputed in Update only in "Laps" mode.
	/// </summary>
	[NonSerialized]
	public static int pos = 3;

	/// <summary>
	/// Screen size captured once in Start. All rects are built from it, so later resizes don't move
	/// them.
	/// </summary>
	private float w;
	
	private float h;
	
	public Texture2D gamePauseFrame;
	public Texture2D titlePause;
	public Texture2D leftBar;
	public Texture2D rightBar;
	public Texture2D levelcomp;
	public Texture2D levelFail;
	public Texture2D titleBar;
	public Texture2D points;
	public Texture2D tPoints;
	public Texture2D brakeOff;
	public Texture2D brakeOn;
	public Texture2D accOff;
	public Texture2D accOn;
	
	private Rect pausePos;
	private Rect accPos;
	private Rect brakePos;
	private Rect gamePauseFramePos;
	private Rect titlePausePos;
	private Rect resumeGPPos;
	private Rect restartGPPos;
	private Rect mainMenuGPPos;
	private Rect leftBarPos;
	private Rect rightBarPos;
	private Rect titleBarPos;
	private Rect restartLCPos;
	private Rect mainMenuLCPos;
	private Rect exitLCPos;
	
	private Rect levelcompPos;
	private Rect levelFailPos;
	
	private Rect pointsPos;
	private Rect timePos;
	private Rect tPointsPos;
	private Rect tTimePos;
	
	public GUIStyle pauseStyle;
	
	public GUIStyle restartGPStyle;
	public GUIStyle resumeGPStyle;
	public GUIStyle mainMenuGPStyle;
	
	public GUIStyle restartLCStyle;
	public GUIStyle mainMenuLCStyle;
	public GUIStyle exitLCStyle;
	
	public GUIStyle timeStyle;
	public GUIStyle mapStyle;

	/// <summary>
	/// brakerOn lets the brake pad add brake torque and is cleared when the car switches to
	/// reverse. isBrake is true while the pad is held.
	/// </summary>
	public bool brakerOn = true;
	public bool reverse;
	public bool isBrake;
	public int count;
	public Transform obj;
	
	public AudioClip click;
	public AudioClip crash;
	public AudioClip engine;


	public float CurrentSpeed;
	/// <summary>
	/// Set per car in Start, but SteerCar assigns 3 before computing each angle.
	/// </summary>
	public float steerSensitivity;
	
	public bool isAcc;
	
	[NonSerialized]
	public static bool showPosition = false;
	
	/// <summary>
	/// Makes the end-of-race ad call run once for each loaded instance of this component.
	/// </summary>
	private bool isleadAds = true;
	
	public virtual void Start()
	{
		string carType = string.Empty;
		// Holds the three AI progress counters in the order Update fills them.
		position = new int[3];

		// carLoad 0, 1 and 2 choose a car name and sensitivity. Any other value leaves carType
		// empty, and the name check then deactivates this object.
		if(FinalCar.carLoad == 0)
		{
			carType = "Charger";
			steerSensitivity = 5;
		}
		if(FinalCar.carLoad ==1)
		{
			carType = "MuscleCar";
			steerSensitivity = 6;
		}
		if(FinalCar.carLoad ==2)
		{
			carType = "Ferrociari";
			steerSensitivity = 7;
		}

		// Only the GameObject whose name matches the chosen car stays active; deactivation stops
		// its Update and OnGUI.
		if((gameObject.name != carType))
		{
			
			gameObject.SetActive(false);
		}
		
		obj.gameObject.active = false;
		
		showPosition = false;
		
		w = Screen.width;
		h = Screen.height;
		
		engine = (AudioClip) Resources.Load("engine");
		click = (AudioClip) Resources.Load("click");
		crash = (AudioClip) Resources.Load("crash");

		
		audio.loop = true;
		audio.clip = engine;
		audio.Play();

	    // Static state and time scale survive scene loads, and the menus set timeScale to 0, so
	    // both are reset here.
	    race_status = "Start";
        Time.timeScale= 1;
		
		timeStyle.normal.textColor = Color.white;
 	    timeStyle.fontSize = GetFontSize(12);
 	    timeStyle.fontStyle = FontStyle.BoldAndItalic;
 	    timeStyle.font = (Font) Resources.Load("big_noodle_titling");
		
		pauseStyle.normal.background =  (Texture2D)Resources.Load("pause-off");
		pauseStyle.hover.background =  (Texture2D)Resources.Load("pause-on");
		pauseStyle.active.background =  (Texture2D)Resources.Load("pause-on");
		
		accOff =  (Texture2D)Resources.Load("race-off");
		accOn =  (Texture2D)Resources.Load("race-on");
		
		brakeOff =  (Texture2D)Resources.Load("brake-off");
		brakeOn =  (Texture2D)Resources.Load("brake-on");
		
		restartGPStyle.normal.background =  (Texture2D)Resources.Load("restart-GP-off");
		restartGPStyle.hover.background =  (Texture2D)Resources.Load("restart-GP-on");
		restartGPStyle.active.background =  (Texture2D)Resources.Load("restart-GP-on");
		
		resumeGPStyle.normal.background =  (Texture2D)Resources.Load("resume-GP-off");
		resumeGPStyle.hover.background =  (Texture2D)Resources.Load("resume-GP-on");
		resumeGPStyle.active.background =  (Texture2D)Resources.Load("resume-GP-on");
		
		mainMenuGPStyle.normal.background =  (Texture2D)Resources.Load("main-menu-GP-off");
		mainMenuGPStyle.hover.background =  (Texture2D)Resources.Load("main-menu-GP-on");
		mainMenuGPStyle.active.background =  (Texture2D)Resources.Load("main-menu-GP-on");
		
		restartLCStyle.normal.background =  (Texture2D)Resources.Load("restart-LC-OFF");
		restartLCStyle.hover.background =  (Texture2D)Resources.Load("restart-LC-ON");
		restartLCStyle.active.background =  (Texture2D)Resources.Load("restart-LC-ON");
		
		mainMenuLCStyle.normal.background =  (Texture2D)Resources.Load("main-menu-LC-OFF");
		mainMenuLCStyle.hover.background =  (Texture2D)Resources.Load("main-menu-LC-ON");
		mainMenuLCStyle.active.background =  (Texture2D)Resources.Load("main-menu-LC-ON");
		
		exitLCStyle.normal.background =  (Texture2D)Resources.Load("exit-LF-OFF");
		exitLCStyle.hover.background =  (Texture2D)Resources.Load("exit-LF-ON");
		exitLCStyle.active.background =  (Texture2D)Resources.Load("exit-LF-ON");
		
		mapStyle.normal.background =  (Texture2D)Resources.Load("map-off");
		mapStyle.hover.background =  (Texture2D)Resources.Load("map-on");
		mapStyle.active.background =  (Texture2D)Resources.Load("map-on");
		
		gamePauseFrame = (Texture2D) Resources.Load("game-paused-frame");
		titlePause = (Texture2D) Resources.Load("title-game-paused");
		leftBar = (Texture2D) Resources.Load("left_bar_level_complete");
		rightBar = (Texture2D) Resources.Load("right_bar_level_complete");
		
		titleBar = (Texture2D) Resources.Load("title-dialouge");
		
		levelcomp = (Texture2D) Resources.Load("level-complete");
		levelFail = (Texture2D) Resources.Load("level-failed");
		
		points = (Texture2D) Resources.Load("point");
		tPoints = (Texture2D) Resources.Load("tpoints");
		
		
		// Buttons use w for both width and height so they stay square. On a 1280x720 screen
		// pausePos is (1152, 36, 89.6, 89.6).
		pausePos = new Rect(0.9f * w, 0.05f * h, 0.07f * w, 0.07f * w);
		
		accPos = new Rect(0.85f * w, 0.75f * h, 0.12f * w, 0.12f * w);
		brakePos = new Rect(0.025f * w, 0.785f * h, 0.2f * w, 0.1f * w);
		
		gamePauseFramePos = new Rect(0.5f * w - 0.5f * (0.8f * w), 0, 0.9f * w, 0.744f * w);
		titlePausePos = new Rect(0.25f * w, 0.12f * h, 0.32f * w, 0.07f * w);
		
		
		restartGPPos = new Rect(0.395f * w, 0.55f * h, 0.32f * w, 0.07f * w);
		resumeGPPos = new Rect(0.335f * w, 0.37f * h, 0.32f * w, 0.07f * w);
		mainMenuGPPos = new Rect(0.455f * w, 0.73f * h, 0.32f * w, 0.07f * w);
		
		leftBarPos = new Rect(0 * w, 0.100f * h, 0.6f * w, 0.9f * w);
		rightBarPos = new Rect(0.420f * w, 0 * h, 0.55f * w, 0.8f * w);
		titleBarPos = new Rect(0.02f * w, 0.150f * h, 0.3f * w, 0.15f * w);
		
		restartLCPos = new Rect(0.122f * w, 0.52f * h, 0.25f * w, 0.07f * w);
		mainMenuLCPos = new Rect(0.160f * w, 0.69f * h, 0.25f * w, 0.07f * w);
		exitLCPos = new Rect(0.19f * w, 0.860f * h, 0.25f * w, 0.07f * w);
		
		levelcompPos = new Rect(0.710f * w, 0.41f * h, 0.22f * w, 0.05f * w);
		levelFailPos = new Rect(0.710f * w, 0.41f * h, 0.22f * w, 0.05f * w);
		
		pointsPos = new Rect(0.762f * w, 0.56f * h, 0.125f * w, 0.04f * w);
		timePos = new Rect(0.78f * w, 0.64f * h, 0.125f * w, 0.04f * w);
		
		tPointsPos = new Rect(0.710f * w, 0.775f * h, 0.23f * w, 0.05f * w);
		tTimePos = new Rect(0.78f * w, 0.87f * h, 0.125f * w, 0.04f * w);

		// Treats the tilt held at race start as level.
		ResetAxes();
		
		Vector3 centerOfMass = rigidbody.centerOfMass;
		centerOfMass.y = 0;
		rigidbody.centerOfMass = centerOfMass;
		
	 	// Looked up by name; GetWaypoints reads its children only in "Laps" mode.
	 	waypointContainer = GameObject.Find("WayPoints");
		rigidbody.centerOfMass = new Vector3(0,0,0);
		
		
		if(RaceModes.raceModesType == "Laps")
		GetWaypoints();
		
	}

    public virtual void Update()
	{
	  if(RaceModes.raceModesType == "Laps")
      {
         showPosition = true;
         
		 
         position[2] = AICar_Scrpt.chargerProgress;
		 position[1] = AICar_Scrpt.muscleCarProgress;
		 position[0] = AICar_Scrpt.ferrociariProgress;
		 
		 // Counts opponents whose progress is strictly below the player's waypoint count; ties
		 // don't count. Player at 12 against 10, 14 and 12 gives a standing of 1.
		 currentStanding = 0; // reset value
		 
		 for (int i = 0; i < position.Length; i++)
         if(currentWaypoint > position[i])
         currentStanding++;

         // A standing of 0 to 3 maps to places 4 to 1, so 1 opponent behind gives pos 3.
         if(currentStanding == 0) pos = 4;
         if(currentStanding == 1) pos = 3;
         if(currentStanding == 2) pos = 2;
         if(currentStanding == 3) pos = 1;

        
        // Runs after the ranking, so the ranking uses the waypoint count from the previous frame.
        NavigateTowardsWaypoint();
      
      }
	    
		
		// Before SmoothFollow.countDown is true, both wheels are held with 1000 brake torque.
		// After it, torque is zeroed only while not braking, so brake torque from the pad carries
		// over between frames.
		if(!SmoothFollow.countDown)
		 {
		 FrontLeftWheel.brakeTorque = 1000;
		 FrontRightWheel.brakeTorque = 1000;
		 }
		 else if(SmoothFollow.countDown && !isBrake)
		 {
		 FrontLeftWheel.brakeTorque = 0;
		 FrontRightWheel.brakeTorque = 0;
		 }
		
        CurrentSpeed = this.rigidbody.velocity.magnitude;
		
		
		int reverseCount = 0;
        Vector2 touchPos;
        float brake; 
        
		// Zeroes the z rotation every frame, which stops the body from rolling about its forward
		// axis.
		Quaternion rotation = transform.localRotation;
		Vector3 angles = rotation.eulerAngles;
		angles.z = 0;
		rotation.eulerAngles = angles;
		transform.localRotation = rotation;
		
		// Drag rises with speed: at 25 units per second it is 0.1.
		this.rigidbody.drag = this.rigidbody.velocity.magnitude / 250;

		// Average front-wheel rpm times the current ratio. Wheels at 500 rpm in a gear of ratio 4
		// give 2000.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
		
        ShiftGears();

		// Pitch runs from 1 when idle to 2 at MaxEngineRPM. Abs keeps reverse rpm positive, so
		// 1500 of 3000 gives 1.5.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
        if(!(audio.pitch <= 2.0f))        
        audio.pitch = 2.0f;
		
			SteerCar();
	
        curAc = Vector3.Lerp(curAc, Input.acceleration - zeroAc, Time.deltaTime / smooth);
		
        // Clamped to [-1, 1]; a tilt offset of 0.05 gives 0.5.
        GetAxisH = Mathf.Clamp(curAc.y * sensH, -1, 1);
		
		motor_torque = (int)(gameObject.rigidbody.velocity.magnitude * 20);
		
	    // Uses GetAxisV from the previous frame, since the pad is read below. EngineTorque 380 in
	    // a gear of ratio 4 with full throttle gives 95.
	    FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * GetAxisV;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * GetAxisV;

		if(Input.GetKey(KeyCode.Mouse0))
		{
		 // Mouse y grows upward while GUI rects grow downward, so y is flipped with h before
		 // testing the pad rects.
		 touchPos = new Vector2(Input.mousePosition.x, h - Input.mousePosition.y);
		 
		 if(accPos.Contains(touchPos))
		 {
		 isAcc = true;
		 GetAxisV = 1;
	     }
		 else
		 {
		 isAcc = false;
		 GetAxisV = 0;
		 }
		 
		}
		else
		{
		isAcc = false;
		GetAxisV = 0;
		}
		
		// The brake holds only while the touch stays on the pad; sliding off releases it.
		if(Input.GetKey(KeyCode.Mouse0) && brakePos.Contains(new Vector2(Input.mousePosition.x, h - Input.mousePosition.y)))
		{
		 
		 reverseCount = 0;
		 
		    // Adds 20 every frame the pad is held. After the countdown, Update no longer zeroes
		    // brake torque while isBrake is set, so at 60 fps brake torque climbs by about 1200
		    // per second.
		    brake = 20;
			isBrake = true;
			obj.gameObject.active = true;
		 if(isBrake)
		 {
		   if(brakerOn)
		   {
		   FrontLeftWheel.brakeTorque = FrontLeftWheel.brakeTorque + brake;
		   FrontRightWheel.brakeTorque = FrontRightWheel.brakeTorque + brake;
		    } 
		   // Below a speed of 1 after the countdown, the car switches to reverse and stops adding
		   // brake torque.
		   if(this.rigidbody.velocity.magnitude < 1 && reverseCount == 0 && SmoothFollow.countDown)
		   {
		       reverse = true;
		   	   brakerOn = false;
		       reverseCount++;			   
		   }
          // Overrides this frame's forward motor torque: brakes are released and the wheels are
          // driven at -0.6 of full torque, for example 380 / 4 * -0.6 = -57.
          if(reverse)
          {
            FrontLeftWheel.brakeTorque = 0;
		    FrontRightWheel.brakeTorque = 0;
		    FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.6f;
		    FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * -0.6f;
          }
		 }
		}
		else
		 {
		  // Releasing the pad clears reverse, re-enables braking and hides obj.
		  isBrake = false;
		  brakerOn = true;
          reverse = false;
		  reverseCount = 0;
		  obj.gameObject.active = false;
		 }
	}

    /// <summary>
    /// Unity can call OnGUI more than once per frame, so each panel is redrawn on every call from
    /// race_status.
    /// </summary>
    public virtual void OnGUI()
    {
        if (race_status == "Start")
        {
            runningGUI();
        }
        else if (race_status == "Paused")
        {
            pausedGUI();
        }
        else if (race_status == "Resume")
        {
            runningGUI();
        }
        else if (race_status == "LevelCompleted")
        {
            levelCompletedGUI();
        }
        else if (race_status == "LevelFailed")
        {
            levelFailedGUI();
        }
        else
        {
        }

    }
	
	/// <summary>
	/// Shows the pad textures from the isAcc and isBrake flags that Update set.
	/// </summary>
	public virtual void runningGUI()
	{
       if(GUI.Button(pausePos,"",pauseStyle))
       {
	   audio.PlayOneShot(click);
	   race_status = "Paused";
       }
	   if(isAcc)
	   GUI.DrawTexture(accPos, accOn);
	   else
	   GUI.DrawTexture(accPos, accOff);
	   
	   if(isBrake)
	   GUI.DrawTexture(brakePos, brakeOn);
	   else
	   GUI.DrawTexture(brakePos, brakeOff);
	}
	public virtual void pausedGUI()
	{
	    // A time scale of 0 freezes physics while Update keeps running. The interstitial is
	    // requested once, because isDeathAds is then cleared.
	    Time.timeScale = 0;
		if(isDeathAds)
		{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",
        HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.show("");
		isDeathAds = false;
		}

       GUI.DrawTexture(gamePauseFramePos, gamePauseFrame);
       GUI.DrawTexture(titlePausePos, titlePause);
	
	
	   // Resume restores time and sets "Resume", which OnGUI draws the same as "Start".
	   if(GUI.Button(resumeGPPos,"",resumeGPStyle))
	   {
	   audio.PlayOneShot(click);
	   Time.timeScale= 1;
	   race_status = "Resume";
	   }
	   if(GUI.Button(restartGPPos,"",restartGPStyle))
	   {
	   Application.LoadLevel(Application.loadedLevelName);
	   audio.PlayOneShot(click);
	   motor_torque = 0;
	   race_status = "Start";
	   }
	   
	   if(GUI.Button(mainMenuGPPos,"",mainMenuGPStyle))
	   {
	   audio.PlayOneShot(click);
	   Application.LoadLevel("MainMenu");
	   }
	}
	/// <summary>
	/// Freezes time and requests the ad once through isleadAds. Career races show points by mode
	/// (Sprint 1000, Beat 1500, Laps 2000) and the stored total.
	/// </summary>
	public virtual void levelCompletedGUI()
	{
	    Time.timeScale = 0;
		if(isleadAds)
		{
		leadboltwall();
		isleadAds = false;
		}
		GUI.DrawTexture(leftBarPos, leftBar);
        GUI.DrawTexture(rightBarPos, rightBar);
        GUI.DrawTexture(titleBarPos, titleBar);
	    GUI.DrawTexture(levelcompPos, levelcomp);
		if(RaceTypeScript.raceType == "career")
	     {
	     GUI.DrawTexture(pointsPos, points);
		    if(RaceModes.raceModesType == "Sprint")
		    GUI.Box(timePos,"1000",timeStyle);
		     if(RaceModes.raceModesType == "Beat")
		    GUI.Box(timePos,"1500",timeStyle);
		     if(RaceModes.raceModesType == "Laps")
		    GUI.Box(timePos,"2000",timeStyle);
		    
            
	     GUI.DrawTexture(tPointsPos, tPoints);
		    
		   
			// GetInt returns 0 when "Points" has never been saved.
			int totalPoints = PlayerPrefs.GetInt("Points");
	   
	    
	   // Concatenating with an empty string turns the total into its decimal text.
	   GUI.Box(tTimePos, (string)RuntimeServices.op_Addition("", totalPoints), timeStyle);
	    
         }
		
	   if(RaceTypeScript.raceType == "single")
	   {
	   if(GUI.Button(restartLCPos,"",restartLCStyle))
	   {
	   audio.PlayOneShot(click);
	   motor_torque = 0;
	   race_status = "Start";
	    Time.timeScale= 1;
	   Application.LoadLevel(Application.loadedLevelName);
	   }
	   if(GUI.Button(mainMenuLCPos,"",mainMenuLCStyle))
	   {
	   audio.PlayOneShot(click);
	   Application.LoadLevel("MainMenu");
	   }
	   if(GUI.Button(exitLCPos,"",exitLCStyle))
	   {
	   audio.PlayOneShot(click);
	   Application.Quit();
	   }
	   }
	   // Career mode reuses the three single-mode rects with different roles: map, then restart,
	   // then main menu, with the styles swapped to match.
	   if(RaceTypeScript.raceType == "career")
	   {
	       if(GUI.Button(restartLCPos,"",mapStyle))
	       {
	       audio.PlayOneShot(click);
		   Application.LoadLevel("Career Map Selection");
	       }
	       if(GUI.Button(mainMenuLCPos,"",restartLCStyle))
	       {
	       audio.PlayOneShot(click);
	       motor_torque = 0;
	       race_status = "Start";
	       Time.timeScale= 1;
	       Application.LoadLevel(Application.loadedLevelName);
	       }
	       if(GUI.Button(exitLCPos,"",mainMenuLCStyle))
	       {
	       audio.PlayOneShot(click);
	       Application.LoadLevel("MainMenu");
	       }
       }
	}
	
	/// <summary>
	/// Same three buttons as a single race; all but the exit button reset time before leaving.
	/// </summary>
	public virtual void levelFailedGUI()
	{
	    Time.timeScale = 0;
		
		if(isleadAds)
		{
		leadboltwall();
		isleadAds = false;
		}
		
		GUI.DrawTexture(leftBarPos, leftBar);
        GUI.DrawTexture(rightBarPos, rightBar);
		GUI.DrawTexture(levelFailPos, levelFail);
        GUI.DrawTexture(titleBarPos, titleBar);
		GUI.DrawTexture(levelFailPos, levelFail);
		
	   if(GUI.Button(restartLCPos,"",restartLCStyle))
	   {
	   audio.PlayOneShot(click);
	   motor_torque = 0;
	   race_status = "Start";
	  Time.timeScale = 1;
	   Application.LoadLevel(Application.loadedLevelName);
	   }
	   if(GUI.Button(mainMenuLCPos,"",mainMenuLCStyle))
	   {
	   audio.PlayOneShot(click);
	   Application.LoadLevel("MainMenu");
	   }
	   if(GUI.Button(exitLCPos, "", exitLCStyle))
	   {
	       audio.PlayOneShot(click);
	   Application.Quit();
	   }
	}
	
    /// <summary>
    /// Gears are picked by testing FrontLeftWheel.rpm times each ratio, while the trigger uses
    /// EngineRPM averaged over both wheels. If no gear passes the test, the gear stays as it is.
    /// </summary>
    public virtual void ShiftGears()
    {
		int appropriateGear;
		// Up-shift searches from index 0 for the first ratio that keeps the product below the
		// maximum. Ratios [4, 3, 2] with the wheel at 900 rpm give 3600 and then 2700, so gear 1.
		if ( EngineRPM >= MaxEngineRPM)
		{
			appropriateGear = CurrentGear;
			
			for(int i = 0; i < GearRatio.Length; i++)
			    if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					appropriateGear = i; 
					break;
				}
		
			CurrentGear = appropriateGear;
		}
		
		// Down-shift searches from the last index for the first ratio that puts the product above
		// the minimum. Negative reverse rpm never passes, so the gear is kept.
		if(EngineRPM <= MinEngineRPM)
		{
			appropriateGear = CurrentGear;
			
			for(int i = GearRatio.Length -1; i >= 0; i--)
			    if(FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
				   {
				          appropriateGear = i; 
						  break;
				  }
			
			CurrentGear = appropriateGear;
		}

	}
	
    /// <summary>
    /// Keyboard axis or tilt x steers, and tilt wins whenever it is non-zero. When both are zero,
    /// the wheels are centred.
    /// </summary>
    public virtual void SteerCar()
    {
		float turn;
		float steerAngle;
             
            if(Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Horizontal") > 0 || (Input.acceleration.x < 0) || (Input.acceleration.x > 0))
            {
                turn = (Input.acceleration.x == 0 ? Input.GetAxis("Horizontal") : Input.acceleration.x);
                
                             
                             
                steerSensitivity = 3f;
                // Angle = ((450 - speed) / 30 + 2) * turn * 3, clamped to ±10. At speed 30 with
                // turn 0.1: (14 + 2) * 0.3 = 4.8.
                steerAngle = ((450f - CurrentSpeed)/ 30f + 2f) * turn * steerSensitivity;
                
                if(!(steerAngle <= 10))
                     steerAngle = 10;
                else if(!(steerAngle >= -10))
                   steerAngle = -10;
                    
                    // Below speed 7 the angle is doubled, up to ±20. At standstill with turn 0.2,
                    // 10.2 clamps to 10 and gives 20.
                    if(!(CurrentSpeed >= 7))
                    {
    			     FrontRightWheel.steerAngle = steerAngle * 2;
    			     FrontLeftWheel.steerAngle = steerAngle * 2;
                    }
                    else
                    {
                       FrontRightWheel.steerAngle = steerAngle;
    			       FrontLeftWheel.steerAngle = steerAngle;
                    }
              }
          else
          {
            FrontRightWheel.steerAngle = 0;
    	    FrontLeftWheel.steerAngle = 0;
          }

	}
	
	public virtual void OnCollisionEnter(Collision coll) 
    {
	    // Any collider not tagged "Road" plays the crash sound.
	    if(coll.gameObject.tag != "Road")
		audio.PlayOneShot(crash);
	}
	
	/// <summary>
	/// GetComponentsInChildren includes the container's own transform, which is skipped, so the
	/// array holds one fewer entry in hierarchy order.
	/// </summary>
	public virtual void GetWaypoints()
	{
		UnityScript.Lang.Array possibleWaypoints = (UnityScript.Lang.Array) waypointContainer.GetComponentsInChildren(typeof(Transform));
		waypoints = new Transform[possibleWaypoints.Count - 1];
		int waypointIndex = 0;
		
		Transform possibleWaypoint;
		
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(possibleWaypoints);
		while(enumerator.MoveNext())
		{
		    object _transform = enumerator.Current;
		    
			if(!(_transform is Transform))
			   _transform = RuntimeServices.Coerce(_transform, typeof(Transform));
			   
			possibleWaypoint = (Transform) _transform;
			if(possibleWaypoint != waypointContainer.transform)
			{
			    waypoints[waypointIndex] = possibleWaypoint;
				UnityRuntimeServices.Update(enumerator, possibleWaypoint);
				waypointIndex++;
			}
		}
		
		// A first waypoint named "WayPoint_01" starts the count at 0. Any other name starts it at
		// the last index and sets current.
		if((waypoints[0].name == "WayPoint_01"))
		{
		  currentWaypoint = 0;
          current = false;
		}
		else
		{
		  currentWaypoint = waypoints.Length - 1;
          current = true;
		}
	}
	
	/// <summary>
	/// The modulo wraps the index round the loop, so waypoints must not be empty.
	/// </summary>
	public virtual void NavigateTowardsWaypoint()
	{
		 float lowestDistance = Vector3.Distance (waypoints[currentWaypoint % waypoints.Length].position, transform.position);
		 float secondLowestDistance = Vector3.Distance (waypoints[(currentWaypoint + 1) % waypoints.Length].position, transform.position);

		 // Advances at most one waypoint per frame, and only once the next waypoint is nearer than
		 // the current one. The waypoints are read round the loop; the count goes on across laps.
		 if (lowestDistance > secondLowestDistance)
         currentWaypoint++;

	}
	
	/// <summary>
	/// currentStanding and position feed the ranking in Update. currentWaypoint is a running count
	/// compared directly with the AI counters.
	/// </summary>
	public int currentStanding;
	public int[] position;
	private int currentWaypoint;
	public bool current;

	private GameObject waypointContainer;
	private Transform[] waypoints;
	
	/// <summary>
	/// Initialises the display ad section, caches an ad, then shows it, in that order.
	/// </summary>
	public virtual void leadboltwall()
	{
	  AdController.initAdWithSectionId( "YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY );
	  AdController.loadAdToCache();
	  AdController.loadAd();
	}
	
	public virtual int GetFontSize(int Ratio)
 	{
 	    // Min of two ints is an int, so the division is integer division. A 720-pixel short side
 	    // with ratio 12 gives 60. A ratio of 0 throws.
 	    return Mathf.Min(Screen.width, Screen.height)/Ratio;
	}

}
