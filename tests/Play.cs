// Test helper: a fresh start of the game through the host, in its own HOME and language, with
// the player's commands and what the host printed for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    readonly StringWriter output = new StringWriter();
    public readonly Host Host;
    public readonly string Home;

    public Play(string lang = "en_US.UTF-8", string home = null, int seed = 1, string proxy = null)
    {
        Home = home ?? Directory.CreateTempSubdirectory("game").FullName;
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("LANG", lang);
        Environment.SetEnvironmentVariable("http_proxy", proxy);
        FreshStatics();
        Host = new Host(output, seed);
    }

    /// <summary>The game's statics as initialised, taken before any test runs game code.</summary>
    static readonly List<(FieldInfo field, object value)> initial = new List<(FieldInfo, object)>();

    static Play()
    {
        foreach (Type type in typeof(MainManager).Assembly.GetTypes())
            if (!type.ContainsGenericParameters)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) initial.Add((f, Copy(f.GetValue(null))));
    }

    static object Copy(object value)
    {
        if (value is Array array) return array.Clone();
        if (value is IDictionary dictionary)
        {
            IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
            foreach (DictionaryEntry e in dictionary) copy.Add(e.Key, e.Value);
            return copy;
        }
        if (value is IList list)
        {
            IList copy = (IList)Activator.CreateInstance(value.GetType());
            foreach (object item in list) copy.Add(item);
            return copy;
        }
        return value;
    }

    /// <summary>A new app process starts with the game's statics as initialised.</summary>
    static void FreshStatics()
    {
        foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
    }

    /// <summary>Plays the commands and returns what was printed since the last call.</summary>
    public string Do(params string[] commands)
    {
        foreach (string c in commands) Host.Command(c);
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    public string Show() { return Do("show"); }

    /// <summary>A fresh start whose save file already holds these values, each "type key value".</summary>
    public static Play WithSave(string lang, params string[] saved)
    {
        string home = Directory.CreateTempSubdirectory("game").FullName;
        string dir = Path.Combine(home, ".config", "unity3d", "Program");
        Directory.CreateDirectory(dir);
        File.WriteAllLines(Path.Combine(dir, "PlayerPrefs"), saved.Select(s => string.Join("\t", s.Split(' ', 3))));
        return new Play(lang, home);
    }

    /// <summary>A returning player: a first run on these saved values saves them as the game does, then a new start.</summary>
    public static Play Returning(string lang, params string[] saved)
    {
        Play first = WithSave("en_US.UTF-8", saved);
        first.Do("quit");
        return new Play(lang, first.Home);
    }

    /// <summary>A returning player in dungeon 1, from the main menu through the map (NewStart or Continue).</summary>
    public static Play Dungeon(string mode = "NewStart", params string[] saved)
    {
        Play p = Returning("en_US.UTF-8", saved);
        p.Do("click Sprite Play", "wait 1", "click Sprite Dungeon 1", "click Sprite GameMode" + mode, "wait 1");
        return p;
    }

    /// <summary>The sprite an active UISprite shows ("hidden" when it is disabled).</summary>
    public static string Sprite(string name) { UISprite s = GameObject.Find(name).GetComponent<UISprite>(); return s.enabled ? s.spriteName : "hidden"; }

    /// <summary>A value as saved in the PlayerPrefs file ("" when absent).</summary>
    public string Saved(string key)
    {
        string file = Path.Combine(Home, ".config", "unity3d", "Program", "PlayerPrefs");
        if (!File.Exists(file)) return "";
        foreach (string line in File.ReadAllLines(file))
        {
            string[] parts = line.Split('\t');
            if (parts[1] == key) return parts[2];
        }
        return "";
    }
}
