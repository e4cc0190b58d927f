// The host's typed commands, each what a player's tap, hold, key or look does; every command but show and quit runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public const float FrameTime = 1f / 30f;

    static readonly Type[] gameTypes = typeof(GameController).Assembly.GetTypes().Where(t => typeof(Component).IsAssignableFrom(t)).ToArray();

    // Runs one line; false after quit.
    public static bool Run(string line, TextWriter output)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#"))
        {
            return true;
        }
        output.WriteLine("> " + line);
        string[] w = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            switch (w[0])
            {
                case "quit":
                    return false;
                case "show":
                    Show(w.Length > 1 ? Find(w[1], true) : null, output);
                    return true;
                case "wait":
                    frames = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / FrameTime);
                    break;
                case "call":
                    Call(Find(w[1], w[2] != "SetActive"), w[2], w.Length > 3 ? w[3] : null, output);
                    break;
                case "mouse" when w[1] == "down":
                    EngineHost.MouseDown();
                    break;
                case "mouse" when w[1] == "up":
                    EngineHost.MouseUp();
                    break;
                case "key":
                    EngineHost.Key(Enum.Parse<KeyCode>(w[1], true));
                    break;
                case "select":
                    Select(Find(w[1], true), int.Parse(w[2]));
                    break;
                case "pause":
                    EngineHost.SendMessageToAll("OnApplicationPause", true);
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
        }
        catch (Exception e)
        {
            output.WriteLine("! " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
            return true;
        }
        try
        {
            for (int i = 0; i < frames; i++)
            {
                EngineHost.Frame(FrameTime);
            }
        }
        catch (Exception e)
        {
            output.WriteLine("! " + e);
        }
        return true;
    }

    // NAME, NAME(Clone) when no object has NAME, NAME#N the Nth of them (1-based, creation order); active objects only unless asked.
    public static GameObject Find(string spec, bool activeOnly)
    {
        int hash = spec.LastIndexOf('#');
        string name = hash > 0 ? spec.Substring(0, hash) : spec;
        int n = hash > 0 ? int.Parse(spec.Substring(hash + 1)) : 1;
        GameObject[] all = EngineHost.SceneObjects.Where(g => !activeOnly || g.activeInHierarchy).ToArray();
        GameObject[] named = all.Where(g => g.name == name).ToArray();
        if (named.Length == 0)
        {
            named = all.Where(g => g.name == name + "(Clone)").ToArray();
        }
        if (n < 1 || n > named.Length)
        {
            throw new ArgumentException("no " + (activeOnly ? "active " : "") + "object " + spec);
        }
        return named[n - 1];
    }

    // A button's onClick: a public method of a component on the object or on its nearest parent that has one (a button reaching
    // its panel's controller), else, for a button, on the first object of the scene that has one (a button reaching the player),
    // or GameObject.SetActive, which reaches inactive objects too; a non-interactable button does nothing.
    static void Call(GameObject go, string method, string arg, TextWriter output)
    {
        if (method == "SetActive")
        {
            go.SetActive(bool.Parse(arg));
            return;
        }
        Button button = go.GetComponent<Button>();
        if (button != null && !button.interactable)
        {
            throw new ArgumentException(go.name + " is not interactable");
        }
        List<GameObject> targets = new List<GameObject>();
        for (Transform parent = go.transform; parent != null; parent = parent.parent)
        {
            targets.Add(parent.gameObject);
        }
        foreach (GameObject target in button == null ? targets : targets.Concat(EngineHost.SceneObjects))
        {
            foreach (Type t in gameTypes)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
                Component c = m == null ? null : target.GetComponent(t);
                if (c == null)
                {
                    continue;
                }
                object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
                try
                {
                    m.Invoke(c, args);
                }
                catch (TargetInvocationException e)
                {
                    output.WriteLine("! " + e.InnerException.GetType().Name + " in " + method + ": " + e.InnerException.Message);
                }
                return;
            }
        }
        throw new ArgumentException("no public " + method + (arg == null ? "()" : "(ARG)") + " on " + go.name + (button == null ? " or its parents" : ", its parents or the scene"));
    }

    // A dropdown's choice, then what its onValueChanged calls.
    static void Select(GameObject go, int value)
    {
        Dropdown d = go.GetComponent<Dropdown>() ?? throw new ArgumentException(go.name + " is not a dropdown");
        d.value = value;
        if (Scene.DropdownChanged.TryGetValue(go.name, out Action changed))
        {
            changed();
        }
    }

    // The texts a player sees below ROOT (or all): active, enabled, not empty; rich-text tags left out, line breaks as \n;
    // and the turned objects (the attack's needle and target) by their local z angle in whole degrees.
    static void Show(GameObject root, TextWriter output)
    {
        foreach (GameObject go in EngineHost.SceneObjects.Where(g => g.activeInHierarchy))
        {
            string path = PathOf(go, root);
            if (path == null)
            {
                continue;
            }
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
            {
                output.WriteLine(path + ": " + Regex.Replace(text.text, "</?(color|size|b|i)(=[^>]*)?>", "").TrimEnd('\n').Replace("\n", "\\n"));
            }
            float angle = go.transform.localEulerAngles.z;
            if (angle != 0f)
            {
                output.WriteLine(path + ": angle " + Math.Round(angle));
            }
        }
    }

    // The object's path from ROOT (or the scene's top), or null when it isn't below ROOT.
    static string PathOf(GameObject go, GameObject root)
    {
        string path = go.name;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (t.gameObject == root)
            {
                return path;
            }
            if (t.parent != null)
            {
                path = t.parent.name + "/" + path;
            }
        }
        return root == null ? path : null;
    }
}
