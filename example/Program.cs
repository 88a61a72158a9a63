// The engine's part for the game: loads the main scene, runs its frames and takes typed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    static readonly Assembly Game = typeof(MainSceneUI).Assembly;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Execute(line);
            if (output != "") Console.WriteLine(output);
        }
    }

    /// <summary>
    /// Registers the scenes and prefabs, wakes the main scene and runs its first frame.
    /// </summary>
    public static void Start()
    {
        EngineHost.Reset();
        Scenes.Register();
        EngineHost.StartScene(Scenes.Main);
        EngineHost.Frame();
    }

    /// <summary>
    /// One command: "wait SECONDS", "key NAME", "screen" or "Type.Method args..."; text after '#'
    /// is a comment. Returns what it prints ("" for nothing); a failed command gives one "Error:" line.
    /// </summary>
    public static string Execute(string line)
    {
        var words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            switch (words[0])
            {
                case "wait": EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); return "";
                case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(words[1])); return "";
                case "screen": return Screen();
            }
            return Call(words[0], words.Skip(1).ToArray());
        }
        catch (Exception e)
        {
            if (e is TargetInvocationException t) e = t.InnerException;
            return "Error: " + e.GetType().Name + ": " + e.Message.Replace('\n', ' ');
        }
    }

    // A public method of a game type, on its live object (as a button or the Android bridge calls
    // it) or static; the first overload of that arity whose parameters take the args, text last.
    static string Call(string command, string[] args)
    {
        int dot = command.LastIndexOf('.');
        var type = dot > 0 ? Game.GetType(command.Substring(0, dot)) : null;
        if (type == null) throw new ArgumentException("unknown command or type: " + command);
        string name = command.Substring(dot + 1);
        var live = typeof(Object).IsAssignableFrom(type) ? Object.FindObjectOfType(type) : null;
        var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .Where(m => m.Name == name && m.DeclaringType.Assembly == Game && m.GetParameters().Length == args.Length)
            .OrderBy(m => m.GetParameters().Count(p => p.ParameterType == typeof(string)));
        if (!methods.Any()) throw new MissingMethodException(type.Name + " has no public " + name + " taking " + args.Length + " argument(s)");
        foreach (var m in methods)
        {
            var ps = m.GetParameters();
            var values = new object[args.Length];
            bool ok = true;
            for (int i = 0; i < args.Length && ok; i++) ok = TryConvert(args[i], ps[i].ParameterType, out values[i]);
            if (!ok) continue;
            if (!m.IsStatic && live == null) throw new InvalidOperationException("no live " + type.Name);
            var result = m.Invoke(m.IsStatic ? null : live, values);
            return m.ReturnType == typeof(void) ? "" : Format(result);
        }
        throw new ArgumentException("arguments do not fit " + type.Name + "." + name);
    }

    static bool TryConvert(string s, Type t, out object value)
    {
        value = null;
        try
        {
            if (t.IsEnum)
            {
                if (!Enum.IsDefined(t, s)) return false;
                value = Enum.Parse(t, s);
            }
            else value = Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            return true;
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            return false;
        }
    }

    static string Format(object value)
    {
        if (value == null) return "null";
        if (value is IEnumerable list && !(value is string)) return string.Join(", ", list.Cast<object>());
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// What a player would see: the active Texts that hold text, Image fill amounts, Toggle and
    /// Button states, each with its object's path.
    /// </summary>
    public static string Screen()
    {
        var lines = new List<string>();
        foreach (var root in Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) Show(root, root.name, lines);
        return string.Join(Environment.NewLine, lines);
    }

    static void Show(Transform t, string path, List<string> lines)
    {
        if (!t.gameObject.activeInHierarchy) return;
        foreach (var b in t.GetComponents<Behaviour>())
        {
            string shown = !b.enabled ? null
                : b is Text x ? (string.IsNullOrEmpty(x.text) ? null : "\"" + x.text.Replace("\n", "\\n") + "\"")
                : b is Image i ? "fill " + i.fillAmount.ToString("0.###", CultureInfo.InvariantCulture)
                : b is Toggle g ? (g.isOn ? "on" : "off")
                : b is Button u ? (u.interactable ? "button" : "button, not interactable")
                : null;
            if (shown != null) lines.Add(path + ": " + shown);
        }
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), path + "/" + t.GetChild(i).name, lines);
    }
}
