// Stand-in for Unity's UI (UnityEngine.UI Text, Image, Button, Canvas), UnityEngine.Events and the namespaces the
// scripts only name in using lines (UnityEngine.SceneManagement, UnityEngine.Rendering).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        internal UnityEvent Copy() { var e = new UnityEvent(); e.listeners.AddRange(listeners); return e; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        /// <summary>
        /// An unset material stays null in this stub, unlike Unity's Graphic, whose material getter
        /// falls back to the default UI material.
        /// </summary>
        public Material material;
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.SceneManagement { internal static class Namespace { } }
namespace UnityEngine.Rendering { internal static class Namespace { } }
