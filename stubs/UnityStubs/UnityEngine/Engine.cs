// Stand-in for the Unity player loop. The host (the example or a test) calls Engine.Step to run one
// frame: Start, FixedUpdate, Update, due Invoke timers, coroutines and delayed destroys, in that
// order. Web requests finish before the frame that waits on them, so a run is repeatable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Timer> Timers = new List<Timer>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Task> PendingRequests = new List<Task>();
        private static readonly List<KeyValuePair<float, Object>> DelayedDestroys = new List<KeyValuePair<float, Object>>();

        /// <summary>Every live object of the scene, roots and children.</summary>
        public static IEnumerable<GameObject> SceneObjects { get { return Objects.ToList(); } }

        public static void Step()
        {
            lock (PendingRequests)
            {
                Task.WaitAll(PendingRequests.ToArray(), TimeSpan.FromSeconds(20));
                PendingRequests.Clear();
            }
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            // Coroutines started during this frame first resume in the next one.
            List<Coroutine> resuming = Coroutines.ToList();
            foreach (MonoBehaviour b in Running().Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
            // times per frame on its own fixed timestep.
            foreach (MonoBehaviour b in Running().ToList()) Call(b, "FixedUpdate");
            // No LateUpdate pass follows, whereas Unity calls LateUpdate after every Update.
            foreach (MonoBehaviour b in Running().ToList()) Call(b, "Update");
            foreach (Timer t in Timers.Where(t => t.Due <= Time.time + 0.0001f).ToList())
            {
                if (!Timers.Contains(t)) continue;
                if (t.Repeat > 0f) t.Due += t.Repeat;
                else Timers.Remove(t);
                Call(t.Owner, t.Method);
            }
            foreach (Coroutine co in resuming)
                if (!co.done && co.Ready()) co.Step();
            Coroutines.RemoveAll(c => c.done);
            foreach (var d in DelayedDestroys.Where(d => d.Key <= Time.time + 0.0001f).ToList())
            {
                DelayedDestroys.Remove(d);
                DestroyNow(d.Value);
            }
            Input.touches.Clear();
        }

        /// <summary>Steps frames until the given seconds of game time have passed.</summary>
        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !Application.isQuitting; i++) Step();
        }

        /// <summary>Empties the scene and resets the clock (a fresh start for the host).</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToList()) DestroyNow(go);
            Timers.Clear();
            Coroutines.Clear();
            DelayedDestroys.Clear();
            Input.touches.Clear();
            Time.time = 0f;
            Application.isQuitting = false;
        }

        private static IEnumerable<MonoBehaviour> Running()
        {
            return Objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && b.awoken && !b.destroyed);
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            // Only Awake is called, whereas Unity follows it with OnEnable for an enabled
            // behaviour; nothing in this loop ever calls OnEnable or OnDisable.
            Call(b, "Awake");
        }

        internal static void WakeHierarchy(GameObject go)
        {
            foreach (Component c in go.components.ToList()) Wake(c);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) WakeHierarchy(child.gameObject);
        }

        internal static void Call(MonoBehaviour target, string method)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try { m.Invoke(target, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    return;
                }
            }
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float repeat)
        {
            Timers.Add(new Timer { Owner = owner, Method = method, Due = Time.time + time, Repeat = repeat });
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t > 0f) DelayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
            else DestroyNow(obj);
        }

        private static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                // A lone component is removed without an OnDestroy call, whereas Unity calls
                // OnDestroy on a destroyed MonoBehaviour.
                c.destroyed = true;
                c.gameObject.RemoveComponent(c);
                Forget(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.destroyed = true;
                Forget(c);
            }
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            Objects.Remove(go);
        }

        private static void Forget(Component c)
        {
            Timers.RemoveAll(t => t.Owner == c);
            foreach (Coroutine co in Coroutines.Where(co => co.Owner == c)) co.done = true;
        }

        internal static void LoadScene(string sceneName)
        {
            foreach (GameObject go in Objects.Where(o => o.transform.parent == null && !o.dontDestroyOnLoad).ToList())
                DestroyNow(go);
            SceneManager.RaiseSceneLoaded(new Scene(sceneName));
        }

        internal class Timer
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Repeat;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        private float _waitUntil;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            _stack.Push(routine);
        }

        internal bool Ready()
        {
            if (_wait is WaitForSeconds) return Time.time + 0.0001f >= _waitUntil;
            if (_wait is CustomYieldInstruction custom) return !custom.keepWaiting;
            if (_wait is Coroutine other) return other.done;
            return true;
        }

        internal void Step()
        {
            while (_stack.Count > 0)
            {
                IEnumerator top = _stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    _stack.Pop();
                    continue;
                }
                _wait = top.Current;
                if (_wait is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                if (_wait is WaitForSeconds w) _waitUntil = Time.time + w.seconds;
                return;
            }
            done = true;
        }
    }
}
