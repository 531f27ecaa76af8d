using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The start: dotnet run --project example -- [SCENE] [--screen WxH] [--prefs FILE] < commands.txt
// Loads the scene, then runs one command per line from standard input and, after each, prints the
// scene, its time and what the GUI drew on the last frame. It stops at the end of the input or
// when the game quits.
string scene = Scenes.Names[0];
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--screen")
    {
        string[] size = args[++i].Split('x');
        Screen.width = int.Parse(size[0]);
        Screen.height = int.Parse(size[1]);
    }
    else if (args[i] == "--prefs")
    {
        Host.PrefsFile = args[++i];
        if (File.Exists(Host.PrefsFile))
            foreach (string[] pref in File.ReadAllLines(Host.PrefsFile).Select(line => line.Split('=')))
                Host.Prefs[pref[0]] = int.Parse(pref[1]);
    }
    else
        scene = args[i];
}

Scenes.Load(scene);
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0 || line.StartsWith("#"))
        continue;
    try
    {
        Commands.Run(line);
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine($"error: {e.Message}");
    }
    Console.WriteLine($"== {Application.loadedLevelName} t={Time.timeSinceLevelLoad:F2}");
    Host.Drawn.ForEach(Console.WriteLine);
}
