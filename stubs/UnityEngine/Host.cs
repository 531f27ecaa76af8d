// Stand-in for the game engine's player loop and platform services (UnityEngine): scene loading,
// the frame order, time, screen, input, application and PlayerPrefs. Host is the handle a host
// program drives it with: the scene list, the callback that builds a scene, and the input knobs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Scene names in build order.</summary>
        public static string[] Scenes = new string[0];

        /// <summary>Makes the objects of the named scene.</summary>
        public static Action<string> Build;

        /// <summary>Every object of the scene, in the order they were made.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();

        /// <summary>What the GUI and the gizmos drew on the last frame.</summary>
        public static readonly List<string> Drawn = new List<string>(), Gizmos = new List<string>();

        /// <summary>PlayerPrefs' ints.</summary>
        public static readonly Dictionary<string, int> Prefs = new Dictionary<string, int>();

        /// <summary>Where PlayerPrefs.Save writes, when set.</summary>
        public static string PrefsFile;

        /// <summary>Input for the next frames: the pointer in GUI coordinates (y down), the mouse
        /// button, a click and a released key (these two last one frame), the axis and the tilt.</summary>
        public static Vector2 Pointer;
        public static bool MouseHeld, Click;
        public static KeyCode KeyUp;
        public static float Horizontal;
        public static Vector3 Tilt;

        /// <summary>Set when the game quits.</summary>
        public static bool Quit;

        internal static string nextLevel;
        static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
        static readonly HashSet<string> reported = new HashSet<string>();

        public static void Load(string name)
        {
            int index = Array.IndexOf(Scenes, name);
            if (index < 0)
            {
                Console.WriteLine($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var o in Objects.ToList())
                Remove(o);
            destroys.Clear();
            Drawn.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            Build(name);
            Each("Awake");
        }

        /// <summary>One frame: Start, Update, LateUpdate, OnGUI, OnDrawGizmos, due destroys, then
        /// the level that the frame asked for.</summary>
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (var script in Live<MonoBehaviour>())
                if (!script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            Each("Update");
            Each("LateUpdate");
            Drawn.Clear();
            Each("OnGUI");
            Gizmos.Clear();
            UnityEngine.Gizmos.color = Color.white;
            Each("OnDrawGizmos");
            foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(due);
                Remove(due.obj);
            }
            Click = false;
            KeyUp = KeyCode.None;
            string level = nextLevel;
            nextLevel = null;
            if (level != null)
                Load(level);
        }

        internal static List<T> Live<T>() where T : Component =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        /// <summary>Calls the method on every script whose object is active when its turn comes.</summary>
        static void Each(string method)
        {
            foreach (var script in Live<MonoBehaviour>())
                if (script.gameObject.activeInHierarchy && (script.started || method == "Awake"))
                    Call(script, method, null);
        }

        /// <summary>Calls a script's method by name, public or not; prints an exception the first time.</summary>
        internal static void Call(MonoBehaviour script, string method, object value)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                m?.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                string line = $"{e.InnerException.GetType().Name} in {script.GetType().Name}.{method}: {e.InnerException.Message}";
                if (reported.Add(line))
                    Console.WriteLine(line);
            }
        }

        internal static void DestroyLater(GameObject obj, float t) => destroys.Add((obj, Time.time + t));

        static void Remove(GameObject obj)
        {
            foreach (var child in obj.transform.children.ToList())
                Remove(child.gameObject);
            foreach (var component in obj.components)
                component.destroyed = true;
            obj.destroyed = true;
            Objects.Remove(obj);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeSinceLevelLoad;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode { None, Escape, Mouse0 }

    public static class Input
    {
        public static Vector3 acceleration => Host.Tilt;

        /// <summary>In pixels from the bottom left.</summary>
        public static Vector3 mousePosition => new Vector3(Host.Pointer.x, Screen.height - Host.Pointer.y, 0);

        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Host.Horizontal : 0;

        public static bool GetKey(KeyCode key) => key == KeyCode.Mouse0 && Host.MouseHeld;

        public static bool GetKeyUp(KeyCode key) => key == Host.KeyUp;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        /// <summary>Loads the level at the end of the frame.</summary>
        public static void LoadLevel(string name) => Host.nextLevel = name;

        public static void LoadLevel(int index) => LoadLevel(Host.Scenes[index]);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Host.Quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine($"Application.OpenURL {url}");
    }

    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) =>
            Host.Prefs.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Host.Prefs[key] = value;

        /// <summary>Writes key=value lines to Host.PrefsFile when the host named one.</summary>
        public static void Save()
        {
            if (Host.PrefsFile != null)
                File.WriteAllLines(Host.PrefsFile, Host.Prefs.Select(p => $"{p.Key}={p.Value}"));
        }
    }
}
