// Test helper: a fresh start of the game through the host, in its own HOME and language, with
// the player's commands and what the host printed for them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    readonly StringWriter output = new StringWriter();
    public readonly Host Host;
    public readonly string Home;

    public Play(string lang = "en_US.UTF-8", string home = null, int seed = 1)
    {
        Home = home ?? Directory.CreateTempSubdirectory("game").FullName;
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("LANG", lang);
        Environment.SetEnvironmentVariable("http_proxy", null);
        Host = new Host(output, seed);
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
