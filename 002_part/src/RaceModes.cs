using UnityEngine;

/// <summary>
/// Race mode of the race being played: "Sprint", "Beat" or "Laps". Static, so the car screen and the
/// race read it after the scene loads.
/// </summary>
public class RaceModes : MonoBehaviour {

	public static string raceModesType;
}
