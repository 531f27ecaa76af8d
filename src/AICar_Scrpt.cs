using UnityEngine;


/// <summary>
/// Drives one opponent car along the children of the "WayPoints" object, setting steering, front
/// wheel torque, gear, engine pitch and crash recovery every frame.
/// </summary>
public class AICar_Scrpt : MonoBehaviour
{
    //variables
    public bool current;
    public bool coll;
    public Vector3 posAI;
    //Wheel references.
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;
    public Transform FrontLeft;
    public Transform FrontRight;
    public Transform RearLeft;
    public Transform RearRight;
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque = 600.0f; // adjust this variable to modify a vehicles acceleration
    public float MaxEngineRPM = 3500.0f;// adjust RPM ranges to modify engine sounds
    public float MinEngineRPM = 1000.0f;// adjust ''
    float EngineRPM;
    public float extraBrakeForce;
    /// <summary>
    /// Static, so setting it stops or releases every AI car at once.
    /// </summary>
    public static bool breaking = false;
    GameObject waypointContainer;
    Transform[] waypoints;
    int currentWaypoint = 0;
    float inputSteer = 0.0f;
    float inputTorque = 0.0f;
    /// <summary>
    /// Static progress counters, one per named car, shared by all instances and reset in Start;
    /// each only ever increases, counting on past the loop's end.
    /// </summary>
    public static int chargerProgress = 0;
    public static int muscleCarProgress = 0;
    public static int ferrociariProgress = 0;
    public Vector3 RelativeWaypointPosition;
    public int before_collision_way_point;
    public float start_time;
    public Quaternion last_point_rotation;
    public float smooth=50F;
    private bool isStear = false;
    private float lastStear;
    void Start()
    {
        waypointContainer = GameObject.Find("WayPoints");


        //Set the vehicle's center of mass
        rigidbody.centerOfMass = new Vector3(0, 0, 0);



        //Initialize the Waypoints list
        GetWaypoints();

        // Each race counts afresh.
        chargerProgress = muscleCarProgress = ferrociariProgress = 0;

    }
  
    void Update()
    {
        // Until the countdown flag turns true the front wheels are held with brake torque, keeping
        // the car on the grid.
        if (SmoothFollow.countDown == false)
        {
            FrontLeftWheel.brakeTorque = 1000;
            FrontRightWheel.brakeTorque = 1000;
        }else
        {
            FrontLeftWheel.brakeTorque = 0;
            FrontRightWheel.brakeTorque = 0;
        }
        // After a flagged collision, if something lies within 4 units ahead and no "Wall_End"
        // object exists, the car is moved back to posAI.
        if (coll == true)
        {
            Vector3 fwd = transform.TransformDirection(Vector3.forward);
            if (Physics.Raycast(transform.position, fwd, 4))
            {
                if (GameObject.Find("Wall_End")) { }
                else {
                    gameObject.transform.position = posAI;
                    coll = false;
                }
            }
        }

        if (breaking == false)
        {
            // Drag grows with speed: at 50 units/s it is 0.2.
            rigidbody.drag = rigidbody.velocity.magnitude / 250;

            NavigateTowardsWaypoint();
            // Average front wheel rpm times the gear ratio, e.g. 500 rpm in a gear of ratio 4
            // gives 2000. GearRatio must not be empty.
            EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
            ShiftGears();

            // Pitch is 1 at rest and rises with rpm, e.g. 1750 of 3500 gives 1.5; it is capped at
            // 2.
            audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
            if (audio.pitch <= 2.0f)
            {

            }
            else
            {
                audio.pitch = 2.0f;
            }

            // Torque is divided by the ratio, so 600 in a gear of ratio 4 at full input gives 150.
            // A ratio of 0 would divide by zero.
            FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;
            FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * inputTorque;


            // inputSteer lies between -1 and 1, so the wheels turn at most 10 degrees.
            FrontLeftWheel.steerAngle = 10 * inputSteer;
            FrontRightWheel.steerAngle = 10 * inputSteer;
        }
        else
        {
            // Cuts speed to a fifth every frame, stopping the car within a few frames.
            rigidbody.velocity = rigidbody.velocity * 0.2f;
        }
    }

    void ShiftGears()
    {
        // this funciton shifts the gears of the vehcile, it loops through all the gears, checking which will make
        // the engine RPM fall within the desired range. The gear is then set to this "appropriate" value.

        int AppropriateGear;

        // Upshift picks the first gear whose ratio keeps rpm below the maximum; if none does, the
        // loop ends on the last gear.
        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int i = 0; i < GearRatio.Length; i++)
            {

                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {

                    AppropriateGear = i;

                    break;
                }
                else
                {

                    AppropriateGear = i;





                }


            }

