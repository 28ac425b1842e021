// Stand-in for the Unity player: it does the host's part and no more. It puts each named
// MonoBehaviour on its own GameObject in a blank placeholder scene, fills what the Inspector
// would fill with placeholders named after the fields, then takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;

/// <summary>
/// Builds a scene from the script names given on the command line, each script on its own
/// placeholder GameObject carrying a CanvasGroup, Image, Text, AudioSource and Animator, then reads
/// commands from standard input until it ends. Commands set the mouse position, press a key, make a
/// tagged placeholder, step the clock, click a Button field, print a field as a player would see
/// it, or call a public script method by reflection, optionally several times. A failing command
/// prints an error and the loop goes on.
/// </summary>
public sealed class Player
{
    private const int ArrayLength = 20;
    private const BindingFlags Fields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    private static readonly Assembly[] Assemblies = { typeof(house).Assembly, typeof(HeyzapTest).Assembly };
    private static readonly Type[] Standard = { typeof(CanvasGroup), typeof(Image), typeof(Text), typeof(AudioSource), typeof(Animator) };
    private readonly List<MonoBehaviour> _scripts = new List<MonoBehaviour>();

    public static int Main(string[] args)
    {
        Player player;
        try
        {
            player = new Player(args);
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine("error: " + e.Message);
            return 2;
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            player.Execute(line);
        }
        return 0;
    }

