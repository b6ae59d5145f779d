// Stand-in for Unity's built-in components and assets: rendering, light, camera, particles, audio and animation
// record what they are asked (nothing is drawn or played) so a reader can see it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Mesh : Object { }
    public class Shader : Object { }
    /// <summary>
    /// Every clip reports 1 second here; in Unity, length comes from the clip's audio data.
    /// </summary>
    public class AudioClip : Object { public float length = 1; }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        internal Renderer owner;
        public Vector2 mainTextureOffset;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Material() { }
        /// <summary>
        /// Copies only the name, colour, main texture and its offset; Unity's copy constructor
        /// takes all of the source's properties.
        /// </summary>
        public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; if (property == "_MainTex") mainTextureOffset = offset; }
        internal override Object Copy() => new Material(this);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>As Unity: the first read gives this renderer its own copy of a shared material.</summary>
        public Material material
        {
            get { if (sharedMaterial != null && sharedMaterial.owner != this) sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)", owner = this }; return sharedMaterial; }
            set => sharedMaterial = value;
        }
        Material[] more = new Material[0];
        /// <summary>All material slots (the first is material); as Unity, reading gives this renderer its own copies.</summary>
        public Material[] materials
        {
            get
            {
                if (sharedMaterial == null) return new Material[0];
                for (int i = 0; i < more.Length; i++)
                    if (more[i] != null && more[i].owner != this) more[i] = new Material(more[i]) { name = more[i].name + " (Instance)", owner = this };
                return new[] { material }.Concat(more).ToArray();
            }
            set { sharedMaterial = value.Length > 0 ? value[0] : null; more = value.Skip(1).ToArray(); }
        }
    }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class LineRenderer : Renderer
    {
        public int positionCount;
        Vector3[] positions = new Vector3[0];
        public Vector3 GetPosition(int i) => positions[i];
        public void SetPositions(Vector3[] ps) { positions = (Vector3[])ps.Clone(); positionCount = ps.Length; }
    }
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1, range = 10;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        public Ray ScreenPointToRay(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height;
            float nx = 2 * p.x / Screen.width - 1, ny = 2 * p.y / Screen.height - 1;
            float tan = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            return new Ray(transform.position, transform.TransformDirection(new Vector3(nx * tan * aspect, ny * tan, 1)));
        }
    }

    public class ParticleSystem : Component
    {
        internal Color start_color = Color.white;
        public bool loop, playOnAwake = true;
        /// <summary>Seconds one play lasts (plus the particles' lifetime) until the system is no longer alive.</summary>
        public float duration = 1, startLifetime = 1;
        float age = float.MaxValue;
        bool playing;
        public int plays;
        public Color startColor { get => start_color; set => start_color = value; }
        public bool isPlaying => playing;
        public void Play() => Play(true);
        public void Play(bool with_children) { playing = true; age = 0; plays++; if (with_children) foreach (var c in Children()) c.Play(false); }
        public void Stop() => Stop(true);
        public void Stop(bool with_children) { if (playing) { playing = false; age = System.Math.Max(age, duration); } if (with_children) foreach (var c in Children()) c.Stop(false); }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool with_children) => playing || age < duration + startLifetime || with_children && Children().Any(c => c.IsAlive(false));
        IEnumerable<ParticleSystem> Children() => GetComponentsInChildren<ParticleSystem>().Where(c => c != this);
        internal override void Tick(float dt)
        {
            if (age == float.MaxValue && playOnAwake) Play(false);
            age += dt;
            if (playing && !loop && age >= duration) playing = false;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Every trigger, bool and state it was given, in order.</summary>
        public readonly List<string> triggers = new List<string>();
        public float speed = 1;
        public void SetTrigger(string name) => triggers.Add(name);
        public void Play(string state) => triggers.Add(state);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, playOnAwake = true;
        bool playing;
        /// <summary>Every clip it was asked to play, in order.</summary>
        public readonly List<string> played = new List<string>();
        /// <summary>
        /// Unlike Unity, where isPlaying turns false when a non-looping clip ends, here it stays
        /// true until Stop or Pause.
        /// </summary>
        public bool isPlaying => playing;
        public void Play() { playing = true; played.Add(clip?.name ?? ""); }
        public void PlayOneShot(AudioClip c) => played.Add(c?.name ?? "");
        public void PlayOneShot(AudioClip c, float volume_scale) => PlayOneShot(c);
        public void Stop() => playing = false;
        public void Pause() => playing = false;
        void OnEnable() { if (playOnAwake && clip != null) Play(); }
    }
    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();
    }
    public class TerrainData : Object { public Vector3 size = new Vector3(1000, 600, 1000); }

    public class GUIStyleState { public Color textColor = Color.black; }
    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; normal.textColor = other.normal.textColor; }
    }
    public class GUISkin { public GUIStyle label = new GUIStyle(); }
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;
        /// <summary>The text of every label drawn, in order.</summary>
        public static readonly List<string> drawn = new List<string>();
        internal static void Reset() { skin = new GUISkin(); drawn.Clear(); }
        public static void Label(Rect position, string text) => drawn.Add(text);
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
    }

    /// <summary>A small stand-in of Android's share intent: the class's statics, objects built with their
    /// arguments, and the calls made on them (an activity records what was started on it).</summary>
    public class AndroidJavaObject : System.IDisposable
    {
        public readonly string class_name;
        public readonly object[] args;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();
        /// <summary>Every intent started on an activity, with the calls that were made on it.</summary>
        public static readonly List<AndroidJavaObject> started = new List<AndroidJavaObject>();
        public AndroidJavaObject(string class_name, params object[] args) { this.class_name = class_name; this.args = args; }
        public void Call(string method, params object[] args)
        {
            calls.Add((method, args));
            if (method == "startActivity") foreach (var a in args) if (a is AndroidJavaObject o) started.Add(o);
        }
        public T Call<T>(string method, params object[] args)
        {
            calls.Add((method, args));
            // A call that asks for an object gets a new one named after the method and its
            // arguments, not the Java return value.
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(method, args);
            return default;
        }
        public T GetStatic<T>(string field)
        {
            // A string static gives the class name, a dot and the field name, not the Java field's
            // value as it would on Android.
            if (typeof(T) == typeof(string)) return (T)(object)(class_name + "." + field);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(class_name + "." + field);
            return default;
        }
        /// <summary>
        /// Releases nothing here; the real Dispose frees the Java reference.
        /// </summary>
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string class_name) : base(class_name) { }
    }
}
