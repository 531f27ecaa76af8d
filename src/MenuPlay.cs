/*
 * Draws the main menu over a full-screen background and sends each button to a scene or an outside
 * action: career play, single race, sharing and rating. OnGUI switches on the showAbout flag
 * between the menu and an about view that has only a back button. Start must run first because it
 * loads the textures and lays out every rectangle from the screen size.
 */
using UnityEngine;

public class MenuPlay : MonoBehaviour {

	public GameObject mInnerCircle;
	public Texture2D aboutUs;
	
	public GUIStyle aboutStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreGStyle;
	public GUIStyle playStyle;
	public GUIStyle exitStyle;
	public GUIStyle backStyle;
	
	/// <summary>
	/// Integer screen size; the rectangle math multiplies by floats, so the positions keep their
	/// fractions.
	/// </summary>
	private int w;
	private int h;
	
	public Rect menuPos;
	public Rect aboutPos;
	public Rect moreGPos;
	public Rect ratePos;
	public Rect playPos;
	public Rect singlePos;
	public Rect exitPos;
	public Rect aboutCPos;
	public Rect backPos;
	
	/// <summary>
	/// Only the about view's back button writes this flag.
	/// </summary>
	private bool showAbout = false;

	public AudioClip audio0;
	public AudioClip audio1;
	public AudioClip audio2;
	public AudioClip click;
	
	void Start () {
		click = (AudioClip) Resources.Load ("click");

		w = Screen.width;
		h = Screen.height;

		// Covers the whole screen and serves as the background for both views.
		aboutCPos = new Rect (0, 0, w, h);
		backPos = new Rect (0.02f * w, 0.915f * h, 0.2f * w, 0.08f * h);
		menuPos = new Rect(0,0.8f*h,w,0.2f*h);
		aboutPos = new Rect(0.02f*w,0.85f*h,0.25f*w,0.1f*h);
		ratePos= new Rect(0.025f*w,0.7f*h,0.26f*w,0.1f*h);
		moreGPos = new Rect(0.5f*w,0,0.25f*w,0.2f*h);
		playPos = new Rect(0.7f*w,0.85f*h,0.25f*w,0.1f*h);
		singlePos = new Rect(0.7f*w,0.7f*h,0.25f*w,0.1f*h);
		exitPos = new Rect(0.75f*w,0.101f*h,0.26f*w,0.2f*h);


		aboutUs=(Texture2D) Resources.Load ("BG");

		aboutStyle.normal.background = (Texture2D) Resources.Load ("about-off");
		aboutStyle.hover.background = (Texture2D) Resources.Load ("about-on");
		aboutStyle.active.background = (Texture2D) Resources.Load ("about-on");
		
		rateStyle.normal.background = (Texture2D) Resources.Load ("rate-off");
		rateStyle.hover.background = (Texture2D) Resources.Load ("rate-on");
		rateStyle.active.background = (Texture2D) Resources.Load ("rate-on");
		
		moreGStyle.normal.background = (Texture2D) Resources.Load ("more-games-off");
		moreGStyle.hover.background = (Texture2D) Resources.Load ("more-games-on");
		moreGStyle.active.background = (Texture2D) Resources.Load ("more-games-on");
		
		playStyle.normal.background = (Texture2D) Resources.Load ("play-off");
		playStyle.hover.background = (Texture2D) Resources.Load ("play-on");
		playStyle.active.background = (Texture2D) Resources.Load ("play-on");
		
		exitStyle.normal.background = (Texture2D) Resources.Load ("exit-off");
		exitStyle.hover.background = (Texture2D) Resources.Load ("exit-on");
		exitStyle.active.background = (Texture2D) Resources.Load ("exit-on");
		
		backStyle.normal.background = (Texture2D) Resources.Load ("back-off");
		backStyle.hover.background = (Texture2D) Resources.Load ("back-on");
		backStyle.active.background = (Texture2D) Resources.Load ("back-on");
	}
	
	void Update () {
		
	}
	
	void OnGUI()
	{
		if (showAbout) {
			showAboutWindow();	
		}
		else {
			showGUI();
		}
	}
	
	void showGUI()
	{
		GUI.DrawTexture (aboutCPos, aboutUs);

		// The about button shares the store link through SocialNetworks.ShareURL; it does not set
		// showAbout.
		if(GUI.Button (aboutPos,"",aboutStyle))
		{
			SocialNetworks.ShareURL("Advanture Car Racing", "https://play.google.com/store/apps/details?id=com.example.carRacing");

			audio.PlayOneShot(click);
			

		}
			if(GUI.Button (ratePos,"",rateStyle))
			{
				audio.PlayOneShot(click);
				// Opens the store page outside the app so the player can rate it.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carRacing");
			}
			if(GUI.Button (playPos,"",playStyle))
			{
				audio.PlayOneShot(click);

				// Play starts the career path, the scene where FinalCar shows its select button.
				Application.LoadLevel("Career Car Selection");
			}
			// Single Race goes to the mode picker, the start of the single race path.
			if(GUI.Button (singlePos,"Single Race"))
			{
				audio.PlayOneShot(click);

				Application.LoadLevel("Single Race Mode");
			}
		
		}
	void showAboutWindow()
	{
		// Back only clears the flag, so the menu is drawn again on the next OnGUI pass with no
		// scene load.
		GUI.DrawTexture(aboutCPos,aboutUs);
		
		if(GUI.Button (backPos,"",backStyle))
		{
			audio.PlayOneShot(click);
			showAbout = false;
		}
	}
}
