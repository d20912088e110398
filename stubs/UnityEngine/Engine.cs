// Stand-in for the Unity engine: the frame loop, scene loading, typed input and a text screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Runs 60 frames a second: Start once before a component's first Update, then Update, on
    /// objects active in the hierarchy; objects made during a frame join from the next one.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>
        /// The build settings: each scene name with the code that makes its objects.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quit;
        internal static string scene = "", pendingScene;
        private static int frameCount;

        internal static IEnumerable<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();

        internal static void Send(Component c, string message)
        {
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
        }

        /// <summary>
        /// Runs one typed line: a leading "N*" repeats it N times; items split by commas are held
        /// keys or buttons, Name=value axes, and click=X Y, a click on the first of its frames.
        /// </summary>
        public static void Run(string line)
        {
            string[] repeat = line.Split('*', 2);
            Input.held = new HashSet<string>();
            Input.axes = new Dictionary<string, float>();
            foreach (string item in repeat[^1].Split(','))
            {
                string[] pair = item.Split('=');
                if (pair.Length == 1)
                {
                    Input.held.Add(item);
                }
                else if (pair[0] == "click")
                {
                    float[] xy = pair[1].Split(' ').Select(float.Parse).ToArray();
                    Input.pointer = new Vector2(xy[0], xy[1]);
                }
                else
                {
                    Input.axes[pair[0]] = float.Parse(pair[1]);
                }
            }
            for (int i = repeat.Length == 2 ? int.Parse(repeat[0]) : 1; i > 0 && !quit; i--)
            {
                Frame();
                Input.pointer = null;
            }
        }

        private static void Frame()
        {
            List<Component> now = objects.SelectMany(g => g.components).ToList();
            Func<Component, bool> live = c => objects.Contains(c.gameObject) && c.gameObject.activeInHierarchy;
            foreach (Component c in now.Where(c => !c.started && live(c)))
            {
                c.started = true;
                Send(c, "Start");
            }
            foreach (Component c in now.Where(live))
            {
                Send(c, "Update");
            }
            frameCount++;
            Input.previous = Input.held;
            if (pendingScene != null)
            {
                // Everything goes but what DontDestroyOnLoad keeps.
                objects.RemoveAll(g => !objects.Any(k => k.kept && g.transform.IsChildOf(k.transform)));
                scene = pendingScene;
                pendingScene = null;
                scenes[scene]();
            }
        }

        /// <summary>
        /// The screen as one line: frames run, scene, first active camera, cursor, active texts.
        /// </summary>
        public static string Screen()
        {
            Camera cam = Active<Camera>().FirstOrDefault();
            Func<Vector3, string> show = v => $"({v.x:F2}, {v.y:F2}, {v.z:F2})";
            string view = cam == null ? "none" : $"{cam.gameObject.name} at {show(cam.transform.position)} facing {show(cam.transform.forward)}";
            return $"frame {frameCount} | {scene} | camera {view} | cursor {Cursor.lockState} | {string.Join("; ", Active<Text>().Select(t => t.text))}";
        }
    }

    public enum KeyCode { Escape, LeftShift }

    /// <summary>
    /// This frame's typed input: held names, axes and where a click falls, if one does.
    /// </summary>
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), previous = held;
        internal static Dictionary<string, float> axes;
        internal static Vector2? pointer;

        /// <summary>
        /// True only on the first frame of a hold.
        /// </summary>
        internal static bool Down(string name) => held.Contains(name) && !previous.Contains(name);

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => Down(key.ToString());
        public static bool GetButtonDown(string buttonName) => Down(buttonName);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the scene at the end of this frame; a name not in the build settings is reported.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName))
            {
                Engine.pendingScene = sceneName;
            }
            else
            {
                Console.Error.WriteLine($"Scene '{sceneName}' is not in the build settings.");
            }
        }
    }
}
