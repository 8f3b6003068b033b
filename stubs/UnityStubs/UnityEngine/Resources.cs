// Stand-in for Unity's Resources and prefab loading. Text assets are real files under the build's
// Resources folder. A prefab is a blank placeholder (missing art): a GameObject named by the path's
// last part, carrying the game's MonoBehaviour of that name if there is one, whose serialized
// component, GameObject and UI fields are filled with blank children (three for an array).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (string ext in new[] { ".json", ".txt", ".bytes" })
                {
                    string file = Path.Combine(Root, path + ext);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file));
                }
                if (type == typeof(TextAsset)) return null;
            }
            // A path with no asset still gives a placeholder GameObject here, where Unity's
            // Resources.Load returns null.
            GameObject prefab = Prefab.Template(path);
            return type == typeof(GameObject) || type == typeof(Object) ? prefab : prefab.GetComponent(type);
        }
    }

    internal static class Prefab
    {
        private const int Depth = 4;

        internal static GameObject Template(string path)
        {
            var template = new GameObject(Path.GetFileName(path), false) { prefabPath = path };
            template.SetActive(false);
            Type type = GameType(template.name);
            if (type != null) template.AddComponent(type);
            return template;
        }

        /// <summary>A scene copy of the template, with the template's components filled.</summary>
        internal static GameObject Build(GameObject template, Transform parent)
        {
            var go = new GameObject(template.name);
            go.SetActive(false);
            foreach (Component c in template.components.Skip(1))
            {
                Component added = go.GetComponent(c.GetType()) ?? go.AddComponent(c.GetType());
                if (c.GetType().Assembly != typeof(Prefab).Assembly) Fill(added, 0);
            }
            go.transform.SetParent(parent, false);
            go.SetActive(true);
            return go;
        }

        private static readonly Dictionary<string, Type> GameTypes = new Dictionary<string, Type>();

        /// <summary>The game's MonoBehaviour whose class has this name, if any (looked up once a name).</summary>
        internal static Type GameType(string name)
        {
            Type found;
            if (GameTypes.TryGetValue(name, out found)) return found;
            // Unity loads every script assembly at start; here the host's references are loaded.
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null)
                foreach (AssemblyName reference in entry.GetReferencedAssemblies())
                    try { Assembly.Load(reference); } catch (Exception) { }
            found = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a != typeof(Prefab).Assembly && !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);
            GameTypes[name] = found;
            return found;
        }

        internal static void Fill(Component owner, int depth)
        {
            for (Type t = owner.GetType(); t != null && t.Assembly != typeof(Prefab).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.GetCustomAttribute<NonSerializedAttribute>() != null || f.GetValue(owner) != null) continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray && Blank(ft.GetElementType()))
                    {
                        var holder = Child(owner.transform, f.Name);
                        Array array = Array.CreateInstance(ft.GetElementType(), 3);
                        for (int i = 0; i < 3; i++) array.SetValue(Make(holder.transform, (i + 1).ToString(), ft.GetElementType(), depth), i);
                        f.SetValue(owner, array);
                    }
                    else if (Blank(ft))
                    {
                        f.SetValue(owner, Make(owner.transform, f.Name, ft, depth));
                    }
                }
            }
        }

        private static bool Blank(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

        private static object Make(Transform parent, string name, Type type, int depth)
        {
            GameObject child = Child(parent, name);
            if (type == typeof(GameObject)) return child;
            Component c = child.GetComponent(type) ?? child.AddComponent(type);
            if (depth < Depth && type.Assembly != typeof(Prefab).Assembly) Fill(c, depth + 1);
            return c;
        }

        private static GameObject Child(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }
    }
}
