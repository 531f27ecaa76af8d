/*
 * Counts an AI car's laps by tracking the trigger colliders named "1" to "13" it enters in order.
 * Update turns a completed run into a lap and ends the race for the player once the lap total is
 * reached.
 */
using UnityEngine;

public class AiLapChanger : MonoBehaviour
{
    public int checkPoint = 0;
    public int Lap = 0;
    public int totalLap = 3;
	// Use this for initialization
	void Start ()
	{

	    Lap = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // checkPoint reaches 13 only when trigger "13" follows "12"; resetting it to 0 lets
	    // trigger "1" start the next lap.
	    if (checkPoint == 13)
	    {
	        checkPoint = 0;
	        Lap++;
	    }
        // With totalLap 3, the third completed run sets Lap to 3; the status is then written on
        // that frame and on every frame while Lap stays 3.
        if (Lap == totalLap)
        {
            PlayerCar_Script.race_status = "LevelFailed";
        }
	}

    void OnTriggerEnter(Collider collision)
    {
        // Only the trigger named one above checkPoint moves it on. A wrong or repeated trigger
        // leaves it unchanged, so missing one stalls the count until that trigger is entered.
        if (checkPoint == 0 && collision.gameObject.name.Equals("1"))
        {
            checkPoint = 1;
        }else if (checkPoint == 1 && collision.gameObject.name.Equals("2"))
        {
            checkPoint = 2;
        }
        else if (checkPoint == 2 && collision.gameObject.name.Equals("3"))
        {
            checkPoint = 3;
        }
        else if (checkPoint == 3 && collision.gameObject.name.Equals("4"))
        {
            checkPoint = 4;
        }
        else if (checkPoint == 4 && collision.gameObject.name.Equals("5"))
        {
            checkPoint = 5;
        }
        else if (checkPoint == 5 && collision.gameObject.name.Equals("6"))
        {
            checkPoint = 6;
        }
        else if (checkPoint == 6 && collision.gameObject.name.Equals("7"))
        {
            checkPoint = 7;
        }
        else if (checkPoint == 7 && collision.gameObject.name.Equals("8"))
        {
            checkPoint = 8;
        }
        else if (checkPoint == 8 && collision.gameObject.name.Equals("9"))
        {
            checkPoint = 9;
        }
        else if (checkPoint == 9 && collision.gameObject.name.Equals("10"))
        {
            checkPoint = 10;
        }
        else if (checkPoint == 10 && collision.gameObject.name.Equals("11"))
        {
            checkPoint = 11;
        }
        else if (checkPoint == 11 && collision.gameObject.name.Equals("12"))
        {
            checkPoint = 12;
        }
        else if (checkPoint == 12 && collision.gameObject.name.Equals("13"))
        {
            checkPoint = 13;
        }
    }
}
