/*
 * Drives the game's scenes through scripted input and checks what they leave behind: the loaded
 * scene, the static state the scripts share, saved preferences, the GUI calls recorded in
 * Host.Drawn, gizmo lines, and printed sound and ad lines. Each test calls Fresh, with optional
 * arguments, before its first Run. Run opens a scene, plays a list of commands (click x y, wait,
 * hold, send, move, physics, steer, key) and returns the printed text. Then carries on in the same
 * scene and also returns text. The checked state is static, so a test that tries a second path
 * calls Fresh again before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test a job, each through its scene as the game joins the scripts (1280x720).</summary>
public class JobTests
{
    /// <summary>
    /// The two clicks on the left side must print the rating link and the share line. The two
    /// right-side buttons must lead to career car selection (y 648) and single race mode (y 540).
    /// </summary>
    [Fact]
    public void MainMenuRatesSharesAndPlaysTheCareerOrASingleRace()
    {
        Fresh();
        string printed = Run("MainMenu", "click 198 540", "click 185 648");
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.carRacing", printed);
        Assert.Contains("[share] Advanture Car Racing https://play.google.com/store/apps/details?id=com.example.carRacing", printed);
        Then("click 1056 648");
        Assert.Equal("Career Car Selection", Scene);
        Run("MainMenu", "click 1056 540");
        Assert.Equal("Single Race Mode", Scene);
    }

    /// <summary>
    /// GameObject.Find skips objects that are not active in the hierarchy, so the null check means
    /// Charger is hidden, not that it is gone. MuscleCar must show a lock, its points image and a
    /// zero score box, and no select button. Selecting ends with carLoad 0 and switches the race
    /// type to career, even though Fresh was given single.
    /// </summary>
    [Fact]
    public void CarPickerBrowsesBetweenTheEndsLocksAndSelects()
    {
        Fresh("single", car: 2);
        Run("Career Car Selection", "click 144 491", "wait 1");
        Assert.True(GameObject.Find("Charger").activeInHierarchy);
        Assert.True(Drew("Button select-off"));
        Then("click 1129 491", "wait 1");
        Assert.Null(GameObject.Find("Charger"));
        Assert.True(GameObject.Find("MuscleCar").activeInHierarchy);
        Assert.True(Drew("DrawTexture lock-on") && Drew("DrawTexture points-musclecar") && Drew("Box '0'"));
        Assert.False(Drew("Button select-off"));
        Then("click 1129 491", "click 1129 491");
        Assert.True(GameObject.Find("Ferrociari").activeInHierarchy);
        Then("click 144 491", "click 144 491", "click 1132 687");
        Assert.Equal(0, FinalCar.carLoad);
        Assert.Equal("career", RaceTypeScript.raceType);
        Assert.Equal("Career Map Selection", Scene);
        Run("Career Car Selection", "click 154 687");
        Assert.Equal("MainMenu", Scene);
    }

    /// <summary>
    /// The first click must stay on the map screen and draw map1 with a lock. The second must open
    /// the first sprint as a career race. The back button at (154,688) returns to car selection.
    /// </summary>
    [Fact]
    public void CareerMapOpensItsFirstRaceAndGoesBack()
    {
        Fresh();
        Run("Career Map Selection", "click 985 334");
        Assert.Equal("Career Map Selection", Scene);
        Assert.True(Drew("DrawTexture map1") && Drew("DrawTexture lock-on"));
        Then("click 386 486");
        Assert.Equal("Coast_Sprint_1", Scene);
        Assert.Equal("Sprint", RaceModes.raceModesType);
        Assert.Equal("career", RaceTypeScript.raceType);
        Run("Career Map Selection", "click 154 688");
        Assert.Equal("Career Car Selection", Scene);
    }

    /// <summary>
    /// With no points, two locks are drawn, so the click at (1000,150) stays on the map screen.
    /// Only the map at (300,150) opens, in Light mode.
    /// </summary>
    [Fact]
    public void MapPickerOpensMapsByPointsStoresTheMapSpinsAndLoops()
    {
        Fresh();
        Run("Map Selection", "click 1000 150", "wait 1");
        Assert.Equal("Map Selection", Scene);
        Assert.Equal(2, Host.Drawn.Count(line => line.StartsWith("DrawTexture lock-on")));
        Then("click 300 150");
        Assert.Equal(("Car Selection", "Light"), (Scene, MapScript.mapSelectionMode));

        // Setting Points before the next Run unlocks by score. At 60000 the map at (640,550) still
        // stays locked while (1000,150) opens Country. At 100000 (640,550) opens Superior.
        Host.Prefs["Points"] = 60000;
        string printed = Run("Map Selection", "click 640 550", "wait 1");
        Assert.Matches(@"\[sound\] Map Selection plays bg[1-3] \(loop\)", printed);
        // The selector must have turned 1.2 degrees about y after one wait, checked to three
        // decimals.
        Assert.Equal(1.2f, GameObject.Find("selector").transform.eulerAngles.y, 3);
        Assert.Equal("Map Selection", Scene);
        Assert.Equal(1, Host.Drawn.Count(line => line.StartsWith("DrawTexture lock-on")));
        Then("click 1000 150");
        Assert.Equal(("Car Selection", "Country"), (Scene, MapScript.mapSelectionMode));

        Host.Prefs["Points"] = 100000;
        Run("Map Selection", "click 640 550");
        Assert.Equal(("Car Selection", "Superior"), (Scene, MapScript.mapSelectionMode));
        Run("Map Selection", "click 154 687");
        Assert.Equal("Single Race Mode", Scene);
        // The music is one of bg1 to bg3 on each load. Sixty separate loads are joined, and bg3
        // must loop in at least one of them.
        Assert.Contains("plays bg3 (loop)", string.Concat(Enumerable.Range(0, 60).Select(_ => Run("Map Selection", "wait 1"))));
    }

    /// <summary>
    /// Fresh starts as career, but the single race path must set the race type to single. After the
    /// player's car crosses the finish, Host.Prefs must stay empty: a single race stores no points
    /// or stage.
    /// </summary>
    [Fact]
    public void SingleRaceGoesFromModeAndMapToATrackAndSavesNoCareerProgress()
    {
        Fresh("career");
        Run("Single Race Mode", "click 256 360");
        Assert.Equal(("Map Selection", "Sprint"), (Scene, RaceModes.raceModesType));
        Then("click 300 150", "click 1132 687");
        Assert.StartsWith("Coast_Sprint_", Scene);
        Assert.Equal("single", RaceTypeScript.raceType);
        Then("wait 1", "send Finish OnTriggerEnter Charger", "wait 1");
        Assert.Equal("LevelCompleted", PlayerCar_Script.race_status);
        Assert.True(Drew("Button restart-LC-OFF") && Drew("Button main-menu-LC-OFF") && Drew("Button exit-LF-OFF"));
        Assert.Empty(Host.Prefs);
        Run("Single Race Mode", "click 154 687");
        Assert.Equal("MainMenu", Scene);
    }

    /// <summary>
    /// The car window must be drawn at 390,110 with size 500x500. Starting from Charger, two clicks
    /// at x 935 and one at x 345 must leave grid index 1, whose label is MuscleCar.
    /// </summary>
    [Fact]
    public void RaceMenuShowsTheCarWindowAndStartsTheFirstRace()
    {
        Fresh();
        string printed = Run("Race Menu", "click 640 335", "click 640 295", "wait 1");
        Assert.True(Drew("Window 'Player Cars' 390,110,500,500") && Drew("Label 'Name : Charger' 410,510"));
        printed += Then("click 935 355", "click 935 355", "click 345 355", "click 640 590");
        Assert.Equal(1, Find<GUICoding>("Race Menu").selGridInt);
        Assert.True(Drew("Label 'Name : MuscleCar'"));
        Assert.Contains("car Selected", printed);
        Run("Race Menu", "click 640 395", "click 640 440", "wait 1");
        Assert.Equal("Coast_Sprint_1", Scene);
    }

    /// <summary>
    /// Until the countdown ends, the brakes hold at 1000 and the throttle is ignored. After 250
    /// waits, holding (1165,617) gives 380 / 4.3 ≈ 88.37 motor torque, and holding (600,617) gives
    /// zero.
    /// </summary>
    [Fact]
    public void CarIsHeldUntilTheCountdownThenDrivesSteersAndNeverRolls()
    {
        Fresh();
        Run("Coast_Sprint_1", "hold 1165 617 5");
        var car = Find<PlayerCar_Script>("Charger");
        Assert.Equal(1000, car.FrontLeftWheel.brakeTorque);
        Then("wait 250", "hold 1165 617 5");
        Assert.Equal(0, car.FrontRightWheel.brakeTorque);
        Assert.Equal(380 / 4.3f, car.FrontLeftWheel.motorTorque, 3);
        Then("hold 600 617 2");
        Assert.Equal(0, car.FrontLeftWheel.motorTorque);
        // A steer of 1 gives 20 degrees. At 500 rpm the pitch is 500 × 4.3 / 3000 + 1 ≈ 1.717.
        Then("steer 1", "physics Charger rpm=500", "wait 1");
        Assert.Equal(20, car.FrontLeftWheel.steerAngle);
        Assert.Equal(500 * 4.3f / 3000 + 1, car.audio.pitch, 3);
        // A crash sound plays when the car hits Charger_Ai but not when it touches Road.
        Assert.DoesNotContain("crash", Then("send Charger OnCollisionEnter Road"));
        Assert.Contains("[sound] Charger plays crash once", Then("send Charger OnCollisionEnter Charger_Ai"));
        // The car is set to a 20 degree roll with a 30 degree heading. After one wait the roll
        // must be 0 while the heading stays 30.
        car.transform.rotation = Quaternion.Euler(0, 30, 20);
        Then("wait 1");
        Assert.Equal(0, car.transform.eulerAngles.z, 3);
        Assert.Equal(30, car.transform.eulerAngles.y, 3);
    }

    /// <summary>
    /// Pausing at (1196,80) must set Paused and a time scale of 0, and print one interstitial ad
    /// line over three waits, not one per wait. Resume at (633,311) restores 1. Restart at
    /// (710,440) reloads the track with the level time back at 0. (787,570) goes to the main menu.
    /// </summary>
    [Fact]
    public void PauseShowsTheInterstitialOnceAndResumesRestartsOrLeaves()
    {
        Fresh();
        string printed = Run("Coast_Sprint_1", "click 1196 80", "wait 3");
        Assert.Equal("Paused", PlayerCar_Script.race_status);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drew("DrawTexture game-paused-frame") && Drew("Button resume-GP-off"));
        Assert.Equal(1, Count(printed, "[ad] Heyzap interstitial show"));
        Then("click 633 311");
        Assert.Equal("Resume", PlayerCar_Script.race_status);
        Assert.Equal(1, Time.timeScale);
        Then("wait 60", "click 1196 80", "click 710 440");
        Assert.Equal("Coast_Sprint_1", Scene);
        Assert.Equal(0, Time.timeSinceLevelLoad);
        Then("wait 1", "click 1196 80", "click 787 570");
        Assert.Equal("MainMenu", Scene);
    }

    /// <summary>
    /// The lap race starts with Lap 0/3 and position 4/4. Sending gates 1 to 13 to the player's
    /// car, in order, counts one lap. After three such lists and 100 waits the race must be
    /// completed, pay 2000 points and set Stage to 9.
    /// </summary>
    [Fact]
    public void ThirteenGatesMakeALapAndTheLastLapCompletesTheRace()
    {
        Fresh("career", "Laps");
        Run("Coast_Opponent", "wait 1");
        Assert.True(Drew("Box ' \t Lap : 0/3' 864,7,230,64") && Drew("Box ' \t Pos : 4/4'"));
        string[] lap = Enumerable.Range(1, 13).Select(gate => $"send Charger OnTriggerEnter {gate}").ToArray();
        Then(lap);
        Assert.True(Drew("Box ' \t Lap : 1/3'"));
        Then(lap);
        Then(lap);
        Then("wait 100");
        Assert.Equal("LevelCompleted", PlayerCar_Script.race_status);
        Assert.True(Drew("Box ' \t Lap : 3/3'") && Drew("DrawTexture level-complete") && Drew("Box '2000'"));
        Assert.Equal(9, PlayerPrefs.GetInt("Stage"));
        Assert.Equal(2000, PlayerPrefs.GetInt("Points"));
    }

    /// <summary>
    /// When the chosen car crosses first, the race pays 1000 points and sets Stage 2, and one ad
    /// init line prints. A later crossing by Charger_Ai must not undo the win. The button at
    /// (316,419) leads to the career map.
    /// </summary>
    [Fact]
    public void SprintIsWonByTheChosenCarCrossingFirstAndLostToAnother()
    {
        Fresh("career", "Sprint");
        string printed = Run("Coast_Sprint_1", "wait 1", "send Finish OnTriggerEnter Charger", "wait 3");
        Assert.Equal("LevelCompleted", PlayerCar_Script.race_status);
        Assert.Equal(1000, PlayerPrefs.GetInt("Points"));
        Assert.Equal(2, PlayerPrefs.GetInt("Stage"));
        Assert.True(Drew("Button map-off") && Drew("Button restart-LC-OFF") && Drew("Button main-menu-LC-OFF"));
        Assert.Equal(1, Count(printed, "[ad] Leadbolt init"));
        Then("send Finish OnTriggerEnter Charger_Ai", "wait 1");
        Assert.Equal("LevelCompleted", PlayerCar_Script.race_status);
        Then("click 316 419");
        Assert.Equal("Career Map Selection", Scene);

        // When the opponent crosses first, the race fails. A later crossing by the player's car
        // must leave both saved values at 0. The exit button at (403,664) sets Host.Quit.
        Fresh("career", "Sprint");
        Run("Coast_Sprint_1", "wait 1", "send Finish OnTriggerEnter Charger_Ai", "wait 1");
        Assert.Equal("LevelFailed", PlayerCar_Script.race_status);
        Assert.True(Drew("DrawTexture level-failed") && Drew("Button exit-LF-OFF"));
        Then("send Finish OnTriggerEnter Charger", "wait 1");
        Assert.Equal(("LevelFailed", 0, 0), (PlayerCar_Script.race_status, PlayerPrefs.GetInt("Points"), PlayerPrefs.GetInt("Stage")));
        Then("click 403 664");
        Assert.True(Host.Quit);
    }

    /// <summary>
    /// After 250 waits the timer box reads 95. Touching Wall_End completes the time race with 1500
    /// points and Stage 3.
    /// </summary>
    [Fact]
    public void TimeRaceShowsItsTimerAndIsWonAtTheEndWall()
    {
        Fresh("career", "Beat");
        Run("Coast_TimeBased_1", "wait 250");
        Assert.True(Drew("DrawTexture score-bar") && Drew("Box ' Time : 95'"));
        Then("send Charger OnTriggerEnter Wall_End");
        Assert.Equal("LevelCompleted", PlayerCar_Script.race_status);
        Assert.Equal(1500, PlayerPrefs.GetInt("Points"));
        Assert.Equal(3, PlayerPrefs.GetInt("Stage"));
    }

    /// <summary>
    /// Car 1 is MuscleCar, the car the camera must follow. The soundtrack loops one of the clips 1
    /// to 5. The countdown images C3, C2, C1 and Cgo are drawn one per 60 waits, and countDown
    /// stays false until all four have passed.
    /// </summary>
    [Fact]
    public void ChaseCameraCountsDownFollowsTheChosenCarAndPlaysASoundtrack()
    {
        Fresh(car: 1);
        string printed = Run("Coast_Sprint_1", "wait 1");
        Assert.Matches(@"\[sound\] Main Camera plays [1-5] \(loop\)", printed);
        string[] countdown = { "C3", "C2", "C1", "Cgo" };
        foreach (string image in countdown)
        {
            Assert.True(Drew("DrawTexture " + image));
            Assert.False(SmoothFollow.countDown);
            Then("wait 60");
        }
        Assert.True(SmoothFollow.countDown);
        // After the car moves to x 300, z 100 (fourth number 90) and 300 waits, the camera must be
        // at x 297, 3 less than the car, at z 100 and height 1.5. Each value is checked to one
        // decimal.
        Then("move MuscleCar 300 0 100 90", "wait 300");
        var camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal(297, camera.x, 1);
        Assert.Equal(100, camera.z, 1);
        Assert.Equal(1.5f, camera.y, 1);
    }

    /// <summary>
    /// The AI car is held by a brake of 1000 until the countdown, then drives with positive torque
    /// and steering. At 1000 rpm it must be in gear 1 with pitch 2. Moving it to (111,0,300) must
    /// raise chargerProgress to 1.
    /// </summary>
    [Fact]
    public void AiCarsWaitForTheCountdownThenDriveShiftAndRecover()
    {
        Fresh();
        Run("Coast_Sprint_1", "wait 1");
        var ai = Find<AICar_Scrpt>("Charger_Ai");
        Assert.Equal(1000, ai.FrontLeftWheel.brakeTorque);
        Then("wait 250");
        Assert.Equal(0, ai.FrontLeftWheel.brakeTorque);
        Assert.True(ai.FrontLeftWheel.motorTorque > 0 && ai.FrontLeftWheel.steerAngle > 0);
        Then("physics Charger_Ai rpm=1000", "wait 1");
        Assert.Equal(1, ai.CurrentGear);
        Assert.Equal(2, ai.audio.pitch);
        Then("move Charger_Ai 111 0 300", "wait 1");
        Assert.Equal(1, AICar_Scrpt.chargerProgress);
        // 42.43 is the distance from (130,0,280) to (100,0,250), √(30² + 30²). The AI must end
        // about a sixth of that, ≈ 7.07, from (100,0,250), checked to one decimal.
        Then("move Charger_Ai 100 0 250", "wait 1", "move Charger_Ai 130 0 280",
            "send Charger_Ai OnCollisionEnter Finish", "wait 150", "send Charger_Ai OnCollisionStay Finish");
        Assert.Equal(42.43f / 6, Vector3.Distance(ai.transform.position, new Vector3(100, 0, 250)), 1);
    }

    /// <summary>
    /// Both cars at (250,250) must draw the same 10x10 icon at 857,605. Moving the player 200 units
    /// on x and z shifts its icon by +80 in x and −80 in y, 0.4 pixel per unit, with screen y
    /// falling as z rises. The first icon line is the player's.
    /// </summary>
    [Fact]
    public void MiniMapPlacesThePlayerAndTheEnemyOnOneScale()
    {
        Fresh();
        Run("Coast_Sprint_1", "move Charger 250 0 250", "move Charger_Ai 250 0 250", "wait 1");
        var icons = Host.Drawn.Where(line => line.StartsWith("Box ''")).ToList();
        Assert.Equal(new[] { "Box '' 857,605,10,10", "Box '' 857,605,10,10" }, icons);
        Then("move Charger 450 0 450", "wait 1");
        Assert.Equal("Box '' 937,525,10,10", Host.Drawn.First(line => line.StartsWith("Box ''")));
    }

    /// <summary>
    /// The front left wheel starts at height 0.35. After the car moves and spins at 100 rpm for two
    /// waits, the wheel is at 0.2 with a 10 degree x turn, and no skid marks exist. A slip of 3
    /// must add two Skid clones, each at height 0.05.
    /// </summary>
    [Fact]
    public void WheelsFollowTheirCollidersSpinAndLeaveSkidMarks()
    {
        Fresh();
        Run("Coast_Sprint_1", "wait 1");
        var wheel = GameObject.Find("FrontLeftWheel").transform;
        Assert.Equal(0.35f, wheel.position.y, 3);
        Then("move Charger 600 0 600", "physics Charger rpm=100", "wait 2");
        Assert.Equal(0.2f, wheel.position.y, 3);
        Assert.Equal(10, wheel.eulerAngles.x, 2);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Skid(Clone)");
        Then("physics Charger slip=3", "wait 1");
        Assert.Equal(2, Host.Objects.Count(o => o.name == "Skid(Clone)" && System.Math.Abs(o.transform.position.y - 0.05f) < 1e-4));
    }

    /// <summary>
    /// Seventeen spheres of radius 0.2 are expected, one per waypoint. The colour text is the
    /// stub's yellow formatted with three decimals, and the line joins the first waypoint to the
    /// next.
    /// </summary>
    [Fact]
    public void WaypointGizmosDrawASphereOnEachAndAYellowLineThroughThem()
    {
        Fresh();
        Run("Coast_Sprint_1", "wait 1");
        Assert.Equal(17, Host.Gizmos.Count(line => line.StartsWith("Sphere")));
        Assert.Contains("Sphere (100.00, 0.00, 250.00) 0.2 RGBA(1.000, 0.920, 0.016, 1.000)", Host.Gizmos);
        Assert.Contains("Line (100.00, 0.00, 250.00) (111.42, 0.00, 307.40) RGBA(1.000, 0.920, 0.016, 1.000)", Host.Gizmos);
    }

    /// <summary>
    /// Over the menu start, Escape and the failed-module event, the first network must request and
    /// show its interstitial once each. Another network must show twice, and a third must init
    /// twice.
    /// </summary>
    [Fact]
    public void AdsStartWithTheMenuAndComeBackOnEscapeAndOnAFailedModule()
    {
        Fresh();
        string printed = Run("MainMenu", "wait 2", "key Escape", "send Ads onModuleFailedEvent");
        Assert.Equal(1, Count(printed, "[ad] AdMob interstitial requested YOUR_ADMOB_INTERSTITIAL_UNIT_ID"));
        Assert.Equal(1, Count(printed, "[ad] AdMob interstitial shown"));
        Assert.Contains("[ad] Heyzap start YOUR_HEYZAP_PUBLISHER_ID", printed);
        Assert.Contains("[ad] Heyzap interstitial show", printed);
        Assert.Contains("[ad] Chartboost init YOUR_CHARTBOOST_APP_ID", printed);
        Assert.Equal(2, Count(printed, "[ad] Chartboost interstitial show Default"));
        Assert.Equal(2, Count(printed, "[ad] Leadbolt init YOUR_SECTION_ID"));
    }
}