    /// <summary>
    /// Builds the scene as level 1: every script is filled before any wakes, then they wake in the
    /// order given and Start runs.
    /// </summary>
    public Player(params string[] scripts)
    {
        if (scripts.Length == 0)
        {
            throw new ArgumentException("usage: UnityPlayer Script [Script ...]");
        }
        StandIn.LoadedLevel = 1;
        foreach (string name in scripts)
        {
            Type type = FindType(name);
            if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
            {
                throw new ArgumentException("no MonoBehaviour named " + name);
            }
            GameObject go = Placeholder(name);
            go.SetActive(false);
            MonoBehaviour script = (MonoBehaviour)go.AddComponent(type);
            // Serialized fields get placeholders named after the field, and arrays of Objects or
            // Vector3 get 20 elements, whereas a Unity player would load the values saved in the
            // scene; plain values keep their defaults.
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.Instance).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    object value = Make(f.FieldType, f.Name);
                    if (value != null)
                    {
                        f.SetValue(script, value);
                    }
                }
            }
            _scripts.Add(script);
        }
        // The scripts wake in the order given here; Unity sets no Awake order between objects
        // unless a script execution order is set.
        _scripts.ForEach(s => s.gameObject.SetActive(true));
        StandIn.Run(0);
    }

    /// <summary>Runs one command; an unknown command or a bad argument prints an error.</summary>
    public void Execute(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                case "mouse":
                    StandIn.MousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "key":
                    if (!Enum.TryParse(words[1], out KeyCode key) || !Enum.IsDefined(typeof(KeyCode), key))
                    {
                        throw new ArgumentException("unknown key " + words[1]);
                    }
                    StandIn.PressKey(key);
                    break;
                case "tag":
                    Placeholder(words[1]).tag = words[1];
                    break;
                case "wait":
                    StandIn.Run(Number(words[1]));
                    break;
                case "click":
                    ((Button)Lookup(words[1])).onClick.Invoke();
                    break;
                case "show":
                    Print(words[1] + ": " + Describe(Lookup(words[1])));
                    break;
                default:
                    Call(words);
                    break;
            }
        }
        catch (Exception e)
        {
            Exception cause = e is TargetInvocationException ? e.InnerException : e;
            Print("error: " + (cause is ArgumentException ? "" : cause.GetType().Name + ": ") + cause.Message);
        }
    }

    private static void Print(string line)
    {
        StandIn.Output.WriteLine(line);
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static Type FindType(string name)
    {
        return Assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name || t.FullName == name);
    }

    /// <summary>A GameObject at the origin with a 100x100 RectTransform and the usual UI and sound components.</summary>
    private static GameObject Placeholder(string name)
    {
        GameObject go = new GameObject(name);
        foreach (Type t in Standard)
        {
            go.AddComponent(t);
        }
        return go;
    }

    /// <summary>A placeholder for a field of a Unity object type, or null for a plain value.</summary>
    private static object Make(Type type, string name)
    {
        if (type == typeof(Vector3[]))
        {
            return new Vector3[ArrayLength];
        }
        if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
        {
            Array array = Array.CreateInstance(type.GetElementType(), ArrayLength);
            for (int i = 0; i < ArrayLength; i++)
            {
                array.SetValue(Make(type.GetElementType(), name + "[" + i + "]"), i);
            }
            return array;
        }
        if (type == typeof(Sprite))
        {
            return new Sprite(name);
        }
        if (type == typeof(GameObject))
        {
            return Placeholder(name);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject go = Placeholder(name);
            return go.GetComponent(type) ?? go.AddComponent(type);
        }
        return null;
    }

    /// <summary>NAME, NAME[INDEX], or Type.NAME for a static field.</summary>
    private object Lookup(string name)
    {
        Match m = Regex.Match(name, @"^(?:(\w+)\.)?(\w+)(?:\[(\d+)\])?$");
        object value = null;
        bool found = false;
        if (m.Success && m.Groups[1].Success)
        {
            FieldInfo f = FindField(FindType(m.Groups[1].Value), m.Groups[2].Value, BindingFlags.Static);
            found = f != null;
            value = f?.GetValue(null);
        }
        else if (m.Success)
        {
            foreach (MonoBehaviour script in _scripts)
            {
                FieldInfo f = FindField(script.GetType(), m.Groups[2].Value, BindingFlags.Instance);
                if (f != null)
                {
                    found = true;
                    value = f.GetValue(script);
                    break;
                }
            }
        }
        if (!found)
        {
            throw new ArgumentException("no field " + name);
        }
        return m.Groups[3].Success ? ((Array)value).GetValue(int.Parse(m.Groups[3].Value)) : value;
    }

    private static FieldInfo FindField(Type type, string name, BindingFlags kind)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, Fields | kind);
            if (f != null)
            {
                return f;
            }
        }
        return null;
    }

    /// <summary>An object's state as a player would see it, else the value.</summary>
    private static string Describe(object value)
    {
        GameObject go = value as GameObject ?? (value as Component)?.gameObject;
        if (go == null)
        {
            return value is Array array ? string.Join(", ", array.Cast<object>()) : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
        }
        List<string> parts = new List<string> { "active=" + go.activeInHierarchy };
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (group != null)
        {
            parts.Add(string.Format(CultureInfo.InvariantCulture, "alpha={0} interactable={1} blocksRaycasts={2}", group.alpha, group.interactable, group.blocksRaycasts));
        }
        parts.Add("position=" + go.transform.position);
        parts.Add("scale=" + go.transform.localScale);
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            parts.Add("sprite=" + (image.sprite == null ? "none" : image.sprite.name));
        }
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            parts.Add("text=\"" + text.text + "\"");
        }
        IEnumerable<string> children = Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild)
            .Where(c => c.gameObject.activeSelf && c.GetComponent<Text>() != null)
            .Select(c => "\"" + c.GetComponent<Text>().text + "\"");
        parts.Add("children=[" + string.Join(", ", children) + "]");
        return string.Join(" ", parts);
    }

    /// <summary>[N*][Script.]METHOD ARGS: calls a public method of the first script, or of the named one, N times.</summary>
    private void Call(string[] words)
    {
        Match m = Regex.Match(words[0], @"^(?:(\d+)\*)?(?:(\w+)\.)?(\w+)$");
        MonoBehaviour script = !m.Success ? null : m.Groups[2].Success ? _scripts.FirstOrDefault(s => s.GetType().Name == m.Groups[2].Value) : _scripts[0];
        string[] args = words.Skip(1).ToArray();
        MethodInfo method = script?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(x => x.Name == m.Groups[3].Value && x.GetParameters().Length == args.Length);
        if (method == null)
        {
            throw new ArgumentException("unknown command " + string.Join(" ", words));
        }
        object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        int times = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 1;
        object result = null;
        for (int i = 0; i < times; i++)
        {
            result = method.Invoke(script, values);
        }
        if (method.ReturnType != typeof(void))
        {
            Print(method.Name + " returned " + Describe(result));
        }
    }
}
