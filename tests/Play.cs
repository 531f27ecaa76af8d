using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game lives in statics and one scene, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the example does: a scene from Scenes, then typed commands.</summary>
static class Play
{
    /// <summary>A new start of the game: no saved prefs, no input, and the statics a new process
    /// has; then what the menus leave for a race: its type, its mode, the map and the chosen car.</summary>
    public static void Fresh(string raceType = null, string mode = null, int car = 0, string map = null)
    {
        Host.Prefs.Clear();
        Host.Quit = false;
        Host.Horizontal = 0;
        Host.Tilt = default;
        Time.timeScale = 1;
        typeof(FinalCar).GetField("carLock", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        RaceTypeScript.raceType = raceType;
        RaceModes.raceModesType = mode;
        MapScript.mapSelectionMode = map;
        FinalCar.carLoad = car;
    }

    /// <summary>Loads the scene and runs the commands; returns what the game printed.</summary>
    public static string Run(string scene, params string[] commands)
    {
        var printed = new StringWriter();
        Console.SetOut(printed);
        if (scene != null)
            Scenes.Load(scene);
        foreach (string command in commands)
            Commands.Run(command);
        return printed.ToString();
    }

    /// <summary>Runs more commands in the scene that is loaded; returns what the game printed.</summary>
    public static string Then(params string[] commands) => Run(null, commands);

    public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static string Scene => Application.loadedLevelName;

    public static bool Drew(string start) => Host.Drawn.Any(line => line.StartsWith(start));

    public static int Count(string text, string part) => text.Split('\n').Count(line => line.Contains(part));
}
