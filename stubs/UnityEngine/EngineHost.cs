// Stand-in for the Unity player loop and the host's side of it: the frame (Start, FixedUpdate and physics, Update,
// Invokes and coroutines, LateUpdate, OnGUI, end-of-frame destroys and scene loads), the scene list and builder,
// Resources registration, input for the next frame, focus/pause messages, and a full reset between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal class InvokeEntry { public MonoBehaviour owner; public string method; public float at; }
        internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static float fixed_accumulator;

        /// <summary>Scene names in build order; Application.loadedLevel is the index in this list.</summary>
        public static List<string> Scenes = new List<string>();
        /// <summary>Builds the named scene's objects; called by Application.LoadLevel.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>What Debug.Log printed, URLs opened, whether Quit was asked, screenshots taken.</summary>
        public static List<string> Log = new List<string>();
        public static List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested;

        public static void Reset()
        {
            foreach (var g in objects.ToArray()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            objects.Clear(); destroys.Clear(); coroutines.Clear(); invokes.Clear(); resources.Clear(); loads.Clear();
            Scenes.Clear(); SceneBuilder = null; Log.Clear(); OpenedURLs.Clear(); QuitRequested = false;
            fixed_accumulator = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Physics.Reset(); Screen.Reset(); Application.Reset();
            AudioListener.pause = false; AudioListener.volume = 1; RenderSettings.skybox = null; GUI.Reset();
            Random.InitState(0);
        }

        public static void SetScenes(params string[] names) { Scenes.Clear(); Scenes.AddRange(names); }
        /// <summary>Registers an asset for Resources.Load under its path (without extension); a GameObject becomes a prefab.</summary>
        public static void Register(string path, Object asset) => resources[path] = asset is GameObject g ? MakePrefab(g) : asset;
        /// <summary>Turns a GameObject into a prefab asset: out of the scene (not found, updated or woken), its copies live.</summary>
        public static GameObject MakePrefab(GameObject g) { g.asset = true; objects.Remove(g); return g; }

        public static void PressKey(KeyCode key) => Input.pending_keys.Add(key);
        /// <summary>A mouse press (and its release) at a screen point on the next frame; sends OnMouseDown to the collider under it.</summary>
        public static void Click(Vector2 position, int button = 0) { Input.pending_press = (button, position); }
        /// <summary>Holds the mouse at a point from the next frame on (OnMouseDrag while held); ReleaseMouse ends it.</summary>
        public static void HoldMouse(Vector2 position, int button = 0) { Input.held_button = button; Input.held_at = position; }
        public static void ReleaseMouse() { Input.held_button = -1; }
        public static void Touch(Vector2 position) { Input.pending_touches.Add(position); }
        public static void SetAxis(string axis, float value) => Input.axes[axis] = value;
        public static void Focus(bool focus) => Broadcast("OnApplicationFocus", focus);
        public static void Pause(bool pause) => Broadcast("OnApplicationPause", pause);

        public static void Frames(int count, float dt = 1f / 60f) { for (int i = 0; i < count; i++) Frame(dt); }
        /// <summary>Runs frames of dt until the given unscaled seconds have passed.</summary>
        public static void RunFor(float seconds, float dt = 1f / 60f) { for (float t = 0; t < seconds - 1e-5f; t += dt) Frame(dt); }

        public static void Frame(float dt = 1f / 60f)
        {
            Time.frameCount++;
            Input.BeginFrame();
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledTime += dt;
            Time.time += Time.deltaTime;
            float frame_time = Time.time;
            RunStarts();
            fixed_accumulator += Time.deltaTime;
            float frame_delta = Time.deltaTime;
            // Fixed steps are not capped here: a long frame runs as many FixedUpdate and physics
            // steps as fit in its scaled delta, so a 1 s frame with a 0.02 s fixed step runs 50 of
            // them. Unity instead limits how far one frame can advance time, through
            // Time.maximumDeltaTime.
            while (fixed_accumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixed_accumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Time.time = Time.fixedTime;
                ForEachBehaviour(b => Send(b, "FixedUpdate"));
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = frame_delta;
            Time.time = frame_time;
            Input.SendMouseMessages();
            RunStarts();
            ForEachBehaviour(b => Send(b, "Update"));
            foreach (var g in Live()) if (g.activeInHierarchy) foreach (var c in g.components.ToArray()) if (!c.destroyed) c.Tick(frame_delta);
            RunInvokes();
            RunCoroutines();
            ForEachBehaviour(b => Send(b, "LateUpdate"));
            // OnGUI is sent once per frame here. Unity calls it several times a frame, once for
            // each GUI event such as layout and repaint.
            ForEachBehaviour(b => Send(b, "OnGUI"));
            RunDestroys();
            RunLoads();
        }

        static GameObject[] Live() => objects.Where(g => !g.destroyed).ToArray();
        static void ForEachBehaviour(Action<MonoBehaviour> act)
        {
            foreach (var g in Live())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed && b.started && b.enabled && g.activeInHierarchy) act(b);
        }
        static void RunStarts()
        {
            foreach (var g in Live())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed && b.awoken && !b.started && b.enabled && g.activeInHierarchy && !Dying(b))
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
        }
        internal static void Broadcast(string message, params object[] args)
        {
            foreach (var g in Live())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed && b.enabled && g.activeInHierarchy) Send(b, message, args);
        }

        internal static MethodInfo FindMethod(Type t, string name, int arg_count)
        {
            if (methods.TryGetValue((t, name, arg_count), out var m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == arg_count);
            return methods[(t, name, arg_count)] = m;
        }
        /// <summary>Calls the named message on a script if it has one; a returned IEnumerator runs as a coroutine.</summary>
        internal static void Send(Component c, string name, params object[] args)
        {
            var m = FindMethod(c.GetType(), name, args.Length);
            if (m == null) return;
            object r;
            try { r = m.Invoke(m.IsStatic ? null : c, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (r is IEnumerator e2 && c is MonoBehaviour mb) StartCoroutine(mb, e2);
        }

        // ---- activation ----
        internal static void Wake(Component c)
        {
            if (c is Behaviour b && c.go.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); UpdateEnabled(b); }
        }
        internal static void UpdateEnabled(Behaviour b)
        {
            if (b.destroyed) return;
            bool on = b.enabled && b.go.activeInHierarchy;
            if (on && !b.awoken) { b.awoken = true; Send(b, "Awake"); on = b.enabled && b.go.activeInHierarchy; }
            if (on && !b.enable_sent) { b.enable_sent = true; Send(b, "OnEnable"); }
            else if (!on && b.enable_sent) { b.enable_sent = false; Send(b, "OnDisable"); }
        }
        internal static List<(GameObject, bool)> ActiveStates(Transform root)
        {
            var list = new List<(GameObject, bool)>();
            void walk(Transform t) { list.Add((t.gameObject, t.gameObject.activeInHierarchy)); foreach (Transform c in t.children) walk(c); }
            walk(root);
            return list;
        }
        internal static void ApplyActiveChanges(List<(GameObject go, bool was)> before)
        {
            foreach (var (go, was) in before)
            {
                if (go.destroyed || was == go.activeInHierarchy) continue;
                if (was) StopCoroutines(c => c.owner.go == go);
                foreach (var c in go.components.ToArray()) if (c is Behaviour b) UpdateEnabled(b);
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add((obj, Time.time + t));
            if (t <= 0) obj.dying = true;
        }
        static bool Dying(Component c)
        {
            if (c.dying) return true;
            for (Transform t = c.transform; t != null; t = t.parent) if (t.gameObject.dying) return true;
            return false;
        }
        static void RunDestroys()
        {
            var due = destroys.Where(d => d.at <= Time.time + 1e-6f).ToList();
            destroys.RemoveAll(d => due.Contains(d));
            foreach (var d in due) DestroyNow(d.obj);
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (Transform ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
                foreach (var c in g.components.ToArray()) DestroyComponent(c);
                g.transform.parent?.children.Remove(g.transform);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.go.components.Remove(c); }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b)
            {
                if (b.enable_sent) { b.enable_sent = false; Send(b, "OnDisable"); }
                if (b.awoken) Send(b, "OnDestroy");
            }
            StopCoroutines(k => k.owner == c);
            invokes.RemoveAll(i => i.owner == c);
            c.destroyed = true;
        }

        // ---- find ----
        /// <summary>Newest objects first, as Unity returns the latest instantiated match.</summary>
        internal static IEnumerable<Object> FindObjects(Type t)
        {
            foreach (var g in Live().Reverse())
            {
                if (!g.activeInHierarchy) continue;
                if (t.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.components.ToArray())
                    if (!c.destroyed && t.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- Instantiate ----
        internal static void SerializerDefaults(Component c)
        {
            if (c.GetType().Assembly == typeof(EngineHost).Assembly) return;
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly || f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
        }
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { var copy = original.Copy(); copy.destroyed = false; return copy; }
            var map = new Dictionary<Object, Object>();
            GameObject CopyTree(GameObject s, Transform p)
            {
                var g = new GameObject(s.name) { tag = s.tag, layer = s.layer };
                g.active_self = false;
                map[s] = g; map[s.transform] = g.transform;
                if (p != null) g.transform.SetParent(p, false);
                g.transform.localPosition = s.transform.localPosition;
                g.transform.localRotation = s.transform.localRotation;
                g.transform.localScale = s.transform.localScale;
                foreach (var c in s.components)
                {
                    if (c is Transform || c.destroyed) continue;
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.go = g; g.components.Add(n); map[c] = n;
                }
                foreach (Transform ch in s.transform.children) CopyTree(ch.gameObject, g.transform);
                return g;
            }
            GameObject root = CopyTree(src, null);
            root.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null) root.transform.SetParent(parent, position.HasValue);
            if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
            else if (parent == null) { root.transform.position = src.transform.position; root.transform.rotation = src.transform.rotation; }
            // activate as copied, waking the scripts
            var states = new List<(GameObject, bool)>();
            foreach (var pair in map) if (pair.Key is GameObject s) states.Add(((GameObject)pair.Value, false));
            foreach (var pair in map) if (pair.Key is GameObject s) ((GameObject)pair.Value).active_self = s.active_self;
            ApplyActiveChanges(states);
            return map[original];
        }
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool builtin = from.GetType().Assembly == typeof(EngineHost).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                    if (f.IsInitOnly || (!builtin && (!serialized || f.IsDefined(typeof(NonSerializedAttribute))))) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) copy.Add(Remap(x, map));
                return copy;
            }
            if (v is Events.UnityEvent e) return e.Copy();
            // Any other reference value, such as an instance of a plain serializable class or a
            // dictionary, is shared between the original and the clone. Unity's Instantiate
            // deep-copies serializable class instances and does not copy fields of types it cannot
            // serialize.
            return v;
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (var c in coroutines.Where(x => which(x)).ToArray()) { c.done = true; coroutines.Remove(c); }
        }
        static bool Ready(Coroutine c)
        {
            if (c.yield_frame == Time.frameCount) return false;
            switch (c.waiting)
            {
                case WaitForSeconds w: return Time.time >= c.resume_at - 1e-6f;
                case WaitForSecondsRealtime r: return Time.unscaledTime >= c.resume_at - 1e-6f;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                // Any other yielded value, null included, resumes on the next frame's coroutine
                // pass. This includes WaitForEndOfFrame and WaitForFixedUpdate, which Unity
                // resumes late in the same frame and after the next fixed step respectively.
                default: return true;
            }
        }
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch { c.done = true; coroutines.Remove(c); throw; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waiting = y;
                c.yield_frame = Time.frameCount;
                if (y is WaitForSeconds w) c.resume_at = Time.time + w.seconds;
                if (y is WaitForSecondsRealtime r) c.resume_at = Time.unscaledTime + r.seconds;
                return;
            }
        }
        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && !c.owner.destroyed && c.owner.go.activeInHierarchy && Ready(c)) Advance(c);
        }
        internal static void AddInvoke(MonoBehaviour owner, string method, float time) =>
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time });
        static void RunInvokes()
        {
            foreach (var i in invokes.Where(x => x.at <= Time.time + 1e-6f).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
        }

        // ---- scenes ----
        internal static AsyncOperation QueueLoad(string name)
        {
            var op = new AsyncOperation { scene = name };
            loads.Add(op);
            return op;
        }
        static void RunLoads()
        {
            if (loads.Count == 0) return;
            var op = loads[loads.Count - 1];
            var all = loads.ToArray();
            loads.Clear();
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep_on_load && !g.destroyed).ToArray()) DestroyNow(g);
            destroys.RemoveAll(d => d.obj.destroyed);
            Application.loadedLevelName = op.scene;
            Application.loadedLevel = Scenes.IndexOf(op.scene);
            SceneBuilder?.Invoke(op.scene);
            foreach (var o in all) { o.progress = 1; o.isDone = true; }
        }
    }
}
