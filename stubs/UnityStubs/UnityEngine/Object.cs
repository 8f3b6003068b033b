// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): plain objects in one scene list that the Engine class steps frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool dontDestroyOnLoad;
        private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // The whole tree under the root is kept even when obj is a child, whereas Unity's call
            // works only on root objects and warns for others.
            if (go) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.Objects)
            {
                if (typeof(T) == typeof(GameObject) && go) return go as T;
                T c = go.activeInHierarchy ? go.GetComponent(typeof(T)) as T : null;
                if (c) return c;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

        /// <summary>A loaded prefab is built anew in the scene, under the parent if one is given (it
        /// wakes when the parent is active); nothing else can be copied here.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null || source.prefabPath == null)
                throw new NotSupportedException("Instantiate takes a prefab from Resources.Load");
            GameObject go = Prefab.Build(source, parent);
            return original is GameObject ? go as T : go.GetComponent(original.GetType()) as T;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal string prefabPath;
        private bool _active = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas a new object in Unity gets a plain
            // Transform.
            Add(new RectTransform());
            if (inScene) Engine.Objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            // Only behaviours that are not yet awoken get Awake here, whereas Unity also calls
            // OnEnable and OnDisable each time the object is activated or deactivated.
            if (activeInHierarchy) Engine.WakeHierarchy(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in req.Types)
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            Component c = (Component)Activator.CreateInstance(type, true);
            Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        private void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal void RemoveComponent(Component c) { components.Remove(c); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(typeof(T));
                // Inactive parents are searched too, whereas Unity's call without includeInactive
                // returns only components on active objects.
                if (c) return (T)(object)c;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children.ToList()) Collect(child.gameObject, list, includeInactive);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// Only the getter is overridden, so setting a component's name stores a value that is
        /// never read back; Unity's setter renames the GameObject.
        /// </summary>
        public override string name { get { return gameObject.name; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.Timers.RemoveAll(t => t.Owner == this); }
        public void CancelInvoke(string methodName) { Engine.Timers.RemoveAll(t => t.Owner == this && t.Method == methodName); }
        public bool IsInvoking(string methodName) { return Engine.Timers.Any(t => t.Owner == this && t.Method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Engine.Coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopAllCoroutines() { foreach (Coroutine co in Engine.Coroutines.Where(c => c.Owner == this)) co.done = true; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type[] Types;
        public RequireComponent(Type type) { Types = new[] { type }; }
        public RequireComponent(Type type, Type type2) { Types = new[] { type, type2 }; }
    }
}
