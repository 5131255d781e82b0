// Plays Unity's part: starts the game in "Menu" and carries out the player's commands, one a line
// from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Register returns at once when scenes are already listed, so the engine's build list holds the
// four scenes only once.
Scenes.Register();
// Application.Quit only raises quitting, so this handler is what makes a quit inside the game end
// the process.
Application.quitting += () => Environment.Exit(0);
Engine.Load("Menu");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A number that won't parse throws FormatException, and a missing argument throws
    // IndexOutOfRangeException from a[0] or a[^1]; both just echo the line, while any other
    // exception is not caught here.
    try
    {
        if (w.Length > 0)
            Command(w[0], w.Skip(1).ToArray());
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("can't read: " + line);
    }
}

// Invariant culture, so "0.5" reads as a half whatever the machine's locale.
static float N(string s) => float.Parse(s, CultureInfo.InvariantCulture);

// Words are joined with single spaces, so names that contain spaces work; the first object of that
// name in the loaded scene wins.
static GameObject Find(IEnumerable<string> words)
{
    string name = string.Join(" ", words);
    GameObject found = Engine.objects.FirstOrDefault(o => o.name == name);
    if (found == null)
        Console.WriteLine("no object named " + name);
    return found;
}

static string Show(object v) => v switch
{
    null => "null",
    GameObject o => o.name,
    Component c => c.name,
    Transform t => t.gameObject.name,
    RaycastHit h => h.collider == null ? "none" : h.collider.name,
    string s => s,
    IEnumerable<object> list => "[" + string.Join(", ", list.Select(Show)) + "]",
    IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
    _ => v.ToString()
};

// click, touch, release, call, text and put break out of the switch and get one frame, so the
// engine sees their input; wait, scene, ad, show and unknown words return without one.
static void Command(string word, string[] a)
{
    GameObject o;
    switch (word)
    {
        case "wait":
            Engine.Run(N(a[0]));
            return;
        case "click":
            Engine.Click(N(a[0]), N(a[1]));
            break;
        case "touch":
            Engine.Touch(new Vector2(N(a[0]), N(a[1])));
            break;
        case "release":
            Engine.Touch(null);
            break;
        case "call":
            // The last word is the method and the words before it the object: "call play_cube
            // play" calls play on the first component of play_cube that has a public parameterless
            // method of that name.
            if ((o = Find(a.SkipLast(1))) == null)
                return;
            var handler = o.components.Select(c => (script: c, method: c.GetType().GetMethod(a[^1], Type.EmptyTypes))).FirstOrDefault(h => h.method != null);
            if (handler.method == null)
            {
                Console.WriteLine(o.name + " has no method " + a[^1]);
                return;
            }
            handler.method.Invoke(handler.script, null);
            break;
        case "text":
            if ((o = Find(a.Take(1))) == null)
                return;
            Text text = o.GetComponent<Text>();
            if (text == null)
            {
                Console.WriteLine(o.name + " has no Text");
                return;
            }
            text.text = string.Join(" ", a.Skip(1));
            break;
        case "put":
            // The last three words are x, y and z; the words before them form the name.
            if ((o = Find(a.SkipLast(3))) == null)
                return;
            o.transform.position = new Vector3(N(a[^3]), N(a[^2]), N(a[^1]));
            break;
        case "scene":
            Engine.Load(string.Join(" ", a));
            return;
        case "ad":
            // Void methods give null, so only methods with a result print a line.
            MethodInfo m = typeof(AdsManager).GetMethod(a[0], Type.EmptyTypes);
            if (m == null)
                Console.WriteLine("AdsManager has no method " + a[0]);
            else if (m.Invoke(AdsManager.defaultManager, null) is object result)
                Console.WriteLine(a[0] + ": " + Show(result));
            return;
        case "show":
            Console.WriteLine("time scale " + Show(Time.timeScale) + ", Coins " + PlayerPrefs.GetInt("Coins"));
            foreach (GameObject g in Engine.objects)
                Console.WriteLine(g.name + (g.activeSelf ? "" : " (inactive)") + " at " + g.transform.position + " rotation " + g.transform.eulerAngles
                    + string.Concat(g.components.Select(c => " " + c.GetType().Name + "{" + string.Join(", ",
                        c.GetType().GetFields().Where(f => f.Name != "gameObject").Select(f => f.Name + "=" + Show(f.GetValue(c)))) + "}")));
            return;
        default:
            Console.WriteLine("unknown command: " + word);
            return;
    }
    Engine.Frame();
}
