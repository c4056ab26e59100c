// Stand-in for the Unity engine's Transform: not the engine, only the members the game's scripts call.
// The local pose is kept under the parent; the world pose is derived from it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform parent_;
        internal readonly List<Transform> enfants = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parent_; set => SetParent(value, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parent_?.enfants.Remove(this);
            parent_ = p;
            p?.enfants.Add(this);
            // Only position and rotation keep their world values; localScale is kept as is, unlike
            // Unity, which adjusts scale too.
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent_ == null ? q : parent_.TransformPoint(q);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parent_ != null) p = parent_.InverseTransformPoint(p);
            Vector3 q = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.TransformPoint(localPosition);
            set => localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parent_ == null ? localRotation : parent_.rotation * localRotation;
            set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.Self ? rotation * translation : translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);

        /// <summary>
        /// Only direct children are searched, with no slash paths, unlike Unity's Transform.Find.
        /// </summary>
        public Transform FindChild(string name) => enfants.FirstOrDefault(e => e.name == name);
        /// <summary>
        /// Inactive children are included, unlike Unity, which skips them unless asked to include
        /// inactive ones.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            gameObject.composants.OfType<T>().Concat(enfants.SelectMany(e => e.GetComponentsInChildren<T>())).ToArray();
    }
}
