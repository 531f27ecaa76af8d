/*
 * Tests that drive the game through the Play helpers: each test starts with Fresh, loads a scene
 * with Run, feeds more commands with Then, and then checks components, statics, prefs and the
 * drawn lines. Fresh has to come first, since the loaded scene starts from the race type, mode,
 * map and car that Fresh leaves in statics. Then stays in the same scene, so anything earlier
 * commands did carries over. Prefs are not cleared between Run calls, so a later Run sees the
 * prefs that the test set before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules the jobs rest on: gears, brakes, standings, gates, locks and the clock.</summary>
public class RuleTests
{
    [Fact]
    public void GearsShiftUpPastMaxRpmDownBelowMinAndStayWhenNoGearFits()
    {
        Fresh();
        Run("Coast_Sprint_1", "physics Charger rpm=800", "wait 1");
        var car = Find<PlayerCar_Script>("Charger");
        Assert.Equal(1, car.CurrentGear);
        // At 800 rpm the car holds gear 1, and 300 rpm is below the minimum, so it drops to gear
        // 0.
        Then("physics Charger rpm=300", "wait 1");
        Assert.Equal(0, car.CurrentGear);
        // At 4000 rpm no gear fits, so the gear stays at 0 rather than moving.
        Then("physics Charger rpm=4000", "wait 1");
        Assert.Equal(0, car.CurrentGear);
    }

    [Fact]
    public void BrakeGrowsEachFrameThenTurnsIntoReverseWhenStopped()
    {
        Fresh();
        // Three held frames of the brake at speed 10 leave a brake torque of 60 on the wheel.
        Run("Coast_Sprint_1", "wait 250", "physics Charger speed=10", "hold 160 629 3");
        var car = Find<PlayerCar_Script>("Charger");
        Assert.Equal(60, car.FrontLeftWheel.brakeTorque);
        Assert.False(car.reverse);
        Assert.True(car.obj.gameObject.active);
        Then("hold 600 629 2");
        Assert.False(car.isBrake || car.obj.gameObject.active);
        Assert.Equal(0, car.FrontLeftWheel.brakeTorque);
        // At speed 0 the brake input becomes reverse instead of braking, with a drive torque of
        // -380 / 4.3 * 0.6, about -53.02.
        Then("physics Charger speed=0", "hold 160 629 1");
        Assert.True(car.reverse);
        Assert.Equal(0, car.FrontLeftWheel.brakeTorque);
        Assert.Equal(-380 / 4.3f * 0.6f, car.FrontLeftWheel.motorTorque, 3);
        Then("wait 1");
        Assert.False(car.reverse || car.obj.gameObject.active);
    }

    [Fact]
    public void LapRacePositionCountsTheAiCarsBehindByWaypoint()
    {
        Fresh("single", "Laps");
        Run("Coast_Opponent", "move Charger 192.6 0 388.6", "wait 5");
        Assert.True(Drew("Box ' \t Pos : 1/4'"));
        // Putting the AI car on the player's spot gives it the same waypoint progress, so the
        // player falls from 1/4 to 2/4.
        Then("move Charger_Ai 192.6 0 388.6", "wait 5");
        Assert.Equal(3, AICar_Scrpt.chargerProgress);
        Assert.True(Drew("Box ' \t Pos : 2/4'"));
    }

    [Fact]
    public void WaypointsAreReadRoundTheLoopAndEachRaceCountsAfresh()
    {
        Fresh("single", "Laps");
        Run("Coast_Opponent", "wait 250");
        // Skip(1) drops the WayPoints object's own transform, because GetComponentsInChildren
        // includes it, so only the 16 points of the loop remain.
        var loop = GameObject.Find("WayPoints").GetComponentsInChildren<Transform>().Skip(1).Select(t => t.position).ToArray();
        string Move(string car, int waypoint, float yaw = 0) =>
            FormattableString.Invariant($"move {car} {loop[waypoint % 16].x} 0 {loop[waypoint % 16].z} {yaw}");
        string printed = "";
        // The 19 steps wrap past the end of the loop, so waypoints 16 to 18 read loop points 0 to
        // 2 again.
        for (int waypoint = 0; waypoint < 19; waypoint++)
            printed += Then(Move("Charger", waypoint), Move("Charger_Ai", waypoint, 45), "wait 2");
        printed += Then(Move("Charger", 19), "wait 2", "hold 1165 617 3");
        Assert.DoesNotContain("Exception", printed);
        var car = Find<PlayerCar_Script>("Charger");
        // The forward drive torque is 380 / 4.3, about 88.37.
        Assert.Equal(380 / 4.3f, car.FrontLeftWheel.motorTorque, 3);
        Assert.True(Drew("Box ' \t Pos : 1/4'"));
        // Toward the fourth waypoint, 11.25 degrees to the right of the AI car's heading.
        var ai = Find<AICar_Scrpt>("Charger_Ai");
        double angle = 11.25 * Math.PI / 180;
        // 10 * sin 11.25° gives a steer angle of about 1.95, and 600 / 4.3 * (0.9808 - 0.1951)
        // gives a torque of about 109.6.
        Assert.Equal(10 * Math.Sin(angle), ai.FrontLeftWheel.steerAngle, 2);
        Assert.Equal(600 / 4.3f * (Math.Cos(angle) - Math.Sin(angle)), ai.FrontLeftWheel.motorTorque, 1);

        // After a fresh start of the race, the AI progress is back at 0 and the AI car drives
        // again.
        Then("click 1197 81", "click 710 441", "wait 251");
        Assert.Equal(0, AICar_Scrpt.chargerProgress);
        Assert.True(Find<AICar_Scrpt>("Charger_Ai").FrontLeftWheel.motorTorque > 0);
        // A crash before the first waypoint puts the car back toward the loop's last.
        Then("move MuscleCar_Ai 120 0 290", "send MuscleCar_Ai OnCollisionEnter 1", "wait 160", "send MuscleCar_Ai OnCollisionStay 1");
        float away = Vector3.Distance(new Vector3(120, 0, 290), loop[15]);
        // After the crash the car sits at a sixth of its first distance from loop[15].
        Assert.Equal(away / 6, Vector3.Distance(GameObject.Find("MuscleCar_Ai").transform.position, loop[15]), 1);
    }

    [Fact]
    public void GatesCountOnlyInOrderAndAnAiLastLapFailsTheRace()
    {
        Fresh("single", "Laps");
        // Gate 2 before gate 1 is out of order, so the checkpoint stays at 0.
        Run("Coast_Opponent", "wait 1", "send Charger OnTriggerEnter 2");
        var laps = Find<LapChanger>("Charger");
        Assert.Equal(0, laps.checkPoint);
        // A repeated gate 1 counts once, and gate 3 after a skipped gate 2 does not count.
        Then("send Charger OnTriggerEnter 1", "send Charger OnTriggerEnter 1", "send Charger OnTriggerEnter 3");
        Assert.Equal(1, laps.checkPoint);
        // One lap is gates 1 to 13. After two AI laps the race is still running, and the third lap
        // fails it.
        string[] lap = Enumerable.Range(1, 13).Select(gate => $"send Charger_Ai OnTriggerEnter {gate}").ToArray();
        Then(lap);
        Then(lap);
        Assert.Equal("Start", PlayerCar_Script.race_status);
        Then(lap);
        Assert.Equal("LevelFailed", PlayerCar_Script.race_status);
    }

    [Fact]
    public void CarsUnlockAtTheirPoints()
    {
        Fresh();
        // With 50000 points, the second car is shown locked, with its points price and the
        // player's points.
        Host.Prefs["Points"] = 50000;
        Run("Career Car Selection", "click 1129 491", "wait 1");
        Assert.True(Drew("Button select-off"));
        Then("click 1129 491", "wait 1");
        Assert.True(Drew("DrawTexture lock-on") && Drew("DrawTexture points-ferrociari") && Drew("Box '50000'"));

        Fresh();
        // With 90000 points, the second car can be picked: carLoad becomes 2 and the career map
        // menu loads.
        Host.Prefs["Points"] = 90000;
        Run("Career Car Selection", "click 1129 491", "click 1129 491", "click 1132 687");
        Assert.Equal(2, FinalCar.carLoad);
        Assert.Equal("Career Map Selection", Scene);
    }

    [Fact]
    public void CareerRacesUnlockAtTheirStage()
    {
        Fresh();
        // At stage 7 the race is locked and the click does nothing; at stage 8 it loads the lap
        // race.
        Host.Prefs["Stage"] = 7;
        Run("Career Map Selection", "click 559 350");
        Assert.Equal("Career Map Selection", Scene);
        Assert.True(Drew("DrawTexture lock-on 513,295,92,97"));
        Host.Prefs["Stage"] = 8;
        Then("click 559 350");
        Assert.Equal("Coast_Opponent", Scene);
        Assert.Equal("Laps", RaceModes.raceModesType);
    }

    [Fact]
    public void CareerMapPagesOpenAtTheirPointsAndTheCountryLapRaceLoads()
    {
        Fresh();
        // At 59999 points the second map page stays locked; at 60000 it opens.
        Host.Prefs["Points"] = 59999;
        Run("Career Map Selection", "click 1206 81", "wait 1");
        Assert.True(Drew("DrawTexture map2-off") && Drew("Box '59999'"));
        Host.Prefs["Points"] = 60000;
        Host.Prefs["Stage"] = 14;
        Then("wait 1");
        Assert.True(Drew("DrawTexture map2 ") && Drew("Button lapsP-off"));
        Then("click 663 428");
        Assert.Equal(("Track1_Opponent2", "Laps"), (Scene, RaceModes.raceModesType));

        // This Run keeps the Stage of 14 set above, because prefs are not cleared.
        Host.Prefs["Points"] = 99999;
        Run("Career Map Selection", "click 1206 81", "click 1206 81", "wait 1");
        Assert.True(Drew("DrawTexture map3-off") && Drew("DrawTexture points-superior"));
        Host.Prefs["Points"] = 100000;
        Then("wait 1");
        Assert.True(Drew("DrawTexture map3 ") && Drew("Button sprintP-off"));
    }

    [Fact]
    public void TrackPickReachesEveryTrackOfEachModeAndMap()
    {
        var tracks = new (string mode, string map, string[] scenes)[]
        {
            ("Sprint", "Light", new[] { "Coast_Sprint_1", "Coast_Sprint_2", "Coast_Sprint_3", "Coast_Sprint_4" }),
            ("Sprint", "Country", new[] { "Track1_Sprint1", "Track1_Sprint2", "Track1_Sprint3" }),
            ("Sprint", "Superior", new[] { "Forest_Sprint_1", "Forest_Sprint_2", "Forest_Sprint_3" }),
            ("Beat", "Light", new[] { "Coast_TimeBased_1", "Coast_TimeBased_2", "Coast_TimeBased_3" }),
            ("Beat", "Country", new[] { "Track1_TimeBased1", "Track1_TimeBased2" }),
            ("Beat", "Superior", new[] { "Forest_TimeBased_1", "Forest_TimeBased_2" }),
            ("Laps", "Light", new[] { "Coast_Opponent" }),
            ("Laps", "Country", new[] { "Track1_Opponent2" }),
            ("Laps", "Superior", new[] { "Forest_Opponent" }),
        };
        foreach (var (mode, map, scenes) in tracks)
        {
            Fresh(mode: mode, map: map);
            var picked = new HashSet<string>();
            // Each pick may land on any track, so the loop repeats up to 200 times until all of
            // them are seen.
            for (int i = 0; i < 200 && !scenes.All(picked.Contains); i++)
            {
                Run("Car Selection", "click 1132 687");
                picked.Add(Scene);
            }
            // The scenes in each row are listed in sorted order, because the picked set is
            // compared after sorting.
            Assert.Equal(scenes, picked.OrderBy(scene => scene));
        }
    }

    [Fact]
    public void TimeRaceIsLostWhenTheTimeRunsOut()
    {
        Fresh("career", "Beat");
        // After 5990 waits the race is still on, and 20 more run the clock out.
        Run("Coast_TimeBased_1", "wait 5990");
        Assert.Equal("Start", PlayerCar_Script.race_status);
        Then("wait 20");
        Assert.Equal("LevelFailed", PlayerCar_Script.race_status);
        // A lost time race leaves Points at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Points"));
    }
}
