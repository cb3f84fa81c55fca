// The engine player's part: starts the game in MenuScene with the ad services kept across scenes,
// then reads one command a line from standard input (see README) and turns it into taps, game
// time, contacts, swipes and key presses.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        new GameObject("AdManager").AddComponent<AdManager>();
        Engine.LoadScene("MenuScene");
    }

    public static void Command(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        int space = line.IndexOf(' ');
        string word = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        float seconds;
        KeyCode key;

        if (word == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Wait(seconds);
        else if (word == "enter" || word == "hit") Contact(word, rest);
        else if (word == "key" && Enum.TryParse(rest, out key)) { Engine.PressKey(key); Engine.Frame(); }
        else if (word == "swipe" && (rest == "left" || rest == "right")) Swipe(rest == "left" ? -50f : 50f);
        else if (word == "show") Show();
        else if (word.Contains(".")) Tap(word, rest.Length == 0 ? new string[0] : rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        else Console.WriteLine("unknown command: " + line);
    }

    static void Contact(string word, string name)
    {
        GameObject car = Engine.LiveObjects().FirstOrDefault(o => o.activeInHierarchy && o.CompareTag("Player"));
        GameObject target = GameObject.Find(name);
        if (car == null) Console.WriteLine("no player car in this scene");
        else if (target == null) Console.WriteLine("no active object named " + name);
        else if (word == "enter") Engine.Enter(car, target);
        else Engine.Hit(car, target);
    }

    /// <summary>A press in the screen's middle, a drag of 200 pixels over four frames, then a release.</summary>
    static void Swipe(float step)
    {
        for (int i = 0; i <= 5; i++) { Engine.Pointer(new Vector3(640f + step * Math.Min(i, 4), 360f, 0f), i < 5); Engine.Frame(); }
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Engine.SceneName);
        foreach (GameObject go in Engine.LiveObjects())
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && go.activeInHierarchy) Console.WriteLine("  " + go.name + ": " + text.text);
        }
    }

    /// <summary>A tap on a button wired to a public method of a script in the loaded scene (an
    /// active one first, as a button can be wired to a script on a hidden panel).</summary>
    static void Tap(string word, string[] args)
    {
        string[] parts = word.Split('.');
        Type type = typeof(Host).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0] && typeof(MonoBehaviour).IsAssignableFrom(t));
        Component script = type == null ? null : Engine.LiveObjects()
            .SelectMany(o => o.m_components.Where(type.IsInstanceOfType).Select(c => new { o, c }))
            .OrderBy(x => x.o.activeInHierarchy ? 0 : 1).Select(x => x.c).FirstOrDefault();
        MethodInfo method = type == null || parts.Length != 2 ? null : type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
        if (script == null) { Console.WriteLine("no script " + parts[0] + " in this scene"); return; }
        if (method == null) { Console.WriteLine(parts[0] + " has no public method " + (parts.Length > 1 ? parts[1] : "") + " taking " + args.Length + " argument(s)"); return; }
        object[] values;
        try { values = method.GetParameters().Select((p, i) => System.Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray(); }
        catch (Exception) { Console.WriteLine("cannot pass " + string.Join(" ", args) + " to " + word); return; }
        try { method.Invoke(script, values); }
        catch (TargetInvocationException e) { Engine.LogException(e.InnerException, word); }
    }
}
