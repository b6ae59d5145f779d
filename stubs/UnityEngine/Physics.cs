// Stand-in for Unity's physics, kept plain: colliders are world-space boxes; each fixed step bodies with gravity
// fall, overlapping trigger pairs get OnTriggerEnter/Exit and solid pairs OnCollisionEnter; rays and spheres test
// against the boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) => origin + direction * d;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public Bounds(Vector3 center, Vector3 size) { min = center - size / 2; max = center + size / 2; }
        public Vector3 center => (min + max) / 2;
        public Vector3 size => max - min;
        public bool Intersects(Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        public Vector3 ClosestPoint(Vector3 p) => new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only the name "Default" sets a bit (bit 0, value 1), whereas Unity sets one bit for each
        /// named layer; every other name adds nothing here, so GetMask("Default", "Water") gives 1.
        /// </summary>
        public static int GetMask(params string[] names) => names.Contains("Default") ? 1 : 0;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    public class Collider : Component
    {
        bool is_enabled = true;
        /// <summary>Turning a collider off drops its contacts, so turned on again it enters anew.</summary>
        public bool enabled { get => is_enabled; set { is_enabled = value; if (!value) Physics.Forget(this); } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public bool Raycast(Ray ray, out RaycastHit hit, float max_distance)
        {
            hit = default;
            Bounds b = bounds;
            float tmin = 0, tmax = max_distance;
            int axis = -1;
            float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-9f) { if (o < b.min[i] || o > b.max[i]) return false; continue; }
                float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
                float s = -1;
                if (t1 > t2) { (t1, t2) = (t2, t1); s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            Vector3 n = Vector3.zero;
            if (axis >= 0) n[axis] = sign; else n = -ray.direction;
            hit = new RaycastHit { point = ray.GetPoint(tmin), normal = n, distance = tmin, collider = this };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    Vector3 w = transform.TransformPoint(corner);
                    min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
                    max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
                }
                return new Bounds { min = min, max = max };
            }
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public float mass = 1;
        public Vector3 velocity;
        Vector3 force;
        public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Force) force += f / mass;
            else if (mode == ForceMode.Acceleration) force += f;
            else if (mode == ForceMode.Impulse) velocity += f / mass;
            else velocity += f;
        }
        internal void Step(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            velocity += (force + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            force = Vector3.zero;
            // Nothing resolves contacts: overlapping solid bodies only receive OnCollisionEnter
            // and keep moving through each other, unlike Unity, which pushes them apart.
            transform.position += velocity * dt;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); touching.Clear(); }

        internal static void Forget(Collider c) => touching.RemoveWhere(p => ReferenceEquals(p.Item1, c) || ReferenceEquals(p.Item2, c));
        static List<Collider> Active() => Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();

        internal static void Step(float dt)
        {
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>()) rb.Step(dt);
            var cols = Active();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
            {
                Bounds bi = cols[i].bounds;
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !(ra != null && !ra.isKinematic) && !(rb != null && !rb.isKinematic)) continue;
                    // Overlap is tested on world axis-aligned boxes, so a rotated BoxCollider
                    // collides through the box that encloses it, whereas Unity tests the actual
                    // collider shapes.
                    if (bi.Intersects(b.bounds)) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            }
            foreach (var p in now.Where(p => !touching.Contains(p)).ToList())
            {
                if (p.Item1.isTrigger || p.Item2.isTrigger) { Message(p.Item1, "OnTriggerEnter", p.Item2); Message(p.Item2, "OnTriggerEnter", p.Item1); }
                else { Message(p.Item1, "OnCollisionEnter", new Collision { collider = p.Item2 }); Message(p.Item2, "OnCollisionEnter", new Collision { collider = p.Item1 }); }
            }
            // Only trigger pairs get an exit message; Unity also sends OnCollisionExit and the
            // Stay messages, none of which are sent here.
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
                if ((p.Item1.isTrigger || p.Item2.isTrigger) && p.Item1 != null && p.Item2 != null)
                { Message(p.Item1, "OnTriggerExit", p.Item2); Message(p.Item2, "OnTriggerExit", p.Item1); }
            touching = now;
        }
        static void Message(Collider to, string message, object arg)
        {
            if (to == null) return;
            var targets = to.GetComponents<MonoBehaviour>().ToList();
            var rb = to.attachedRigidbody;
            if (rb != null && rb.gameObject != to.gameObject) targets.AddRange(rb.GetComponents<MonoBehaviour>());
            foreach (var b in targets) if (!b.destroyed && b.gameObject.activeInHierarchy) EngineHost.Send(b, message, arg);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity);
        public static bool Raycast(Ray ray, out RaycastHit hit, float max_distance)
        {
            hit = default;
            bool found = false;
            foreach (var c in Active())   // like Unity, a collider the ray starts inside is not hit
                if (c.bounds.ClosestPoint(ray.origin) != ray.origin && c.Raycast(ray, out RaycastHit h, max_distance) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
            return found;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float max_distance) => Raycast(new Ray(origin, direction), out hit, max_distance);
        /// <summary>
        /// The mask only checks bit 0, and each collider's GameObject.layer is ignored, so a mask
        /// without the Default bit finds nothing; Unity filters by each object's actual layer.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layer_mask = -1) =>
            Active().Where(c => (layer_mask & 1) != 0 && (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
    }
}
