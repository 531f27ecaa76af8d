using UnityEngine;

/// <summary>
/// Tells the race screens whether the race being played is a "career" or a "single" race. Static,
/// so it outlives the scene loads between the menus and the race.
/// </summary>
public class RaceTypeScript : MonoBehaviour {

	public static string raceType;
}
