// Stand-in for the Unity engine's player: it puts the scripts of src/ on objects, fills their
// fields as a scene would, runs Awake, Start and the frames, and turns typed lines into the
// player's taps. What a player would see and hear is printed as it happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Player
{
    public const float FrameTime = 1f / 32;

    public static int Main(string[] args)
    {
        try
        {
            Start(args, Console.Out, "PlayerPrefs.txt");
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine("error: " + e.Message);
            return 2;
        }
        Run(Console.In);
        PlayerPrefs.Save();
        return PlayerLoop.errors > 0 ? 1 : 0;
    }

    // Builds the scene: the first script on GameMaster beside an AudioSource and a SoundBoard, each
    // further one on an object named after it; empty fields filled; field=value set as the
    // inspector would; then Awake and Start.
    public static void Start(IList<string> args, TextWriter output, string prefsFile)
    {
        PlayerLoop.NewScene(prefsFile, output);
        var scripts = new List<MonoBehaviour>();
        foreach (string name in args.Where(arg => !arg.Contains('=')))
        {
            Type type = typeof(SoundBoard).Assembly.GetType(name);
            if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
            {
                throw new ArgumentException("unknown script " + name);
            }
            var holder = new GameObject(scripts.Count == 0 ? "GameMaster" : name);
            holder.AddComponent<AudioSource>();
            holder.AddComponent<Image>();
            scripts.Add((MonoBehaviour)holder.AddComponent(type));
            if (scripts.Count == 1 && type != typeof(SoundBoard))
            {
                scripts.Add(holder.AddComponent<SoundBoard>());
            }
        }
        foreach (var script in scripts)
        {
            foreach (FieldInfo field in Serialized(script))
            {
                if (field.GetValue(script) == null && typeof(Object).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(script, Fill(field.Name, field.FieldType));
                }
            }
        }
        foreach (string setting in args.Where(arg => arg.Contains('=')))
        {
            string[] pair = setting.Split('=', 2);
            var fields = scripts.SelectMany(script => Serialized(script).Where(field => field.Name == pair[0])
                .Select(field => (script, field))).ToList();
            if (fields.Count == 0)
            {
                throw new ArgumentException("unknown field " + pair[0]);
            }
            foreach (var (script, field) in fields)
            {
                field.SetValue(script, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
            }
        }
        PlayerLoop.Begin();
    }

    // The typed lines, one by one, until they run out or the scripts load another scene.
    public static void Run(TextReader lines)
    {
        string line;
        while (SceneManager.requestedScene == null && (line = lines.ReadLine()) != null)
        {
            Handle(line);
        }
    }

    // One typed line, then one frame: wait <seconds> | pick <object> <index> [<caption>] |
    // <object> <method> [<argument>].
    public static void Handle(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1)
        {
            PlayerLoop.Error("cannot read the line " + line);
        }
        else if (words.Length > 1 && words[0] == "wait")
        {
            float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
            for (float waited = 0; waited < seconds && SceneManager.requestedScene == null; waited += FrameTime)
            {
                PlayerLoop.Frame(FrameTime);
            }
        }
        else if (words.Length > 1)
        {
            bool pick = words[0] == "pick";
            string name = words[pick ? 1 : 0];
            GameObject target = GameObject.Find(name);
            if (target == null)
            {
                PlayerLoop.Error("no active object named " + name);
            }
            else if (pick)
            {
                var dropdown = target.GetComponentInChildren<Dropdown>();
                dropdown.value = int.Parse(words[2]);
                if (words.Length > 3)
                {
                    dropdown.captionText.text = string.Join(" ", words.Skip(3));
                }
            }
            else if (words.Length > 2)
            {
                target.SendMessage(words[1], Argument(string.Join(" ", words.Skip(2))));
            }
            else
            {
                target.SendMessage(words[1]);
            }
        }
        if (SceneManager.requestedScene == null)
        {
            PlayerLoop.Frame(FrameTime);
        }
    }

    private static IEnumerable<FieldInfo> Serialized(MonoBehaviour script) =>
        script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(field => field.IsPublic || field.IsDefined(typeof(SerializeField)));

    // An empty field gets a new object or asset named after it, holding what the scripts look up
    // on it.
    private static Object Fill(string name, Type type)
    {
        if (type.IsSubclassOf(typeof(Component)))
        {
            return new GameObject(name).AddComponent(type);
        }
        if (type == typeof(GameObject))
        {
            var made = new GameObject(name);
            made.AddComponent<Image>();
            made.AddComponent<Button>();
            made.AddComponent<Dropdown>().captionText = made.AddComponent<Text>();
            return made;
        }
        var asset = (Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }

    private static object Argument(string text)
    {
        if (int.TryParse(text, out int number))
        {
            return number;
        }
        return bool.TryParse(text, out bool flag) ? flag : text;
    }
}
