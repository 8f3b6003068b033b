/*
 * Base fixture for game tests. The constructor resets the engine, points Resources at the build's
 * Resources folder, gives Application.persistentDataPath a fresh temporary folder and sends
 * Console output into Output. Dispose resets the engine again, restores the console and deletes
 * that folder. Parallel runs are turned off for the assembly because this state is static and
 * shared by every test. Helpers add placeholder prefabs by name and reach private members through
 * reflection, searching each base type in turn.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene at time zero, with what the game prints captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Covers instance and static, public and non-public members. The loops below add DeclaredOnly
    /// per type so that private members of base classes are found as well.
    /// </summary>
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    private readonly TextWriter _console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();
    protected static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "Data");
    /// <summary>
    /// A new GUID per test instance keeps saved files from one test out of the next.
    /// </summary>
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Reset();
        // Restored on every test because some tests point Root at the Data folder.
        Resources.Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        Application.persistentDataPath = _dataPath;
        Console.SetOut(Output);
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        Console.SetOut(_console);
        if (Directory.Exists(_dataPath)) Directory.Delete(_dataPath, true);
    }

    protected static GameObject Add(string prefab)
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefab));
    }

    protected static T Add<T>() where T : Component
    {
        // T's class name picks the placeholder, and Prefab.GameType attaches the game's behaviour
        // of that name if one exists.
        return Add(typeof(T).Name).GetComponent<T>();
    }

    protected static void Set(object target, string field, object value)
    {
        Field(target.GetType(), field).SetValue(target, value);
    }

    protected static T Get<T>(object target, string field)
    {
        return (T)Field(target.GetType(), field).GetValue(target);
    }

    protected static object Call(object target, string method, params object[] args)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            // Searching one type at a time is needed because GetMethod does not return private
            // methods declared on base types. The most derived match is the one invoked.
            MethodInfo m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly);
            if (m != null) return m.Invoke(target, args);
        }
        throw new MissingMethodException(method);
    }

    private static FieldInfo Field(Type type, string name)
    {
        for (; type != null; type = type.BaseType)
        {
            FieldInfo f = type.GetField(name, Any | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        // Reached only when no type in the chain declares the field.
        throw new MissingFieldException(name);
    }
}
