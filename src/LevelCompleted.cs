using UnityEngine;

[System.Serializable]
public class LevelCompleted : MonoBehaviour 
{
	private string userCar;
	[System.NonSerialized]
	static public bool carFreeze;
	[System.NonSerialized]
    static public bool pointsAdd = false;
public void Start()
{
  // A carLoad outside 0 to 2 leaves userCar null, so no car matches and every finisher counts as a
  // failure.
  if(FinalCar.carLoad == 0 )
       userCar = "Charger";
  if(FinalCar.carLoad == 1 )
       userCar = "MuscleCar";
  if(FinalCar.carLoad == 2 )
       userCar = "Ferrociari";
  pointsAdd = false;
}


public void OnTriggerEnter (Collider collision)
{
   // Set on any trigger entry, even when the object is not the player's car.
   carFreeze = true;
   if(collision.gameObject)
   {
      GameObject playerCar = collision.gameObject;
      // Whichever car arrives is removed after one second; only a name equal to userCar counts as
      // a win, and only the first car in decides the race.
      if(playerCar.name == userCar && PlayerCar_Script.race_status != "LevelFailed")
      {
        PlayerCar_Script.race_status = "LevelCompleted";
        if(RaceTypeScript.raceType == "career")
        {
            pointsAdd =true;
         
            PlayerPrefs.SetInt("Stage",Application.loadedLevel+1);
            PlayerPrefs.Save();
        }    
       
        Destroy(playerCar,1); 
      }
      else
      {
          if(PlayerCar_Script.race_status != "LevelCompleted")
          PlayerCar_Script.race_status = "LevelFailed";
          Destroy(playerCar,1);
      }
   }
   // pointsAdd is static, so Start clears it for each race; here it is cleared once Sprint points
   // are added.
   if(pointsAdd   )
   {
      if(RaceModes.raceModesType == "Sprint")
      {
         int points = PlayerPrefs.GetInt("Points");
         points +=1000;
         PlayerPrefs.SetInt("Points",points);
         PlayerPrefs.Save();   
         pointsAdd = false; 
      }
   }
}
}
