// Stand-in for the Unity engine, written for this project: prefs, time, input, random draws, logging,
// the application and the loaded scene. The host sets Time and Input each frame; all state is static, as in the engine.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Time
    {
        /// <summary>
        /// A writable field that stays at 0.02 unless the host sets it, unlike Unity, where
        /// Time.deltaTime is read-only and measured from each frame's real duration.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // Set by Quit instead of ending the process.
        public static bool quitRequested;

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void Quit() => quitRequested = true;
    }

    public static class Random
    {
        static System.Random draws = new System.Random();

        public static void InitState(int seed) => draws = new System.Random(seed);

        // max excluded; equal bounds give min, reversed bounds are swapped
        public static int Range(int min, int max)
        {
            if (min > max) (min, max) = (max, min);
            return min == max ? min : draws.Next(min, max);
        }

        // both bounds included
        public static float Range(float min, float max)
        {
            if (min > max) (min, max) = (max, min);
            return min + (max - min) * (draws.Next(0, (1 << 24) + 1) / (float)(1 << 24));
        }

        public static int RandomRange(int min, int max) => Range(min, max);
    }

    public enum KeyCode
    {
        None,
        Space,
        Return,
        M,
        Q,
        W,
        E
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        // What the host holds or releases this frame.
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysReleased = new HashSet<KeyCode>();
        public static readonly HashSet<string> buttonsHeld = new HashSet<string>();
        public static readonly HashSet<int> mouseHeld = new HashSet<int>();
        public static readonly HashSet<int> mouseReleased = new HashSet<int>();
        public static Vector3 mousePosition;
        public static float scrollWheel;
        public static Vector2 touchDelta;
        public static int touchCount;

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysReleased.Contains(key);
        public static bool GetButton(string buttonName) => buttonsHeld.Contains(buttonName);
        public static bool GetMouseButton(int button) => mouseHeld.Contains(button);
        public static bool GetMouseButtonUp(int button) => mouseReleased.Contains(button);
        /// <summary>
        /// Any axis name other than the scroll wheel reads 0 here, where Unity reports that axis's
        /// input and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0f;
        // As in the engine, a touch that is not there throws.
        public static Touch GetTouch(int index) =>
            index < touchCount ? new Touch { deltaPosition = touchDelta } : throw new ArgumentException("Index out of bounds.");

        public static void ResetInputAxes()
        {
            keysHeld.Clear();
            keysReleased.Clear();
            buttonsHeld.Clear();
            mouseHeld.Clear();
            mouseReleased.Clear();
            mousePosition = default;
            scrollWheel = 0f;
            touchDelta = default;
            touchCount = 0;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static string activeScene = "";

        // Drops the objects of the scene before, except those passed to DontDestroyOnLoad.
        public static void LoadScene(string sceneName)
        {
            // The change is immediate and creates no scene content, unlike Unity, where LoadScene
            // completes during the next frame.
            activeScene = sceneName;
            objects.RemoveAll(o => !kept.Contains(o));
        }

        public static Scene GetActiveScene() => new Scene { name = activeScene };
    }
}
