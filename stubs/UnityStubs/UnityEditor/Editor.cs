// Stand-in for Unity's editor (UnityEditor: PropertyDrawer, SerializedObject, EditorGUI) and the
// inspector window that uses them: Inspector.Draw prints each shown field of an object's
// components as one line, "  name: value", with " (disabled)" when drawn with GUI.enabled false.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public static class GUI
    {
        public static bool enabled { get; set; } = true;
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are ignored and nothing is stored, whereas Unity's Rect keeps x, y, width
        /// and height.
        /// </summary>
        public Rect(float x, float y, float width, float height) { }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }
}

namespace UnityEditor
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class CustomPropertyDrawer : Attribute
    {
        internal readonly Type type;
        public CustomPropertyDrawer(Type type) { this.type = type; }
    }

    public abstract class PropertyDrawer
    {
        public PropertyAttribute attribute { get; internal set; }

        public virtual void OnGUI(Rect position, SerializedProperty property, GUIContent label)
        {
            EditorGUI.PropertyField(position, property, label, true);
        }

        public virtual float GetPropertyHeight(SerializedProperty property, GUIContent label)
        {
            return EditorGUI.GetPropertyHeight(property, label);
        }
    }

    /// <summary>
    /// Only six kinds exist here, whereas Unity's enum has more, such as Enum, Vector3 and Color;
    /// an enum-typed field reports Generic in this stub, because enums are not primitive.
    /// </summary>
    public enum SerializedPropertyType { Generic, Integer, Boolean, Float, String, ObjectReference }

    public class SerializedObject
    {
        public SerializedObject(UnityEngine.Object obj) { targetObject = obj; }

        public UnityEngine.Object targetObject { get; private set; }

        /// <summary>The serialized field of that name (public, or [SerializeField]), or null.</summary>
        public SerializedProperty FindProperty(string propertyPath)
        {
            // Only a top-level field name matches here, whereas Unity also follows dotted paths
            // into nested fields.
            return Properties().FirstOrDefault(p => p.name == propertyPath);
        }

        /// <summary>The serialized fields in declaration order, base classes first.</summary>
        internal IEnumerable<SerializedProperty> Properties()
        {
            var types = new List<Type>();
            for (Type t = targetObject.GetType(); t != null; t = t.BaseType) types.Insert(0, t);
            foreach (Type t in types)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).OrderBy(f => f.MetadataToken))
                    if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && f.GetCustomAttribute<NonSerializedAttribute>() == null
                        && f.GetCustomAttribute<HideInInspector>() == null && Serializable(f.FieldType))
                        yield return new SerializedProperty(this, f);
        }

        private static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            return t.IsValueType || t == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(t)
                   || t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }
    }

    public class SerializedProperty
    {
        internal readonly FieldInfo info;

        internal SerializedProperty(SerializedObject serializedObject, FieldInfo info)
        {
            this.serializedObject = serializedObject;
            this.info = info;
        }

        public SerializedObject serializedObject { get; private set; }
        public string name { get { return info.Name; } }
        internal object value { get { return info.GetValue(serializedObject.targetObject); } }
        public bool boolValue { get { return value is bool b && b; } }
        public UnityEngine.Object objectReferenceValue { get { return value as UnityEngine.Object; } }

        public SerializedPropertyType propertyType
        {
            get
            {
                Type t = info.FieldType;
                if (t == typeof(bool)) return SerializedPropertyType.Boolean;
                if (typeof(UnityEngine.Object).IsAssignableFrom(t)) return SerializedPropertyType.ObjectReference;
                if (t == typeof(string)) return SerializedPropertyType.String;
                if (t == typeof(float) || t == typeof(double)) return SerializedPropertyType.Float;
                return t.IsPrimitive ? SerializedPropertyType.Integer : SerializedPropertyType.Generic;
            }
        }
    }

    public static class EditorGUI
    {
        /// <summary>Prints the field as one line: its label, its value, and whether it is disabled.</summary>
        public static void PropertyField(Rect position, SerializedProperty property, GUIContent label, bool includeChildren)
        {
            // The field is written as a console line rather than drawn, and position and
            // includeChildren are ignored; Unity draws an editable control inside position.
            string value = Show(property.value);
            if (property.propertyType == SerializedPropertyType.ObjectReference) value += " (" + property.info.FieldType.Name + ")";
            Console.WriteLine("  " + label.text + ": " + value + (GUI.enabled ? "" : " (disabled)"));
        }

        public static float GetPropertyHeight(SerializedProperty property, GUIContent label)
        {
            // Every field gets a fixed 18 here, whereas Unity's height depends on the property's
            // type and on whether its children are expanded.
            return 18f;
        }

        private static string Show(object value)
        {
            if (value is UnityEngine.Object o) return o ? o.name : "None";
            if (value == null) return "None";
            if (value is bool b) return b ? "true" : "false";
            if (value is System.Collections.IEnumerable list && !(value is string))
                return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The inspector window: for each component, each serialized field is drawn by the drawer of its
    /// PropertyAttribute when there is one (found in the loaded assemblies), else by EditorGUI.
    /// </summary>
    public static class Inspector
    {
        private static readonly Dictionary<Type, Type> Drawers = new Dictionary<Type, Type>();

        public static void Draw(UnityEngine.Object target)
        {
            if (!target)
            {
                Console.WriteLine("(nothing to inspect)");
                return;
            }
            var go = target as GameObject;
            IEnumerable<UnityEngine.Object> components = go ? go.components.Where(c => c) : new[] { target };
            foreach (UnityEngine.Object c in components)
            {
                Console.WriteLine(c.GetType().Name);
                float y = 0f;
                foreach (SerializedProperty property in new SerializedObject(c).Properties())
                {
                    var label = new GUIContent(property.name);
                    PropertyDrawer drawer = DrawerFor(property.info);
                    float height = drawer != null ? drawer.GetPropertyHeight(property, label) : EditorGUI.GetPropertyHeight(property, label);
                    var position = new Rect(0f, y, 300f, height);
                    if (drawer != null) drawer.OnGUI(position, property, label);
                    else EditorGUI.PropertyField(position, property, label, true);
                    y += height;
                }
            }
        }

        private static PropertyDrawer DrawerFor(FieldInfo field)
        {
            foreach (PropertyAttribute a in field.GetCustomAttributes<PropertyAttribute>(true))
            {
                Type type = DrawerType(a.GetType());
                if (type == null) continue;
                var drawer = (PropertyDrawer)Activator.CreateInstance(type, true);
                drawer.attribute = a;
                return drawer;
            }
            return null;
        }

        /// <summary>The PropertyDrawer class marked [CustomPropertyDrawer] for this attribute type, if any.</summary>
        private static Type DrawerType(Type attributeType)
        {
            if (!Drawers.TryGetValue(attributeType, out Type drawer))
            {
                drawer = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                    .FirstOrDefault(t => typeof(PropertyDrawer).IsAssignableFrom(t) && !t.IsAbstract
                                         && t.GetCustomAttributes<CustomPropertyDrawer>().Any(d => d.type == attributeType));
                Drawers[attributeType] = drawer;
            }
            return drawer;
        }
    }
}
