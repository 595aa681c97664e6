// Starts the game in the engine stand-in: loads a scene (dashboard unless named), then plays the
// commands read from standard input, one a line, printing what the game logs as it happens.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        // The invariant culture makes numbers that are joined into text print with a dot, such as
        // the position that Show writes. Without it, a machine set to a comma-decimal culture
        // would print "0,5" there.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // The scenes are registered before Host.Load so that the first scene, named or
        // "dashboard", can be found by name.
        Scenes.Register();
        // Both handlers are added before the first load, so messages and the load notice from the
        // first scene's setup are printed too.
        Application.logMessageReceived += (text, trace, type) => Console.WriteLine("[" + type + "] " + text);
        SceneManager.sceneLoaded += name => Console.WriteLine("[scene] " + name + " loaded");
        Host.Load(args.Length > 0 ? args[0] : "dashboard");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces are collapsed: "  tap   0.5 0.3" gives the three words "tap", "0.5"
            // and "0.3".
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line, or one whose first word starts with '#', is skipped as a comment.
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            // A failing command is printed with its line, and reading goes on with the next line.
            // A failure can be a missing word (index out of range), a bad number or key name, or
            // an unknown command.
            try { Run(w); }
            catch (Exception e) { Console.WriteLine("? " + line + ": " + e.Message); }
        }
    }

    /// <summary>
    /// Parsing always uses the invariant culture, so "0.5" means one half on any machine.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Key names are matched without regard to case, so "space" gives KeyCode.Space. An unknown
    /// name throws, and Main catches it.
    /// </summary>
    static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "load": Application.LoadLevel(w[1]); Host.Step(); break;
            case "key": Host.Press(Key(w[1])); break;
            case "hold":
            case "release":
                // For Mouse0, a "hold" passes true and a "release" passes false, and then one step
                // is run. Any other key goes to Host.Hold or Host.Release by its KeyCode.
                if (w[1] == "Mouse0") { Host.Mouse(Input.mousePosition.x, Input.mousePosition.y, w[0] == "hold"); Host.Step(); }   // at the last mouse position
                else if (w[0] == "hold") Host.Hold(Key(w[1]));
                else Host.Release(Key(w[1]));
                break;
            case "touch":
                TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true);
                // The delta is read only when six words are given. "touch moved 100 200 5 0" moves
                // by (5, 0), while a five-word line ignores its fifth word and uses a delta of 0.
                Host.Touch(phase, F(w[2]), F(w[3]), w.Length > 5 ? F(w[4]) : 0, w.Length > 5 ? F(w[5]) : 0);
                break;
            case "tap": Host.Tap(F(w[1]), F(w[2])); break;
            case "drag": Host.Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
            case "click": Host.Click(F(w[1]), F(w[2])); break;
            case "wait": Host.Wait(F(w[1])); break;
            case "send":
                GameObject target = Host.FindAny(w[1]);
                if (target == null) throw new ArgumentException("no object " + w[1]);
                // Any words after the method name are joined again with single spaces into one
                // string argument. "send hero Hit 3 4" passes "3 4", and with no extra words the
                // argument is null.
                target.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null);
                break;
            // The name is rebuilt from the remaining words, so "show Main Camera" finds an object
            // whose name contains a space.
            case "show": Show(string.Join(" ", w, 1, w.Length - 1)); break;
            case "gui": foreach (string d in GUI.drawn) Console.WriteLine("  " + d); break;
            default: throw new ArgumentException("unknown command");
        }
    }

    static void Show(string name)
    {
        GameObject go = Host.FindAny(name);
        if (go == null) { Console.WriteLine(name + ": none"); return; }
        Console.WriteLine(name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position);
        for (int i = 0; i < go.transform.childCount; i++) Console.WriteLine("  child " + go.transform.GetChild(i).name);
        foreach (Component c in Host.ComponentsOf(go))
        {
            if (c is Transform) continue;
            Console.WriteLine("  " + c.GetType().Name);
            // The walk stops at Component, so members inherited from Component and the levels
            // above it are not printed. DeclaredOnly makes each level print only its own members,
            // so none is listed twice.
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    Console.WriteLine("    " + f.Name + " = " + Value(f.GetValue(c)));
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (p.GetIndexParameters().Length == 0 && p.Name != "attachedRigidbody")
                        Console.WriteLine("    " + p.Name + " = " + Value(p.GetValue(c)));
            }
        }
    }

    static string Value(object v)
    {
        // The cast makes the comparison use UnityEngine.Object's own equality, so an engine object
        // that compares equal to null prints "null" although the reference is set.
        if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null)) return "null";
        // An array prints only its length: three elements print as "[3]".
        if (v is Array) return "[" + ((Array)v).Length + "]";
        return v.ToString();
    }
}
