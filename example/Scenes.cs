/*
 * Supplies the build list and a builder that makes each scene's objects. Load hands Names and
 * Build to Host, and Host calls Build on each later load, including those asked for by
 * Application.LoadLevel. A menu scene gets one object, named after the scene, that carries an
 * AudioSource and the scene's script. Any other name is built as a race by Race from the helpers
 * OnLoop, Place, Box, Car and Wheel. A race's kind is read from substrings of its name ("Sprint",
 * "TimeBased", "Opponent"), which choose the extra components and the finish objects.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes the engine would load from the game's build: their order, and what each holds, in
/// the plainest form that lets the scripts run.
/// </summary>
public static class Scenes
{
    /// <summary>The build list. Stage is saved as a race's index + 1, so the races stand in their unlock order.</summary>
    public static readonly string[] Names =
    {
        "MainMenu", "Coast_Sprint_1", "Coast_TimeBased_1", "Coast_Sprint_2", "Coast_TimeBased_2",
        "Coast_Sprint_3", "Coast_TimeBased_3", "Coast_Sprint_4", "Coast_Opponent", "Track1_Sprint1",
        "Track1_TimeBased1", "Track1_Sprint2", "Track1_TimeBased2", "Track1_Sprint3", "Track1_Opponent2",
        "Forest_Sprint_1", "Forest_TimeBased_1", "Forest_Sprint_2", "Forest_TimeBased_2", "Forest_Sprint_3",
        "Forest_Opponent", "Career Car Selection", "Career Map Selection", "Car Selection", "Map Selection",
        "Single Race Mode", "Race Menu",
    };

    /// <summary>
    /// The same array instance is shared by every player and AI car.
    /// </summary>
    static readonly float[] gearRatios = { 4.3f, 2.7f, 1.9f, 1.4f, 1.1f, 0.9f };

    /// <summary>Hands the build list to the engine and loads the named scene.</summary>
    public static void Load(string name)
    {
        Host.Scenes = Names;
        // Build must be set before Host.Load, which calls it.
        Host.Build = Build;
        Host.Load(name);
    }

    static void Build(string name)
    {
        switch (name)
        {
            case "MainMenu":
                // The main menu also gets an object holding the ad components.
                Menu<MenuPlay>(name);
                var ads = new GameObject("Ads");
                ads.AddComponent<AdmobInterstitial>();
                ads.AddComponent<HeyZap>();
                ads.AddComponent<ChartBoost>();
                ads.AddComponent<CallLeadbolt>();
                ads.AddComponent<LeadboltAd>();
                break;
            case "Career Map Selection":
                Menu<CareerMapScript>(name);
                break;
            case "Map Selection":
                Menu<MapScript>(name);
                new GameObject("selector");
                break;
            case "Single Race Mode":
                Menu<RaceModes>(name);
                break;
            case "Race Menu":
                var raceMenu = Menu<GUICoding>(name);
                // The four arrays are parallel, one entry per car; each texture is named after its
                // car, so the GUI's drawn lines show the car names.
                raceMenu.car_names = new[] { "Charger", "MuscleCar", "Ferrociari", "Prototype" };
                raceMenu.selImages = raceMenu.car_names.Select(car => new Texture2D { name = car }).ToArray();
                raceMenu.car_speed_range = new[] { "180", "200", "220", "240" };
                raceMenu.car_brake_array = new[] { "good", "good", "strong", "strong" };
                break;
            case "Career Car Selection":
            case "Car Selection":
                new GameObject("Charger");
                new GameObject("MuscleCar");
                new GameObject("Ferrociari");
                Menu<FinalCar>(name);
                break;
            default:
                // Every other name in Names falls here; a name not in the list never reaches
                // Build, because Host.Load returns first.
                Race(name);
                break;
        }
    }

    /// <summary>
    /// The new() constraint lets AddComponent make the script, which is returned so callers can set
    /// its fields.
    /// </summary>
    static T Menu<T>(string name) where T : MonoBehaviour, new()
    {
        var screen = new GameObject(name);
        screen.AddComponent<AudioSource>();
        return screen.AddComponent<T>();
    }

    /// <summary>A race: a closed loop of waypoints on a road, the three player cars (the chosen one
    /// stays), three AI cars and the chase camera, then the finish of the race's kind.</summary>
    static void Race(string name)
    {
        var waypoints = new GameObject("WayPoints");
        waypoints.AddComponent<DrawWaypointGizmos_Script>();
        // WayPoint_01 to WayPoint_16 are spaced evenly as children of WayPoints; WayPoint_01 sits
        // at (100, 0, 250), and WayPoint_05, at a quarter of the loop, sits at (250, 0, 400).
        for (int i = 0; i < 16; i++)
            Place(new GameObject($"WayPoint_{i + 1:00}"), waypoints, OnLoop(i / 16f));
        // Centred at y -0.5 and 1 high, the road's top is at y 0; it spans 0 to 500 in x and z,
        // which holds the loop's 100 to 400.
        Box("Road", new Vector3(250, -0.5f, 250), new Vector3(500, 1, 500)).tag = "Road";

        // The skid mark prefab: an asset, not an object of the scene.
        var skid = new GameObject("Skid");
        // Taken out of the scene list so list and scene loads skip it; it still goes to the wheels
        // as their slip prefab.
        Host.Objects.Remove(skid);

        var minimaps = new MiniMapScript[3];
        string[] cars = { "Charger", "MuscleCar", "Ferrociari" };
        for (int i = 0; i < cars.Length; i++)
        {
            // All three player cars share the spot 20 units behind the loop's start, tagged
            // "Player".
            var car = Car(cars[i], new Vector3(100, 0, 230), "Player");
            var driver = car.AddComponent<PlayerCar_Script>();
            driver.GearRatio = gearRatios;
            driver.FrontLeftWheel = Wheel(car, "FrontLeft", new Vector3(-0.8f, 0.4f, 1.3f), skid);
            driver.FrontRightWheel = Wheel(car, "FrontRight", new Vector3(0.8f, 0.4f, 1.3f), skid);
            Place(new GameObject("Planes"), car, Vector3.forward * -2);
            minimaps[i] = car.AddComponent<MiniMapScript>();
            minimaps[i].player = car.transform;
            if (name.Contains("TimeBased"))
                car.AddComponent<TimeBased>();
            if (name.Contains("Opponent"))
                car.AddComponent<LapChanger>();
        }

        string[] opponents = { "Charger_Ai", "MuscleCar_Ai", "Ferrociari_Ai" };
        for (int i = 0; i < opponents.Length; i++)
        {
            // The AI cars stand side by side at x 95, 100 and 105, ten units behind the player
            // cars; with no skid prefab, their wheels get no meshes.
            var car = Car(opponents[i], new Vector3(95 + 5 * i, 0, 220), "Untagged");
            var ai = car.AddComponent<AICar_Scrpt>();
            ai.GearRatio = gearRatios;
            ai.FrontLeftWheel = Wheel(car, "FrontLeft", new Vector3(-0.8f, 0.4f, 1.3f), null);
            ai.FrontRightWheel = Wheel(car, "FrontRight", new Vector3(0.8f, 0.4f, 1.3f), null);
            ai.RearLeftWheel = Wheel(car, "RearLeft", new Vector3(-0.8f, 0.4f, -1.3f), null);
            ai.RearRightWheel = Wheel(car, "RearRight", new Vector3(0.8f, 0.4f, -1.3f), null);
            if (name.Contains("Opponent"))
                car.AddComponent<AiLapChanger>();
        }
        foreach (var minimap in minimaps)
            minimap.enemy = GameObject.Find("Charger_Ai").transform;

        var camera = new GameObject("Main Camera");
        // The camera starts 3 units behind the player cars and 1.5 up.
        camera.transform.position = new Vector3(100, 1.5f, 227);
        camera.AddComponent<AudioSource>();
        camera.AddComponent<SmoothFollow>();

        var gateSize = new Vector3(10, 5, 10);
        // 14.5/16 of the loop is an angle of 326.25°, which puts the gate at about (125.3, 0,
        // 166.7), 1.5 waypoints short of closing the loop.
        if (name.Contains("Sprint"))
            Box("Finish", OnLoop(14.5f / 16), gateSize).AddComponent<LevelCompleted>();
        if (name.Contains("TimeBased"))
            Box("Wall_End", OnLoop(14.5f / 16), gateSize);
        if (name.Contains("Opponent"))
            for (int gate = 1; gate <= 13; gate++)
                Box(gate.ToString(), OnLoop(gate / 14f), gateSize);
    }

    /// <summary>The point at that fraction of the loop, a circle of radius 150 about (250, 0, 250),
    /// starting at (100, 0, 250) and heading along +z.</summary>
    static Vector3 OnLoop(float fraction)
    {
        // Fraction 0.25 gives an angle of π/2, so cos is 0 and sin is 1, which yields (250, 0,
        // 400).
        double angle = 2 * Math.PI * fraction;
        return new Vector3(250 - 150 * (float)Math.Cos(angle), 0, 250 + 150 * (float)Math.Sin(angle));
    }

    static GameObject Place(GameObject child, GameObject parent, Vector3 localPosition)
    {
        child.transform.parent = parent.transform;
        // The parent is set first, so the local position is taken relative to it.
        child.transform.localPosition = localPosition;
        return child;
    }

    static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        var box = new GameObject(name);
        box.transform.position = position;
        box.AddComponent<Collider>().size = size;
        return box;
    }

    static GameObject Car(string name, Vector3 position, string tag)
    {
        // The car's box is 1.8 wide, 1.2 high and 4.4 long; raising the centre by 0.6 puts the
        // box's bottom at the car's origin.
        var car = Box(name, position, new Vector3(1.8f, 1.2f, 4.4f));
        car.GetComponent<Collider>().center = new Vector3(0, 0.6f, 0);
        car.tag = tag;
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        return car;
    }

    /// <summary>A wheel collider at that place on the car and, when a skid prefab is given, the
    /// wheel's mesh that follows it.</summary>
    static WheelCollider Wheel(GameObject car, string name, Vector3 localPosition, GameObject skid)
    {
        // Each wheel has a radius of 0.35 and suspension travel of 0.2, and a mesh, when made,
        // sits at the collider's place.
        var wheel = Place(new GameObject(name + "Collider"), car, localPosition).AddComponent<WheelCollider>();
        wheel.radius = 0.35f;
        wheel.suspensionDistance = 0.2f;
        if (skid != null)
        {
            var mesh = Place(new GameObject(name + "Wheel"), car, localPosition).AddComponent<WheelAlignment_Script>();
            mesh.CorrespondingCollider = wheel;
            mesh.SlipPrefab = skid;
        }
        return wheel;
    }
}
