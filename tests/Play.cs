// Drives a fresh host with its own data folder, as a player would, and reads the results back.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly Host Host;
    public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public Play(params string[] args) : this(null, args) { }

    // A host started with these key=value lines already saved in its PlayerPrefs.
    public Play(string[] prefs, string[] args)
    {
        Directory.CreateDirectory(Data);
        if (prefs != null)
            File.WriteAllLines(Path.Combine(Data, "prefs.txt"), prefs);
        Host = new Host(args.Concat(new[] { "--data", Data }).ToArray());
    }

    // The game scene after its first frame, with these PlayerPrefs saved before it started.
    public static Play Level(params string[] prefs) => new Play(prefs, new[] { "--scene", "controls2" }).Do("frames 1");

    // Runs host commands, one a line.
    public Play Do(string commands)
    {
        foreach (var line in commands.Split('\n'))
            Host.Run(line);
        return this;
    }

    public static GameObject Obj(string name) => Engine.Find(name);

    public static bool Active(string name) => Engine.Find(name).activeSelf;

    public static int Clones(string name) => Engine.Objects.Count(g => g.name == name + "(Clone)");

    public static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    public bool Printed(string text) => Host.Output.Any(line => line.Contains(text));

    public int Count(string text) => Host.Output.Count(line => line.Contains(text));

    // A private field of a script, as the inspector's debug view shows it.
    public static object Private(object target, string field)
        => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
}
