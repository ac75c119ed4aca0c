// Plays the example in-process, as a new user would: a fresh PlayerPrefs folder, the scripts' static
// state as a new run of the program has it, and the example's own commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly string folder = Path.Combine(Path.GetTempPath(), "unity-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>Starts at a level ("0" to "4", or "football"), with these PlayerPrefs saved first.</summary>
    public Game(string start = "0", params (string key, int value)[] prefs)
    {
        Environment.SetEnvironmentVariable("UNITY_DATA_DIR", folder);
        foreach (var t in typeof(mainMenu).Assembly.GetTypes())
        {
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            t.TypeInitializer?.Invoke(null, null);
        }
        Engine.Out = output;
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Program.Start(start);
    }

    /// <summary>Carries out the commands and returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int mark = output.ToString().Length;
        foreach (var c in commands)
            Program.Do(c);
        return output.ToString().Substring(mark);
    }

    public string Output { get { return output.ToString(); } }

    public static GameObject Find(string name) { return Engine.Objects.First(g => g.name == name); }

    public void Dispose()
    {
        Engine.Reset();
        Engine.Out = Console.Out;
        Directory.Delete(folder, true);
    }
}
