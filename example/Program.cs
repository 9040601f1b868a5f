// The host's start: plays the gameplay scene from commands typed on standard input, one a line.
//   move WHO WHERE            puts object WHO on object WHERE's position
//   wait SECONDS              runs frames for that long
//   key Escape                presses that key for one frame
//   click OBJECT METHOD [N]   does what a UI button wired to that public method of OBJECT's scripts does
//   look OBJECT               prints the object's state and the public values of its components
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Missing arguments mean level 1 and house 0. A non-numeric argument throws before the loop and
// ends the run.
int level = args.Length > 0 ? int.Parse(args[0]) : 1, house = args.Length > 1 ? int.Parse(args[1]) : 0;
Console.WriteLine("level " + level + ", house " + house);
GameplayScene.Menu(level, house);

// Reads until the end of input; blank lines are skipped without being echoed.
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    // These snapshots are taken before the command and compared after it, so only changes get
    // printed.
    var active = Engine.Objects.ToDictionary(o => o, o => o.activeSelf);
    var prefs = Engine.Prefs.ToDictionary(p => p.Key, p => p.Value);
    // The handler is compared by reference because reloading the gameplay scene keeps build index
    // 1 but makes a new handler.
    var (speed, sky, scene, handler) = (Time.timeScale, RenderSettings.skybox, SceneManager.GetActiveScene().buildIndex, Gameplay_Script_Handler.gsh);
    Console.WriteLine("> " + line);
    try
    {
        switch (word[0])
        {
            case "move": GameplayScene.Find(word[1]).transform.position = GameplayScene.Find(word[2]).transform.position; break;
            // "wait 1" runs Round(1 / 0.02) = 50 frames, and a span under half a frame runs none.
            case "wait": Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(word[1]));
                // One frame, because each frame clears the key at its end.
                Engine.Run(Engine.FrameSeconds);
                break;
            case "click": Click(GameplayScene.Find(word[1]), word[2], word.Skip(3).ToArray()); break;
            case "look": Look(GameplayScene.Find(word[1])); break;
            default: Console.WriteLine("unknown command"); break;
        }
    }
    catch (Exception e)
    {
        // Unwraps the TargetInvocationException that Invoke wraps around a script's own exception.
        // An overloaded method name makes GetMethod throw AmbiguousMatchException, which also
        // lands here.
        Console.WriteLine((e.InnerException ?? e).Message);
    }
    foreach (var (o, was) in active)
        if (o && o.activeSelf != was) Console.WriteLine(o.name + (was ? " off" : " on"));
    foreach (var (key, value) in Engine.Prefs)
        if (!prefs.TryGetValue(key, out var old) || !Equals(old, value)) Console.WriteLine("PlayerPrefs " + key + " = " + value);
    if (Time.timeScale != speed) Console.WriteLine("game speed " + Time.timeScale);
    if (RenderSettings.skybox?.name != sky?.name) Console.WriteLine("skybox " + RenderSettings.skybox);
    if (SceneManager.GetActiveScene().buildIndex != scene || !ReferenceEquals(Gameplay_Script_Handler.gsh, handler))
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + " loaded");
}

static void Click(GameObject target, string method, string[] arg)
{
    // The click is refused when the object or any parent is off, or when its Button is not
    // interactable; an object with no Button can still be clicked.
    if (!target.activeInHierarchy || target.GetComponent<Button>() is Button button && !button.interactable)
    {
        Console.WriteLine(target.name + " can't be pressed now");
        return;
    }
    foreach (var script in target.GetComponents<MonoBehaviour>())
    {
        var m = script.GetType().GetMethod(method);
        // The first script, in the order added, whose public method has that name and as many
        // parameters as arguments wins. Each argument is converted from text with the invariant
        // culture, so "2.5" becomes a float.
        if (m == null || m.GetParameters().Length != arg.Length) continue;
        var values = m.GetParameters().Select((p, i) => Convert.ChangeType(arg[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        // A method returning IEnumerator is started as a coroutine on its script, so its first
        // step runs at once.
        if (m.Invoke(script, values) is IEnumerator routine) script.StartCoroutine(routine);
        return;
    }
    Console.WriteLine(target.name + " has no script with " + method);
}

static void Look(GameObject target)
{
    Console.WriteLine(target.name + ": " + (target.activeSelf ? "on" : "off") + " at " + target.transform.position);
    foreach (var c in target.GetComponents<Component>().Where(c => !(c is Transform)))
    {
        // The property list leaves out name, tag and the others declared on Component and Object,
        // but keeps those of subclasses, such as enabled.
        var values = c.GetType().GetFields().Select(f => (f.Name, f.GetValue(c)))
            .Concat(c.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
                .Select(p => (p.Name, p.GetValue(c))));
        Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values.Select(v => v.Item1 + " = " + Show(v.Item2))));
    }
}

// Collections print as bracketed lists, recursively, while strings stay text. Null and destroyed
// Unity objects print as none, so an array holding a destroyed object and a live one named A
// prints [none, A].
static string Show(object value) => value is IEnumerable list && !(value is string)
    ? "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]"
    : value is UnityEngine.Object o && !o ? "none" : value?.ToString() ?? "none";
