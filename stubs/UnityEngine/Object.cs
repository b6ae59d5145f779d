// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour: Unity's null, destroy, deep-copy
// Instantiate, find by type/name/tag, active state, and the messages the engine sends (see EngineHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int next_id;
        internal bool destroyed, dying;
        internal readonly int id = ++next_id;
        string object_name = "";
        public virtual string name { get => object_name; set => object_name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object ob ? this == ob : o is null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            EngineHost.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (obj != null) EngineHost.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Unity honours this only for root objects and warns otherwise; here any object or
            // component marks the root of its whole hierarchy as kept.
            if (go != null) go.transform.root.gameObject.keep_on_load = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)EngineHost.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)EngineHost.Clone(original, parent, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)EngineHost.Clone(original, null, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)EngineHost.Clone(original, parent, position, rotation);

        public static T FindObjectOfType<T>() where T : Object => (T)EngineHost.FindObjects(typeof(T)).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => EngineHost.FindObjects(typeof(T)).Cast<T>().ToArray();
        internal virtual Object Copy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active_self = true, keep_on_load, asset;
        string object_tag = "Untagged";
        /// <summary>
        /// Any int is accepted here, whereas Unity reports an error for a layer outside 0 to 31.
        /// </summary>
        public int layer;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            components.Add(transform);
            EngineHost.objects.Add(this);
            foreach (Type t in types) AddComponent(t);
        }

        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag and CompareTag only compares text, whereas Unity rejects
        /// a tag that is not defined in its tag manager.
        /// </summary>
        public string tag { get => object_tag; set => object_tag = value; }
        public bool CompareTag(string t) => object_tag == t;
        public bool activeSelf => active_self;
        public bool activeInHierarchy => !asset && active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (active_self == value) return;
            var before = EngineHost.ActiveStates(transform);
            active_self = value;
            EngineHost.ApplyActiveChanges(before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = (Component)Activator.CreateInstance(t, true);
            EngineHost.SerializerDefaults(c);
            c.go = this;
            components.Add(c);
            EngineHost.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
        public Component GetComponent(string type_name) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type_name);
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool include_inactive = false) => GetComponentsInChildren<T>(include_inactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool include_inactive = false)
        {
            var list = new List<T>();
            void walk(Transform tr)
            {
                if (!include_inactive && !tr.gameObject.activeInHierarchy) return;
                list.AddRange(tr.gameObject.GetComponents<T>());
                foreach (Transform ch in tr.children.ToArray()) walk(ch);
            }
            walk(transform);
            return list.ToArray();
        }
        /// <summary>
        /// This walk also searches inactive objects, unlike Unity's parameterless
        /// GetComponentInParent, which returns components only from active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform tr = transform; tr != null; tr = tr.parent)
            {
                T c = tr.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
        public void SendMessage(string method) => SendMessage(method, null);
        public void SendMessage(string method, object value)
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToArray()) EngineHost.Send(c, method, value == null ? new object[0] : new[] { value });
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject g in EngineHost.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                Transform t = g.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == parts[i];
                }
                if (ok && (!name.StartsWith("/") || t.parent == null)) return g;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag gives an empty array here, and so null from FindGameObjectWithTag,
        /// whereas Unity throws for a tag not defined in its tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            EngineHost.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public Component GetComponent(string type_name) => go.GetComponent(type_name);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool include_inactive = false) => go.GetComponentInChildren<T>(include_inactive);
        public T[] GetComponentsInChildren<T>(bool include_inactive = false) => go.GetComponentsInChildren<T>(include_inactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string method, object value = null) => go.SendMessage(method, value);
        /// <summary>Built-in components advance their own state here once a frame (scaled delta).</summary>
        internal virtual void Tick(float dt) { }
    }

    public class Behaviour : Component
    {
        bool is_enabled = true;
        internal bool awoken, started, enable_sent;
        public bool enabled
        {
            get => is_enabled;
            set
            {
                if (is_enabled == value) return;
                is_enabled = value;
                EngineHost.UpdateEnabled(this);
            }
        }
        public bool isActiveAndEnabled => is_enabled && go.activeInHierarchy;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resume_at;
        internal int yield_frame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string method) => StartCoroutine(method, null);
        public Coroutine StartCoroutine(string method, object value)
        {
            var m = EngineHost.FindMethod(GetType(), method, value == null ? 0 : 1);
            var routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
            return EngineHost.StartCoroutine(this, routine);
        }

        public void Invoke(string method, float time) => EngineHost.AddInvoke(this, method, time);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t2) { m_Type0 = t; m_Type1 = t2; }
        public RequireComponent(Type t, Type t2, Type t3) { m_Type0 = t; m_Type1 = t2; m_Type2 = t3; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
