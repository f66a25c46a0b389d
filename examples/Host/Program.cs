// The host: starts the game in the stand-in engine and reads one command a line (README.md lists
// them). It prints what the game logs and what the player would see happen outside the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Host builds the engine from command-line options, copies every line printed through
/// Engine.Output into Output and onto the console, and turns each text command into engine calls.
/// Main feeds it standard input, and Run can also be called with single lines.
/// </summary>
public class Host
{
    public readonly List<string> Output = new List<string>();

    public Host(params string[] args)
    {
        string scene = null, data = "save";
        int width = 1024, height = 768;
        // Options are read as flag and value pairs. An unknown flag is skipped together with its
        // value, and a last flag with no value after it is ignored, so "--screen 800x600 --scene"
        // sets an 800 by 600 screen and loads no scene by name.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--scene")
                scene = args[i + 1];
            else if (args[i] == "--data")
                data = args[i + 1];
            else if (args[i] == "--screen")
            {
                // "800x600" splits into "800" and "600". A value without an x fails on size[1],
                // and because nothing here catches it, the host stops before any command runs.
                var size = args[i + 1].Split('x');
                width = int.Parse(size[0]);
                height = int.Parse(size[1]);
            }
        }
        // This is set before anything is parsed or printed, so the float arguments of touch and
        // the numbers that show prints use a dot as the decimal separator on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Output = line =>
        {
            Output.Add(line);
            Console.WriteLine(line);
        };
        Engine.Reset(data, width, height);
        Scenes.Register();
        if (scene != null)
            Application.LoadLevel(scene);
        Engine.Open(0);
    }

    public static void Main(string[] args)
    {
        var host = new Host(args);
        string line;
        while (!Engine.quitting && (line = Console.ReadLine()) != null)
            host.Run(line);
    }

    // Runs one command; false once the host has ended.
    public bool Run(string line)
    {
        // Everything from the first '#' on is a comment. The rest is split on spaces with empty
        // pieces dropped, so "key Space 3  # jump" gives the verb "key" and the words "Space" and
        // "3".
        var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return !Engine.quitting;
        // Bad input, such as an unknown verb, a missing word, an unparsable number or a name that
        // finds nothing, becomes an "Error:" line and the session goes on. Exception types outside
        // the filter leave Run.
        try
        {
            Command(words[0], words.Skip(1).ToArray());
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException)
        {
            Error(line.Trim() + ": " + e.Message);
        }
        return !Engine.quitting;
    }

    void Error(string message) => Engine.Output("Error: " + message);

    /// <summary>
    /// Reads an optional repeat count at index at and defaults to 1: "key Space" runs one frame
    /// with the key, and "key Space 5" runs five.
    /// </summary>
    static int Count(string[] words, int at) => words.Length > at ? int.Parse(words[at]) : 1;

    void Command(string verb, string[] words)
    {
        switch (verb)
        {
            case "frames":
                Engine.RunFrames(int.Parse(words[0]));
                break;
            case "key":
                Engine.RunFrames(Count(words, 1), Enum.Parse<KeyCode>(words[0]));
                break;
            case "touch":
                Engine.RunFrames(Count(words, 2), null, new Vector2(float.Parse(words[0]), float.Parse(words[1])));
                break;
            case "click":
                Click(words);
                break;
            case "enter":
            case "exit":
                var (a, b) = Pair(words);
                Engine.Contact(a, b, verb == "enter");
                break;
            case "apppause":
                Engine.ApplicationPause(bool.Parse(words[0]));
                break;
            case "load":
                Application.LoadLevel(words[0]);
                break;
            case "show":
                Show(Object(string.Join(" ", words)));
                break;
            case "prefs":
                foreach (var pair in PlayerPrefs.All.OrderBy(p => p.Key))
                    Engine.Output(pair.Key + "=" + pair.Value);
                break;
            case "quit":
                Engine.quitting = true;
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    static GameObject Object(string name) => Engine.Find(name) ?? throw new ArgumentException("no object named " + name);

    // Object names may hold spaces: the split that names two objects wins.
    static (GameObject, GameObject) Pair(string[] words)
    {
        // Split points are tried from left to right, and the first one where both halves name
        // objects wins. For "Main Camera dude", i = 1 tries "Main" and "Camera dude", then i = 2
        // finds "Main Camera" and "dude". With fewer than two words the loop never runs and the
        // method throws.
        for (int i = 1; i < words.Length; i++)
        {
            GameObject a = Engine.Find(string.Join(" ", words.Take(i))), b = Engine.Find(string.Join(" ", words.Skip(i)));
            if (a != null && b != null)
                return (a, b);
        }
        throw new ArgumentException("no two objects named so");
    }

    void Click(string[] words)
    {
        // The words before the first word holding a dot name the object, that word is
        // Component.Method, and the words after it are joined into the argument, as in "click
        // mainCanvas DeathController.PerformDeathSequence".
        int at = Array.FindIndex(words, w => w.Contains('.'));
        var target = Object(string.Join(" ", words.Take(at)));
        var names = words[at].Split('.');
        var component = target.GetComponent(names[0]) as MonoBehaviour ?? throw new ArgumentException(target.name + " has no " + names[0]);
        var method = Engine.Method(component.GetType(), names[1]) ?? throw new ArgumentException(names[0] + " has no method " + names[1]);
        var parameters = method.GetParameters();
        // A method without parameters is invoked with null arguments. Otherwise the remaining text
        // is converted to the first parameter's type with invariant culture, for example "2.5" for
        // a float, and only that one argument is passed.
        var args = parameters.Length == 0 ? null
            : new[] { Convert.ChangeType(string.Join(" ", words.Skip(at + 1)), parameters[0].ParameterType, CultureInfo.InvariantCulture) };
        Engine.Invoke(component, method, args);
    }

    void Show(GameObject go)
    {
        Engine.Output($"{go.name} tag={go.tag} active={go.activeInHierarchy} position={go.transform.position} rotation={go.transform.eulerAngles} scale={go.transform.localScale}");
        foreach (var component in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var type = component.GetType();
            var values = type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType != typeof(Component))
                .Select(f => f.Name + "=" + Text(f.GetValue(component)))
                .Concat(type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
                    .Select(p => p.Name + "=" + Text(p.GetValue(component))));
            Engine.Output("  " + type.Name + ": " + string.Join(", ", values));
        }
    }

    /// <summary>
    /// Unity objects are tested through their bool conversion, so one that converts to false prints
    /// as "null". A Material that passes shows its colour, texture and offset, and arrays print
    /// each item through Text in turn.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        Material m when m => $"{m.name} (color={m.color} texture={Text(m.mainTexture)} offset={m.mainTextureOffset})",
        UnityEngine.Object o => o ? o.name : "null",
        Array array => "[" + string.Join(", ", array.Cast<object>().Select(Text)) + "]",
        _ => value.ToString(),
    };
}
