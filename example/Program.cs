// The host's part: Unity creates the objects, fills their saved fields, steps the frames and hands
// taps to the handlers. Commands come from a file given as the first argument, or from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Assets.Scripts.Core.Data;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.DllUpdate;
using Assets.Scripts.General;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Base;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every reflection lookup uses these flags, so command scripts reach private and static
    /// members as well as public ones.
    /// </summary>
    private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// The assembly that holds the game's scripts; FindType, Resolve and Show use it to tell game
    /// types from others.
    /// </summary>
    private static readonly Assembly GameAssembly = typeof(Assets.Scripts.General.ResourcesManager).Assembly;
    /// <summary>
    /// The object most commands act on. add, show, click and tap set it, and Front keeps it while
    /// no form is open.
    /// </summary>
    private static GameObject _current;
    /// <summary>
    /// Children of an inactive object are inactive in the hierarchy, so a prefab placed here does
    /// not run Awake until Run moves it out.
    /// </summary>
    private static GameObject _unwoken;

    public static int Main(string[] args)
    {
        // Invariant culture makes "1.5" parse and numbers print the same on every machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Each run is a fresh install: the app's data folder starts empty.
        string dataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        // The folder is deleted before its path is given to the game, so the game finds no saved
        // data.
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        Application.persistentDataPath = dataPath;
        // The first scene's managers are awake before anything else runs.
        foreach (Type manager in new[] { typeof(DataManager), typeof(UseJsonData), typeof(PayControl), typeof(ScriptVersionChecker) })
            new GameObject(manager.Name).AddComponent(manager);
        // An added prefab waits under this inactive holder until its saved fields are set (see Run).
        _unwoken = new GameObject("Unwoken");
        _unwoken.SetActive(false);
        // Kept across scene loads, so an object still waiting here survives a load command.
        UnityEngine.Object.DontDestroyOnLoad(_unwoken);
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        // Reading stops at the end of the input or once the application has begun quitting.
        while ((line = input.ReadLine()) != null && !Application.isQuitting)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped and not echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try
            {
                Run(Tokens(line));
            }
            catch (Exception e)
            {
                // An error ends only its own command, and the loop goes on. A method called
                // through reflection throws TargetInvocationException, so its inner exception's
                // message is the one shown.
                Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
        return 0;
    }

    private static List<string> Tokens(string line)
    {
        // A quoted run becomes one token without its quotes, and everything else splits on
        // whitespace: set _title "big boss" gives set, _title and big boss.
        return Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
    }

    private static void Run(List<string> t)
    {
        // rest holds the arguments after the command word; call and show skip one more, because
        // rest's first element is their path or form id.
        List<string> rest = t.Skip(1).ToList();
        // Unity fills saved fields before Awake: an added object wakes at the first command that is not a set.
        if (t[0] != "set" && _current && _current.transform.parent == _unwoken.transform) _current.transform.SetParent(null, false);
        switch (t[0])
        {
            case "add":
                _current = Add(t[1], t.Skip(2));
                break;
            case "set":
                // The value tokens are joined back with single spaces, so set _title a   b stores
                // "a b".
                Set(t[1], string.Join(" ", t.Skip(2)));
                break;
            case "call":
                object result = Call(t[1], rest.Skip(1).ToList());
                // Methods that return void yield null and print nothing.
                if (result != null) Console.WriteLine("= " + Show(result));
                break;
            case "touch":
                // Each argument must parse as an int, or a FormatException ends the command before
                // any frame is stepped.
                Input.SetTouches(rest.Select(int.Parse).ToArray());
                Engine.Step();
                break;
            case "hold":
                Input.HoldTouches(rest.Select(int.Parse).ToArray());
                Engine.Step();
                break;
            case "load":
                SceneManager.LoadScene(t[1]);
                break;
            case "wait":
                Engine.Wait(float.Parse(t[1]));
                break;
            case "print":
                Print(_current);
                break;
            case "show":
                // The form id must match a UIFormId name exactly. Extra arguments are typed by
                // Guess before being passed to the form.
                UIManager.Instance.ShowForm((UIFormId)Enum.Parse(typeof(UIFormId), t[1]), rest.Skip(1).Select(Guess).ToArray());
                _current = Front();
                break;
            case "click":
                if (!Touchable()) break;
                // OnClick receives a new, empty GameObject whose only data is its name, the second
                // token; it is destroyed after the call.
                var button = new GameObject(t[1]);
                UIManager.Instance.TopForm.OnClick(button);
                UnityEngine.Object.Destroy(button);
                _current = Front();
                break;
            case "tap":
                if (!Touchable()) break;
                // The third token is a 1-based index among the top form's components of that type
                // name, in child order. For example, tap ItemCell 2 OnSelect 5 picks the second
                // ItemCell, and ElementAt throws if there are fewer.
                Component item = UIManager.Instance.TopForm.GetComponentsInChildren<Component>().Where(c => c.GetType().Name == t[1]).ElementAt(int.Parse(t[2]) - 1);
                // The first method with this name wins, looking at the most derived type first;
                // overloads are not chosen by argument count.
                MethodInfo handler = Methods(item.GetType(), t[3]).First();
                // Parameter i takes token 4 + i converted to its type; too few tokens throw.
                handler.Invoke(item, handler.GetParameters().Select((p, i) => Convert(t[4 + i], p.ParameterType)).ToArray());
                _current = Front();
                break;
            case "inspect":
                UnityEditor.Inspector.Draw(_current);
                break;
            default:
                Console.WriteLine("! unknown command " + t[0]);
                break;
        }
    }

    /// <summary>On a device a tap reaches no form whose GraphicRaycaster is off.</summary>
    private static bool Touchable()
    {
        BaseForm top = UIManager.Instance.TopForm;
        // With no form open, the tap goes ahead.
        if (top == null || top.GetComponent<GraphicRaycaster>().enabled) return true;
        Console.WriteLine("(the tap was not taken: " + top.name + " takes no touch)");
        return false;
    }

    private static GameObject Front()
    {
        BaseForm top = UIManager.Instance.TopForm;
        // With no form open, the current object is kept.
        return top != null ? top.gameObject : _current;
    }

    /// <summary>Puts a prefab in the scene, with any extra components the prefab carries.</summary>
    private static GameObject Add(string prefab, IEnumerable<string> extra)
    {
        GameObject template = Resources.Load<GameObject>(prefab);
        // Extra components are added to the loaded prefab before copying, so the copy has them
        // when it wakes.
        foreach (string name in extra) template.AddComponent(FindType(name));
        // The copy is made under the inactive holder, so its saved fields can be set before Awake
        // runs.
        return UnityEngine.Object.Instantiate(template, _unwoken.transform);
    }

    private static Type FindType(string name)
    {
        // Searches the game assembly, then UnityEngine's, by short or full name; when two types
        // share a short name, the first in GetTypes order wins.
        return GameAssembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).FirstOrDefault(t => t.Name == name || t.FullName == name)
               ?? throw new ArgumentException("no class " + name);
    }

    /// <summary>A member of the current object's components, or Class.member: a static one, or one
    /// of the class's Instance when it has one; or Class.field.member, one of that field's value.</summary>
    private static (object target, Type type, string member) Resolve(string path, Func<Type, string, bool> has)
    {
        int dot = path.LastIndexOf('.');
        // A path with no dot, or one starting with a dot, is looked up on the current object.
        if (dot > 0)
        {
            string owner = path.Substring(0, dot), member = path.Substring(dot + 1);
            // An owner that contains a dot and is not itself a type name is evaluated as a path
            // through Call. For example, DataManager.PlayerData.PlayerName reads PlayerData and
            // then looks up PlayerName on that value's runtime type.
            if (owner.Contains('.') && !GameAssembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).Any(t => t.Name == owner || t.FullName == owner))
            {
                object value = Call(owner, new List<string>());
                return (value, value.GetType(), member);
            }
            Type type = FindType(owner);
            // FlattenHierarchy lets a static Instance declared on a base singleton class count.
            PropertyInfo instance = type.GetProperty("Instance", Any | BindingFlags.FlattenHierarchy);
            bool isStatic = type.GetMember(member, Any | BindingFlags.FlattenHierarchy).Any(m => m is FieldInfo f ? f.IsStatic : m is MethodInfo mi ? mi.IsStatic : m is PropertyInfo p && p.GetMethod.IsStatic);
            // Static members, and classes without an Instance, resolve with a null target.
            if (isStatic || instance == null) return (null, type, member);
            object target = instance.GetValue(null);
            // The instance's runtime type is returned, so members of a derived class are found
            // too.
            return (target, target.GetType(), member);
        }
        if (!_current) throw new InvalidOperationException("no current object");
        // Only components on the current object itself are searched, inactive included, and then
        // the GameObject last, so a component member hides a GameObject member of the same name.
        foreach (object c in _current.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == _current).Cast<object>().Append(_current))
            if (has(c.GetType(), path)) return (c, c.GetType(), path);
        throw new ArgumentException(_current.name + " has no " + path);
    }

    private static void Set(string path, string value)
    {
        // Set accepts a field or a property, and a field of that name wins over a property.
        var r = Resolve(path, (type, m) => Field(type, m) != null || type.GetProperty(m, Any) != null);
        FieldInfo f = Field(r.type, r.member);
        if (f != null) f.SetValue(r.target, Convert(value, f.FieldType));
        else r.type.GetProperty(r.member, Any).SetValue(r.target, Convert(value, r.type.GetProperty(r.member, Any).PropertyType));
    }

    private static FieldInfo Field(Type type, string name)
    {
        // DeclaredOnly lookups walk up the base classes, because a plain GetField does not return
        // private fields declared in a base class.
        for (; type != null; type = type.BaseType)
        {
            FieldInfo f = type.GetField(name, Any | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        return null;
    }

    private static object Call(string path, List<string> args)
    {
        var r = Resolve(path, (type, m) => Methods(type, m).Any() || type.GetProperty(m, Any) != null || Field(type, m) != null);
        // When no method has the name, the field or property value is returned and any arguments
        // are ignored.
        if (!Methods(r.type, r.member).Any())
            return Field(r.type, r.member) != null ? Field(r.type, r.member).GetValue(r.target) : r.type.GetProperty(r.member, Any).GetValue(r.target);
        // Overloads are tried from fewest parameters up. The first one whose required parameters
        // the arguments cover, and which can take them all or ends in params, is chosen. For
        // Foo(int) and Foo(int, int = 0), one argument picks the first and two pick the second;
        // when none fits, First throws.
        MethodInfo method = Methods(r.type, r.member).OrderBy(m => m.GetParameters().Length)
            .First(m => m.GetParameters().Count(p => !p.IsOptional) <= args.Count && (m.GetParameters().Length >= args.Count || IsParams(m)));
        ParameterInfo[] ps = method.GetParameters();
        var values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            // A params parameter collects every remaining argument, each typed by Guess, into an
            // object array.
            if (IsParams(method) && i == ps.Length - 1) values[i] = args.Skip(i).Select(Guess).ToArray();
            else values[i] = i < args.Count ? Convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
        }
        return method.Invoke(r.target, values);
    }

    private static IEnumerable<MethodInfo> Methods(Type type, string name)
    {
        // Methods declared in base classes are included, with the derived type's first, so an
        // override and its base method both appear.
        for (; type != null; type = type.BaseType)
            foreach (MethodInfo m in type.GetMethods(Any | BindingFlags.DeclaredOnly).Where(m => m.Name == name))
                yield return m;
    }

    private static bool IsParams(MethodInfo m)
    {
        ParameterInfo last = m.GetParameters().LastOrDefault();
        return last != null && last.GetCustomAttribute<ParamArrayAttribute>() != null;
    }

    /// <summary>A value typed by its text: true/false, a whole number, a number, or a string.</summary>
    private static object Guess(string text)
    {
        // Order matters: "true" becomes a bool, "1" an int, and "1.5" or "1e3" a float, and any
        // other text stays a string.
        if (bool.TryParse(text, out bool b)) return b;
        if (int.TryParse(text, out int i)) return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return text;
    }

    private static object Convert(string text, Type type)
    {
        if (type == typeof(string)) return text;
        if (type == typeof(object)) return Guess(text);
        // Enum names are matched ignoring case.
        if (type.IsEnum) return Enum.Parse(type, text, true);
        if (type == typeof(JsonData)) return JsonMapper.ToObject(text);
        if (type == typeof(Vector3))
        {
            // A vector is written as three comma-separated numbers, such as 1,2.5,0; fewer than
            // three throw.
            float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
        // The given text is printed each time the action is invoked.
        if (type == typeof(Action)) return (Action)(() => Console.WriteLine(text));
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            // The first root object in the scene with that name is used, or a new one is made with
            // it.
            GameObject go = Engine.SceneObjects.FirstOrDefault(o => o.name == text && o.transform.parent == null) ?? new GameObject(text);
            // For a component type the result is null when the object lacks one, which empties a
            // reference field.
            return type == typeof(GameObject) ? go : go.GetComponent(type);
        }
        MethodInfo get = type.GetMethod("Get", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(int) }, null);
        // Types with a static Get(int), such as config tables, are looked up by the number.
        if (get != null) return get.Invoke(null, new object[] { int.Parse(text) });
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    private static string Show(object value)
    {
        if (value is JsonData json) return json.ToJson();
        if (value is byte[] bytes) return System.Text.Encoding.UTF8.GetString(bytes);
        // Game-assembly values other than enums and Unity objects print as JSON; this test comes
        // before the list case, so game collections print as JSON too.
        if (value.GetType().Assembly == GameAssembly && !value.GetType().IsEnum && !(value is UnityEngine.Object)) return JsonMapper.ToJson(value);
        // Strings are enumerable, so they are excluded here and printed whole; other sequences
        // print as [a, b] with each element shown the same way.
        if (value is System.Collections.IEnumerable list && !(value is string))
            return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>The object's components, position, and the texts and states of its active parts.</summary>
    private static void Print(GameObject go)
    {
        // Unity's bool test is also false for a destroyed object.
        if (!go)
        {
            Console.WriteLine("(the current object is destroyed)");
            return;
        }
        Console.WriteLine(go.name + (go.activeSelf ? "" : " (inactive)") + " at " + go.transform.position
                          + " [" + string.Join(", ", go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go).Select(c => c.GetType().Name)) + "]");
        Camera camera = go.GetComponent<Camera>();
        if (camera) Console.WriteLine("  orthographicSize " + camera.orthographicSize.ToString("F2"));
        PrintParts(go.transform, "");
    }

    private static void PrintParts(Transform parent, string path)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            // Only active children are listed, and the recursion stops at an inactive one, so its
            // children are not printed either.
            if (!child.activeSelf) continue;
            string name = path + child.name;
            var parts = new List<string>();
            Text text = child.GetComponent<Text>();
            // Newlines are escaped so each part stays on one output line.
            if (text && text.text != null) parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
            Image image = child.GetComponent<Image>();
            if (image) parts.Add((image.sprite ? "sprite " + image.sprite.name + " " : "") + "fill " + image.fillAmount.ToString("F2"));
            Toggle toggle = child.GetComponent<Toggle>();
            if (toggle) parts.Add(toggle.isOn ? "on" : "off");
            Console.WriteLine("  " + name + (parts.Count > 0 ? ": " + string.Join(" ", parts) : ""));
            // Names build into paths such as Panel/Title, printed depth-first.
            PrintParts(child.transform, name + "/");
        }
    }
}
