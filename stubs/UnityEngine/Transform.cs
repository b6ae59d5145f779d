// Stand-in for Unity's Transform: the parent/child hierarchy and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        Vector3 local_position;
        Quaternion local_rotation = Quaternion.identity;
        Vector3 local_scale = Vector3.one;
        Transform parent_transform;
        internal readonly List<Transform> children = new List<Transform>();
        public bool hasChanged = true;

        public Vector3 localPosition { get => local_position; set { local_position = value; hasChanged = true; } }
        public Quaternion localRotation { get => local_rotation; set { local_rotation = value.normalized; hasChanged = true; } }
        public Vector3 localScale { get => local_scale; set { local_scale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get => local_rotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parent_transform == null ? local_position : parent_transform.TransformPoint(local_position);
            set => localPosition = parent_transform == null ? value : parent_transform.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parent_transform == null ? local_rotation : parent_transform.rotation * local_rotation;
            set => localRotation = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parent_transform == null ? local_scale : Vector3.Scale(parent_transform.lossyScale, local_scale);
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

        public Transform parent { get => parent_transform; set => SetParent(value, true); }
        public Transform root => parent_transform == null ? this : parent_transform.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool world_position_stays)
        {
            if (p == parent_transform) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            var before = EngineHost.ActiveStates(this);
            parent_transform?.children.Remove(this);
            parent_transform = p;
            p?.children.Add(this);
            if (world_position_stays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            hasChanged = true;
            EngineHost.ApplyActiveChanges(before);
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children) if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        /// <summary>
        /// Unlike Unity, which maps points through the full localToWorldMatrix, this stub maps them
        /// through position, rotation and a lossyScale taken as a plain per-axis product of scales.
        /// Results therefore differ from Unity's under a rotated parent with non-uniform scale,
        /// where Unity keeps the skew in the matrix.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Translate(Vector3 t) => Translate(t, Space.Self);
        public void Translate(Vector3 t, Space space) => position += space == Space.Self ? TransformDirection(t) : t;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(float x, float y, float z, Space space) => Translate(new Vector3(x, y, z), space);
        public void Translate(Vector3 t, Transform relative_to) => position += relative_to == null ? t : relative_to.TransformDirection(t);

        public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
        public void Rotate(Vector3 euler, Space space)
        {
            Quaternion q = Quaternion.Euler(euler);
            if (space == Space.Self) localRotation = local_rotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
        public void Rotate(float x, float y, float z, Space space) => Rotate(new Vector3(x, y, z), space);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space space)
        {
            if (space == Space.Self) localRotation = local_rotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 target) => LookAt(target, Vector3.up);
        public void LookAt(Vector3 target, Vector3 world_up)
        {
            if ((target - position).sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(target - position, world_up);
        }
    }
}
