// Stand-in for the Unity engine's Transform and RectTransform: position, rotation and scale with
// parents, Translate and Rotate. Only the members that src/ calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
            set { localPosition = _parent == null ? value : Divide(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                bool wasActive = gameObject.activeInHierarchy;
                Vector3 pos = position, scale = lossyScale;
                Quaternion rot = rotation;
                if (_parent != null) _parent.children.Remove(this);
                else Engine.roots.Remove(gameObject);
                _parent = null;
                if (value != null) AddChild(value);
                else Engine.roots.Add(gameObject);
                position = pos;
                rotation = rot;
                localScale = _parent == null ? scale : Divide(scale, _parent.lossyScale);
                if (wasActive != gameObject.activeInHierarchy) Engine.ActivityChanged(gameObject, !wasActive);
            }
        }

        internal void AddChild(Transform newParent)
        {
            _parent = newParent;
            newParent.children.Add(this);
        }

        /// <summary>A UI component needs a RectTransform: it takes this Transform's place, as in the engine.</summary>
        internal void BecomeRect()
        {
            var rect = new RectTransform { localPosition = localPosition, localRotation = localRotation, localScale = localScale };
            rect.gameObject = gameObject;
            rect._parent = _parent;
            if (_parent != null) _parent.children[_parent.children.IndexOf(this)] = rect;
            rect.children.AddRange(children);
            foreach (Transform child in children) child._parent = rect;
            gameObject.components[gameObject.components.IndexOf(this)] = rect;
            gameObject.transform = rect;
            destroyed = true;
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            Translate(new Vector3(x, y, z), relativeTo);
        }

        /// <summary>Euler degrees about the local axes.</summary>
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        static Vector3 Divide(Vector3 v, Vector3 by)
        {
            return new Vector3(by.x == 0 ? 0 : v.x / by.x, by.y == 0 ? 0 : v.y / by.y, by.z == 0 ? 0 : v.z / by.z);
        }
    }

    public struct Rect
    {
        public float width, height;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        /// <summary>
        /// Width and height always equal sizeDelta here; in Unity they do only when the anchors
        /// meet, otherwise the parent's size adds in.
        /// </summary>
        public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
    }
}
