// The host's part that Unity plays: it loads the scenes, runs frames of 1/30 s and passes on the
// player's taps (messages to buttons' objects), keys, mouse and physics contacts, one command a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
    public const float Frame = 1 / 30f;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string output;
            try { output = Run(line); }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException) { output = "error: " + e.Message; }
            if (output.Length > 0) Console.WriteLine(output);
        }
    }

    /// <summary>Registers the scenes in build order and loads the main menu.</summary>
    public static void Start()
    {
        Scenes.Register();
        Application.LoadLevel("0_MainMenu");
        Engine.Step(Frame);
        Console.WriteLine("scene " + Engine.loadedScene);
    }

    /// <summary>Runs one command, then a frame (wait runs as many frames as its seconds take).</summary>
    public static string Run(string line)
    {
        // Words are split at spaces; a name with spaces is written in double quotes.
        string[] w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (w.Length == 0 || w[0].StartsWith("#")) return "";
        string scene = Engine.loadedScene, output = "";
        switch (w[0])
        {
            case "send" when w.Length == 3: Find(w[1]).SendMessage(w[2]); break;
            case "send" when w.Length == 4: Find(w[1]).SendMessage(w[2], Number(w[3])); break;
            case "key": Engine.Press(Enum.Parse<KeyCode>(w[1])); break;
            case "mouse": Engine.mousePosition = new Vector3(Convert.ToSingle(Number(w[1])), Convert.ToSingle(Number(w[2])), 0); break;
            case "touch": output = Touch(w[1], Find(w[2]), Find(w[3])); break;
            case "set": Set(Find(w[1]), w[2], w[3]); break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Frame); i > 1; i--) Engine.Step(Frame);
                break;
            case "show": output = Show(Find(w[1])); break;
            case "list": output = string.Join("\n", Engine.Live().Where(g => g.activeInHierarchy).Select(Path)); break;
            case "prefs": output = string.Join(" ", new[] { "Level", "levelConditions", "SetTick" }.Select(k => k + "=" + PlayerPrefs.GetInt(k))); break;
            default: return "unknown command: " + line;
        }
        Engine.Step(Frame);
        if (Engine.loadedScene != scene) output = (output + "\nscene " + Engine.loadedScene).Trim();
        return output;
    }

    /// <summary>An object by name, active ones first; NAME#2 is the second of that name.</summary>
    public static GameObject Find(string spec)
    {
        string[] p = spec.Split('#');
        int k = p.Length > 1 ? int.Parse(p[1]) : 1;
        GameObject found = Engine.Live().Where(g => g.name == p[0]).OrderBy(g => g.activeInHierarchy ? 0 : 1).Skip(k - 1).FirstOrDefault();
        return found ?? throw new ArgumentException("no object named " + spec);
    }

    static object Number(string s) => s.Contains('.') ? float.Parse(s, CultureInfo.InvariantCulture) : (object)int.Parse(s);

    // A physics contact: OnTrigger* get OTHER's collider (2D for *2D), OnCollision* a Collision.
    // As in Unity, there is none where either object is inactive or has its collider disabled.
    static string Touch(string message, GameObject target, GameObject other)
    {
        if (Off(target) || Off(other)) return "no contact: " + target.name + " or " + other.name + " is inactive or its collider disabled";
        object arg = message.EndsWith("2D") ? other.GetComponent<Collider2D>()
            : message.StartsWith("OnCollision") ? new Collision(other) : other.GetComponent<Collider>();
        target.SendMessage(message, arg);
        return "";
    }

    static bool Off(GameObject g) => !g.activeInHierarchy || g.GetComponent<Collider>() is Collider c && !c.enabled
        || g.GetComponent<Collider2D>() is Collider2D d && !d.enabled;

    // What the Inspector, or a hit, would change: COMPONENT.FIELD to VALUE.
    static void Set(GameObject target, string member, string value)
    {
        string[] p = member.Split('.');
        Component c = target.GetComponent(Type.GetType(p[0]) ?? AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a => a.GetTypes()).First(t => t.Name == p[0]));
        MemberInfo m = c.GetType().GetMember(p[1])[0];
        Type type = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
        float[] xyz = type == typeof(Vector3) ? value.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray() : null;
        object v = xyz != null ? new Vector3(xyz[0], xyz[1], xyz[2]) : type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        if (m is FieldInfo field) field.SetValue(c, v); else ((PropertyInfo)m).SetValue(c, v);
    }

    static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

    static bool Plain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t.Namespace == "UnityEngine" && t.IsValueType || t == typeof(List<string>);

    // Active state, transform and each component's public values of plain types.
    static string Show(GameObject g)
    {
        Transform t = g.transform;
        var lines = new List<string> { $"{Path(g)} active={g.activeInHierarchy} tag={g.tag} position={t.position} localPosition={t.localPosition} eulerAngles={t.eulerAngles} localScale={t.localScale}" };
        foreach (Component c in (Component[])g.GetComponentsInChildren(typeof(Component)).Where(c => c.gameObject == g && c != t).ToArray())
        {
            var values = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.DeclaringType != typeof(UnityEngine.Object) && m.DeclaringType != typeof(Component))
                .Select(m => m is FieldInfo f && Plain(f.FieldType) ? (m.Name, f.GetValue(c))
                    : m is PropertyInfo p && p.GetIndexParameters().Length == 0 && Plain(p.PropertyType) ? (m.Name, p.GetValue(c)) : (null, null))
                .Where(v => v.Item1 != null)
                .Select(v => v.Item1 + "=" + (v.Item2 is IEnumerable e && !(v.Item2 is string) ? string.Join(",", e.Cast<object>()) : v.Item2));
            lines.Add("  " + c.GetType().Name + ": " + string.Join(" ", values));
        }
        return string.Join("\n", lines);
    }
}
