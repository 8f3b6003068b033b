// Stand-in for Unity's Transform and RectTransform: a parent/child tree with positions and angles
// (no rotation is applied to children; a child's world values are its parent's plus its own).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;
        private Vector3 _localEulerAngles;

        public Vector3 localPosition { get; set; }

        /// <summary>Angles read back in 0-360, as Unity gives them.</summary>
        public Vector3 localEulerAngles
        {
            get { return _localEulerAngles; }
            set { _localEulerAngles = Angles(value); }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return _parent == null ? localEulerAngles : Angles(_parent.eulerAngles + localEulerAngles); }
            set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
        }

        private static Vector3 Angles(Vector3 v)
        {
            return new Vector3((v.x % 360f + 360f) % 360f, (v.y % 360f + 360f) % 360f, (v.z % 360f + 360f) % 360f);
        }

        public Transform parent { get { return _parent; } }
        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position, worldAngles = eulerAngles;
            if (_parent != null) _parent.children.Remove(this);
            _parent = newParent;
            if (_parent != null) _parent.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
                eulerAngles = worldAngles;
            }
            if (gameObject.activeInHierarchy) Engine.WakeHierarchy(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta;

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            // The size is written straight into sizeDelta and the anchors are ignored. In Unity,
            // sizeDelta equals the size only when the anchors meet at one point.
            if (axis == Axis.Horizontal) sizeDelta.x = size;
            else sizeDelta.y = size;
        }
    }
}
