// Stand-in for Unity's services: Time, Input, PlayerPrefs (in memory), Application (scene loads, URLs, quit are
// recorded), Resources (what the host registered, else blank art), Debug, Screen, ScreenCapture (a blank PNG),
// and the yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time, unscaledTime, fixedTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static int frameCount;
        internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = fixedTime = 0; fixedDeltaTime = 0.02f; timeScale = 1; frameCount = 0; }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, F1 = 282 }
        public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pending_keys = new HashSet<KeyCode>(), keys_down = new HashSet<KeyCode>();
        internal static (int button, Vector2 at)? pending_press;
        internal static int pressed_button = -1, held_button = -1;
        internal static Vector2 held_at;
        internal static List<Vector2> pending_touches = new List<Vector2>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;

        internal static void Reset()
        {
            pending_keys.Clear(); keys_down.Clear(); pending_press = null; pressed_button = held_button = -1;
            pending_touches.Clear(); axes.Clear(); mousePosition = Vector3.zero; touches = new Touch[0];
        }
        internal static void BeginFrame()
        {
            keys_down = new HashSet<KeyCode>(pending_keys);
            pending_keys.Clear();
            pressed_button = -1;
            if (pending_press.HasValue) { pressed_button = pending_press.Value.button; mousePosition = pending_press.Value.at; }
            else if (pending_touches.Count > 0) { pressed_button = 0; mousePosition = pending_touches[0]; } // simulateMouseWithTouches
            else if (held_button >= 0) mousePosition = held_at;
            pending_press = null;
            touches = pending_touches.Select(p => new Touch { position = p }).ToArray();
            pending_touches.Clear();
        }
        internal static void SendMouseMessages()
        {
            if (pressed_button != 0 && held_button != 0) return;
            var cam = Camera.main;
            if (cam == null) return;
            if (!Physics.Raycast(cam.ScreenPointToRay(mousePosition), out RaycastHit hit)) return;
            foreach (var b in hit.collider.GetComponents<MonoBehaviour>())
                EngineHost.Send(b, pressed_button == 0 ? "OnMouseDown" : "OnMouseDrag");
        }

        public static bool GetKeyDown(KeyCode key) => keys_down.Contains(key);
        /// <summary>
        /// An unknown key name gives false here, whereas Unity throws an ArgumentException. Only
        /// the four KeyCode members exist, so every other name counts as unknown.
        /// </summary>
        public static bool GetKeyDown(string key) => Enum.TryParse(key, true, out KeyCode k) && keys_down.Contains(k);
        public static bool GetMouseButtonDown(int button) => pressed_button == button;
        /// <summary>
        /// An axis that was never set gives 0 here, whereas Unity throws for an axis not defined in
        /// its input manager.
        /// </summary>
        public static float GetAxis(string axis) => axes.TryGetValue(axis, out float v) ? v : 0;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int default_value = 0) => values.TryGetValue(key, out var v) && v is int i ? i : default_value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key, float default_value = 0) => values.TryGetValue(key, out var v) && v is float f ? f : default_value;
        public static void DeleteAll() => values.Clear();
    }

    public enum RuntimePlatform { WindowsEditor = 7, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string identifier = "com.example.snake";
        public static int loadedLevel;
        public static string loadedLevelName = "";
        /// <summary>
        /// Both paths are the process's current directory rather than Unity's platform-specific
        /// folders, so data and persistent files end up in one place.
        /// </summary>
        public static string dataPath => Directory.GetCurrentDirectory();
        public static string persistentDataPath => Directory.GetCurrentDirectory();
        internal static void Reset() { platform = RuntimePlatform.Android; loadedLevel = 0; loadedLevelName = ""; }

        public static void LoadLevel(string name) => EngineHost.QueueLoad(name);
        public static void LoadLevel(int index) => EngineHost.QueueLoad(EngineHost.Scenes[index]);
        public static AsyncOperation LoadLevelAsync(string name) => EngineHost.QueueLoad(name);
        public static AsyncOperation LoadLevelAsync(int index) => EngineHost.QueueLoad(EngineHost.Scenes[index]);
        public static void OpenURL(string url) => EngineHost.OpenedURLs.Add(url);
        public static void Quit() => EngineHost.QuitRequested = true;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (EngineHost.resources.TryGetValue(path, out var o) && type.IsInstanceOfType(o)) return o;
            if (o is GameObject prefab && typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
            if (type == typeof(Material) || type == typeof(AudioClip) || type == typeof(Sprite) || type == typeof(Texture))
            {
                var blank = (Object)Activator.CreateInstance(type, true);
                blank.name = path.Substring(path.LastIndexOf('/') + 1);
                EngineHost.resources[path] = blank;
                return blank;
            }
            return null;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages only go into the host's list and reach no console.
        /// </summary>
        public static void Log(object message) { EngineHost.Log.Add(message?.ToString()); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
        public static bool fullScreen = true;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        internal static void Reset() { width = 1080; height = 1920; sleepTimeout = SleepTimeout.SystemSetting; }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class ScreenCapture
    {
        static readonly byte[] blank_png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
        public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, blank_png);
    }
}