            CurrentGear = AppropriateGear;
        }

        // Downshift scans from the highest gear down and takes the first one above the minimum; if
        // none qualifies the gear stays.
        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;

            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {

                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    AppropriateGear = j;


                    break;
                }


            }

            CurrentGear = AppropriateGear;
        }
    }


    void GetWaypoints()
    {
        // this funciton gets all waypoints in the waypoint container and places them in the
        // waypoints array.

        Transform[] potentialWaypoints = waypointContainer.GetComponentsInChildren<Transform>();

        // One slot less because GetComponentsInChildren also returns the container's own
        // transform. Deeper descendants count as waypoints too. With no children, waypoints[0]
        // below throws.
        waypoints = new Transform[potentialWaypoints.Length - 1];

        int i = 0;
        foreach (Transform potentialWaypoint in potentialWaypoints)
        {
            if (potentialWaypoint != waypointContainer.transform)
            {
                waypoints[i] = potentialWaypoint;
                i++;
            }
        }

        // A first child named "WayPoint_01" means the track is driven forward from index 0;
        // otherwise the car starts at the last point and counts down.
        if (waypoints[0].name == "WayPoint_01")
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

    void NavigateTowardsWaypoint()
    {
        // this function calculates the relative position of the waypoint from the car and converts it to values the
        // car can use to determine which way to turn.

        if (currentWaypoint == waypoints.Length)

            currentWaypoint = 0;

        // Wraps the index both ways before it is read, since the car may count up or down.
        if (currentWaypoint < 0)

            currentWaypoint = waypoints.Length - 1;


        if (gameObject.name.Equals("MuscleCar_Ai") && currentWaypoint < 10)
        {
            // Target height is the car's own, so steering ignores slopes. These two cars aim past
            // the first waypoints by 1.5 and 3 units along z.
            RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z + 1.5F));
            // x over distance is the sine of the angle to the target. Torque changes only while
            // that sine is under 0.5: a target at x=3, z=4 gives 0.6 and keeps the previous
            // torque.
            inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
            if (Mathf.Abs(inputSteer) < 0.5f)
                inputTorque = (RelativeWaypointPosition.z / RelativeWaypointPosition.magnitude) - Mathf.Abs(inputSteer);
        }
        else if (gameObject.name.Equals("Ferrociari_Ai") && currentWaypoint < 12 && RaceModes.raceModesType=="Laps")
        {
            RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z + 3F));
            inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
            if (Mathf.Abs(inputSteer) < 0.5f)
                inputTorque = (RelativeWaypointPosition.z / RelativeWaypointPosition.magnitude) - Mathf.Abs(inputSteer);
        }
        else
        {
            RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x, transform.position.y, waypoints[currentWaypoint].position.z));
            inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
            if (Mathf.Abs(inputSteer) < 0.5f)
                inputTorque = (RelativeWaypointPosition.z / RelativeWaypointPosition.magnitude) - Mathf.Abs(inputSteer);
            last_point_rotation = transform.rotation;
        }
       
        last_point_rotation = transform.rotation;
        // this code checks how close the car is to the waypoint and, when it reaches a certain distance, changes the 
        // current waypoint to the next waypoint in line.
        if (gameObject.name.Equals("Charger_Ai"))
        {
            // Charger_Ai switches waypoint within 20 units, other cars within 2.
            if (RelativeWaypointPosition.magnitude < 20)
            {
                if (current == true)
                {
                    currentWaypoint--;
                }
                else
                {
                    currentWaypoint++;
                }
            }
        }
        else
        {
            if (RelativeWaypointPosition.magnitude < 2)
            {
                if (current == true)
                {
                    currentWaypoint--;
                }
                else
                {
                    currentWaypoint++;
                }
            }
        }


        if (gameObject.name.Equals("Charger_Ai"))
        {
            // The counter moves on when the next waypoint is nearer than the current one; it is
            // read round the loop.
            float DistanceToTarget1 = Vector3.Distance(waypoints[chargerProgress % waypoints.Length].position, transform.position);
            float DistanceToTarget2 = Vector3.Distance(waypoints[(chargerProgress + 1) % waypoints.Length].position, transform.position);

         
             if (DistanceToTarget1 > DistanceToTarget2) { chargerProgress = chargerProgress + 1; }
        }
        else if(gameObject.name.Equals("MuscleCar_Ai"))
        {
             float DistanceToTarget1 = Vector3.Distance(waypoints[muscleCarProgress % waypoints.Length].position, transform.position);
            float DistanceToTarget2 = Vector3.Distance(waypoints[(muscleCarProgress + 1) % waypoints.Length].position, transform.position);
           
             if (DistanceToTarget1 > DistanceToTarget2) { muscleCarProgress = muscleCarProgress + 1; }
        }
        else if (gameObject.name.Equals("Ferrociari_Ai"))
        {
            float DistanceToTarget1 = Vector3.Distance(waypoints[ferrociariProgress % waypoints.Length].position, transform.position);
            float DistanceToTarget2 = Vector3.Distance(waypoints[(ferrociariProgress + 1) % waypoints.Length].position, transform.position);
        

            if (DistanceToTarget1 > DistanceToTarget2) { ferrociariProgress = ferrociariProgress + 1; }
        }


    }


    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag.Equals("Road"))
        {

        }
        else
        {
            if (collision.gameObject.tag.Equals("Player"))
            {
                return;
            }
            // Hitting anything but the road or the player records the waypoint and allows 2.5
            // seconds before recovery starts.
            before_collision_way_point=currentWaypoint;
            start_time = Time.time + 2.5F;

        }
    }
    
    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag.Equals("Road"))
        {

        }
        else
        {
            if (collision.gameObject.tag.Equals("Player"))
            {
                return;
            }
            if (Time.time < start_time)
            {
                return;
            }
            // Lerp clamps its factor to 1, so with smooth 50 and a 0.02 s frame the car lands on
            // the previous waypoint at once; before the first, that is the loop's last.
            transform.position = Vector3.Lerp(transform.position, waypoints[(currentWaypoint + waypoints.Length - 1) % waypoints.Length].position, smooth * Time.deltaTime);

        }
    }
}
