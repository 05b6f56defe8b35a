// A stand-in for the Unity engine: position and rotation, kept relative to the parent as in the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition { get; set; }

        public Vector3 localEulerAngles
        {
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            // The world position ignores scale here, unlike Unity, where the parent's scale also
            // multiplies the local position.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set
            {
                Quaternion look = new Quaternion();
                look.SetLookRotation(value);
                rotation = look;
            }
        }

        /// <summary>
        /// Keeps the world position and rotation, as the engine does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            position = worldPosition;
            rotation = worldRotation;
        }
    }
}
