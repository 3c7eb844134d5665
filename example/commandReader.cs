// The start: loads the boot scene and reads the user's touches and clicks from standard input,
// one command a line (the list is at the end of ../shared/scene.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class commandReader
{
    static void Main()
    {
        // Scene builders must be registered before LoadScene, which looks up build index 0 in
        // SceneManager.builds.
        sceneBuilder.register();
        SceneManager.LoadScene(0);
        // Each reply is written without an added newline, since run ends its own messages with
        // one; the loop stops when input ends.
        for (string line; (line = Console.ReadLine()) != null;) Console.Write(run(line));
    }

    // newest first, inactive ones too
    public static GameObject find(string name) => Engine.objects.LastOrDefault(g => g.name == name);

    public static string run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        // The second word is looked up as an object name for every command, though frame and touch
        // ignore it.
        var g = w.Length > 1 ? find(w[1]) : null;
        switch (w[0])
        {
            case "frame":
                // For example frame 3 runs three frames with no fingers down, so any touch still
                // held ends in the first of them.
                for (int n = w.Length > 1 ? int.Parse(w[1]) : 1; n > 0; n--) Engine.Frame();
                return "";
            case "touch":
                var p = w.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                // Numbers pair into fingers: touch 10 20 30 40 gives (10, 20) and (30, 40); an odd
                // last number is dropped.
                Engine.Frame(Enumerable.Range(0, p.Length / 2).Select(i => new Vector2(p[2 * i], p[2 * i + 1])).ToArray());
                return "";
        }
        if (g == null) return w.Length > 1 ? $"no object {w[1]}\n" : $"unknown command {line}\n";
        switch (w[0])
        {
            case "click":
                var b = g.GetComponent<Button>();
                // A missing, disabled or inactive button is ignored without a message.
                if (b != null && b.enabled && g.activeInHierarchy) b.onClick.Invoke();
                return "";
            case "send":
                g.SendMessage(w[2], w.Length > 3 ? value(w[3]) : null);
                return "";
            case "show":
                return $"{g.name}: active {g.activeSelf}, position {g.transform.position}, euler {g.transform.eulerAngles}\n"
                    + string.Concat(g.GetComponents<Component>().Select(c => "  " + c.GetType().Name + state(c) + "\n"));
        }
        return $"unknown command {line}\n";
    }

    /// <summary>
    /// The order decides the type: 3 becomes an int, 3.5 a float, true a bool, and the name of an
    /// object with a Collider that Collider; anything else stays a string.
    /// </summary>
    static object value(string s)
    {
        if (int.TryParse(s, out var i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
        if (bool.TryParse(s, out var b)) return b;
        return (object)find(s)?.GetComponent<Collider>() ?? s;
    }

    // the component's public fields and properties, less those that every component has
    static string state(Component c) => string.Concat(c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
        .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
        .Select(m => m is FieldInfo f ? (m.Name, f.GetValue(c)) : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? (m.Name, p.GetValue(c)) : (null, null))
        .Where(m => m.Item1 != null).Select(m => $" {m.Item1}={text(m.Item2)}"));

    static string text(object v) => v is Array a ? "[" + string.Join(", ", a.Cast<object>()) + "]" : $"{v}";
}
