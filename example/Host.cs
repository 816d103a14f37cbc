// The start: does the engine's part. It registers the scenes, loads build scene 0 and runs the
// player's typed commands (see ../shared/HOST.md), one frame after each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        // Start builds and runs the first scenes before any input is read, so the first command
        // already finds the menu's objects. The loop ends when standard input closes and ReadLine
        // returns null.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    // Loads build scene 0 and runs its frame and the frame of the menu that it loads.
    public static void Start()
    {
        Scenes.Register();
        // LoadScene only marks the scene as pending. Nothing is built until Engine.Frame loads it
        // at the start of the next frame.
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // The command is echoed before it runs, so its output and any logged error follow it in
        // the transcript.
        Console.WriteLine("> " + line);
        // Repeated spaces give no empty words. A blank line gives no words at all, so
        // FirstOrDefault returns null and reaches case null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every line advances at least one frame after it runs, even a blank, unknown or failing
        // one.
        int frames = 1;
        try
        {
            switch (words.FirstOrDefault())
            {
                case "call": Call(Find(words[1]), words[2], words.Skip(3).ToArray()); break;
                case "set": Set(Find(words[1]), words[2], words[3], words[4]); break;
                case "enter":
                case "exit": Touch(Find(words[1]), Find(words[2]), words[0] == "enter"); break;
                case "key": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                // Seconds become whole frames of FrameSeconds, not scaled by timeScale. For
                // example, wait 0.5 gives 0.5 / (1/60) = 30 frames, and wait 0.001 rounds to 0 and
                // is raised to 1.
                case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameSeconds)); break;
                case "show": Show(words.Length > 1 ? Find(words[1]) : null); break;
                case null: break;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // Methods called through reflection wrap the script's own exception in
            // TargetInvocationException, so the inner one is logged. Missing words and failed
            // parses also land here, and the frames still run afterwards.
            Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
        }
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    // An object by its name, or by a path such as Level3/Spot.
    public static GameObject Find(string path)
    {
        var parts = path.Split('/');
        // The first part is looked up in every root's tree, depth first in root order, so of two
        // objects with the same name the earlier one wins. The roots are copied first, so the
        // search works on a fixed list.
        var go = Engine.roots.ToArray().SelectMany(Tree).FirstOrDefault(o => o.name == parts[0])
            ?? throw new ArgumentException("No object named " + parts[0]);
        // Later parts match only direct children. First throws if one is missing, and Run logs
        // that.
        foreach (var part in parts.Skip(1))
            go = go.transform.children.Select(c => c.gameObject).First(c => c.name == part);
        return go;
    }

    /// <summary>
    /// Yields the object before its descendants, keeping child order.
    /// </summary>
    static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

    static object Convert(string text, Type type)
    {
        if (type == typeof(GameObject))
            return Find(text);
        // A component parameter is named by its object, and the first component on it of that type
        // or a subtype is passed.
        if (typeof(Component).IsAssignableFrom(type))
            return Find(text).components.First(type.IsInstanceOfType);
        // Anything else is parsed with invariant culture, so 0.5 means a half whatever the
        // machine's locale.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    // What a button's On Click or an animation event does, on a script or the object itself; a
    // coroutine method is started.
    static void Call(GameObject go, string name, string[] args)
    {
        // Components are tried in order, with the object itself last. Only the first one that has
        // a public instance method of that name and argument count is called.
        foreach (var c in go.components.Cast<object>().Append(go).ToArray())
        {
            var method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
                continue;
            var result = method.Invoke(c, method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray());
            // A returned IEnumerator is run as a coroutine on the component that returned it.
            if (result is IEnumerator routine)
                ((MonoBehaviour)c).StartCoroutine(routine);
            if (method.ReturnType != typeof(void))
                Console.WriteLine("returned " + result);
            return;
        }
        throw new MissingMethodException(go.name + " has no public method " + name + " taking " + args.Length);
    }

    // What the Inspector does: a public or serialized field, or a property.
    static void Set(GameObject go, string component, string member, string value)
    {
        // The component is matched by its class name without namespace, and the first match is
        // used.
        var c = go.components.First(x => x.GetType().Name == component);
        // NonPublic is included so that private fields marked SerializeField are found. A private
        // field without that attribute falls through to a public property of the same name.
        var field = c.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (field != null && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
            field.SetValue(c, Convert(value, field.FieldType));
        else
        {
            var property = c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public);
            property.SetValue(c, Convert(value, property.PropertyType));
        }
    }

    // The physics: delivered only while both are active and the trigger's collider is enabled.
    static void Touch(GameObject trigger, GameObject other, bool enter)
    {
        var collider = trigger.GetComponent<Collider>();
        if (trigger.activeInHierarchy && other.activeInHierarchy && collider != null && collider.enabled)
            trigger.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
        else
            Console.WriteLine("(not delivered)");
    }

    static void Show(GameObject go)
    {
        if (go != null)
        {
            Describe(go, "");
            return;
        }
        // With no name given, this prints the global state: the scene build index, timeScale, the
        // prefs sorted by key, and each root with its own active flag.
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ", timeScale " + Time.timeScale);
        foreach (var pref in PlayerPrefs.prefs.OrderBy(p => p.Key))
            Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
        foreach (var root in Engine.roots)
            Console.WriteLine(root.name + (root.activeSelf ? "" : " (inactive)"));
    }

    static void Describe(GameObject go, string indent)
    {
        // Each object's line starts with its activity, followed by the readable state of its UI
        // and audio components; other components are left out.
        var state = go.components.Select(c => c switch
        {
            Text t => "Text \"" + t.text + "\" " + t.color,
            Image i => "Image " + i.sprite + "/" + i.overrideSprite + " fill " + i.fillAmount,
            Button b => "Button interactable " + b.interactable,
            Slider s => "Slider " + s.value,
            AudioSource a => "AudioSource " + a.clip + (a.isPlaying ? " playing" : " stopped") + " volume " + a.volume,
            _ => null
        }).Where(s => s != null).Prepend(go.activeInHierarchy ? "active" : go.activeSelf ? "active, parent inactive" : "inactive");
        Console.WriteLine(indent + go.name + ": " + string.Join(", ", state));
        foreach (var child in go.transform.children)
            Describe(child.gameObject, indent + "  ");
    }
}
