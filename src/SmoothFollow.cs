using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
    public GameObject[] carNum;
    int totalCars = 3;
	
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 3f;
	// the height we want the camera to be above the target
	public float height = 1.5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	
	public AudioClip audio0;
	public AudioClip audio1;
	public AudioClip audio2;
	public AudioClip audio3;
	public AudioClip audio4;
	
	//starting countDown
    public Texture2D C1;
    public Texture2D C2;
    public Texture2D C3;
    public Texture2D C4;
    Rect countDownPos;
    public float count;
    public static bool countDown;
    
    void Start()
    {
    	
        // countDown is static, so it keeps its value across scene loads; resetting it here keeps
        // the timer hidden until the new countdown ends.
        countDown = false;
        C1 = (Texture2D)Resources.Load("C1");
        C2 = (Texture2D)Resources.Load("C2");
        C3 = (Texture2D)Resources.Load("C3");
        // C4 is the final countdown frame, loaded from "Cgo", and is drawn after C3, C2 and C1.
        C4 = (Texture2D)Resources.Load("Cgo");
        
        // Only carLoad values 0, 1 and 2 replace target; any other value keeps the Inspector
        // value. If target is null, LateUpdate returns early.
        if (FinalCar.carLoad == 0)
            target = GameObject.Find("Charger").transform;
        if (FinalCar.carLoad == 1)
            target = GameObject.Find("MuscleCar").transform;
        if (FinalCar.carLoad == 2)
            target = GameObject.Find("Ferrociari").transform;
        
		audio0 = (AudioClip)Resources.Load("1");
		audio1 = (AudioClip)Resources.Load("2");
		audio2 = (AudioClip)Resources.Load("3");
		audio3 = (AudioClip)Resources.Load("4");
		audio4 = (AudioClip)Resources.Load("5");
		
		//Starting countdown
        countDownPos = new Rect(0.45f * Screen.width - 0.9f * (0.2f * Screen.width), Screen.height * 0.01f, Screen.width * 0.5f, Screen.width * 0.5f);
		
		//Getting the random soundtracks
		int r = Random.Range(0, 5);
		switch (r)
		{
			case 0:
				audio.loop = true;	
				audio.clip = audio0;
	       	 	audio.Play();
			break;
			case 1:
				audio.loop = true;
				audio.clip = audio1;
				audio.Play();
			break;
			case 2:
				audio.loop = true;
				audio.clip = audio2;
				audio.Play();
			break;
			case 3:
				audio.loop = true;
				audio.clip = audio3;
				audio.Play();
			break;
			case 4:
				audio.loop = true;
				audio.clip = audio4;
				audio.Play();
			break;
		}
    }
    
    public void OnGUI(){
	    // Each image shows for one second of level time. From 4 s on, countDown is true, which
	    // unlocks the race timer.
	    count = Time.timeSinceLevelLoad;
	    if (count >=0 && count < 1)
	        GUI.DrawTexture(countDownPos, C3);
	    if (count >=1 && count < 2)
	        GUI.DrawTexture(countDownPos, C2);
	    if (count >=2 && count < 3)
	        GUI.DrawTexture(countDownPos, C1);
	    if (count >=3 && count < 4)
	        GUI.DrawTexture(countDownPos, C4);
	    if (count >= 4)
	        countDown = true;
	}
	

	void LateUpdate () {
		// Early out if we don't have a target
		
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The offset uses yaw only, so the camera stays level behind the car while height is
		// damped separately.
		transform.position -= currentRotation * Vector3.forward * distance;

		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
