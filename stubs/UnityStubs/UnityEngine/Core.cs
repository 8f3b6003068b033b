// Stand-in for Unity's small core types: clock, input, log, application, maths and attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// The value starts at and is reset to the fixed frame time, whereas Unity measures the
        /// real time each frame took.
        /// </summary>
        public static float deltaTime { get; internal set; } = Engine.FrameTime;
    }

    public enum TouchPhase { Began, Stationary }

    public struct Touch
    {
        public int tapCount;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        /// <summary>The host puts touches on the screen for the next frame only.</summary>
        public static void SetTouches(params int[] tapCounts) { PutTouches(TouchPhase.Began, tapCounts); }

        /// <summary>The host keeps touches held on the screen (not new) for the next frame only.</summary>
        public static void HoldTouches(params int[] tapCounts) { PutTouches(TouchPhase.Stationary, tapCounts); }

        private static void PutTouches(TouchPhase phase, int[] tapCounts)
        {
            touches.Clear();
            for (int i = 0; i < tapCounts.Length; i++) touches.Add(new Touch { tapCount = tapCounts[i], phase = phase });
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[Log] " + message); }
        public static void LogWarning(object message) { Console.WriteLine("[Warning] " + message); }
        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
        public static void LogException(Exception e) { Console.WriteLine("[Exception] " + e); }
    }

    public static class Application
    {
        private static string _persistentDataPath;
        /// <summary>
        /// The value is fixed in this stub, whereas Unity returns the version set for the project.
        /// </summary>
        public static string version { get { return "1.0.0"; } }
        public static bool isQuitting { get; internal set; }

        /// <summary>A real folder; the host may point it elsewhere before the game starts.</summary>
        public static string persistentDataPath
        {
            get
            {
                // On first read it defaults to a folder under the program's base directory, which
                // is then created; Unity picks a per-platform user folder and offers no setter.
                if (_persistentDataPath == null) persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                return _persistentDataPath;
            }
            set
            {
                _persistentDataPath = value;
                Directory.CreateDirectory(value);
            }
        }

        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
            // Quitting here only logs and sets the flag that stops Engine.Wait, whereas Unity
            // shuts the player down.
            isQuitting = true;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }

        public bool Contains(Vector3 point)
        {
            Vector3 min = center - extents, max = center + extents;
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y && point.z >= min.z && point.z <= max.z;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class Canvas : Behaviour { }

    /// <summary>Missing art: a sprite is only its name.</summary>
    public class Sprite : Object
    {
        /// <summary>
        /// Sprites are built straight from a name here, whereas Unity's Sprite has no public
        /// constructor and comes from Sprite.Create or loaded assets.
        /// </summary>
        public Sprite(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; private set; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute
    {
        /// <summary>
        /// The height is dropped here, whereas Unity keeps it in the attribute's height field.
        /// </summary>
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// The limits are dropped here, whereas Unity keeps them in the attribute's min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
