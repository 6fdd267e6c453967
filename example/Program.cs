// The engine's part: builds the game scene, then takes one command a line from standard input,
// running frames and delivering clicks and contacts, until the input ends.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Each run command is split into frames of this length; for example, "run 0.5" gives
// Math.Round(0.5 / 0.02) = 25 frames.
const float FrameSeconds = 0.02f;
TigerScene.Load();
string line;
// ReadLine returns null when input ends, which ends the loop and leads to the PlayerPrefs save
// below.
while ((line = Console.ReadLine()) != null)
{
    // Dropping empty entries lets several spaces separate words; a blank line gives no words and
    // is skipped.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    // Only these three exceptions are reported and skipped. A missing word indexes past the array,
    // a bad number fails to parse, and a field type that Convert.ChangeType cannot produce fails
    // the cast. Any other exception ends the program.
    try
    {
        Run(words);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException)
    {
        Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
    }
}
// The engine saves the PlayerPrefs when the game quits.
PlayerPrefs.Save();

static void Run(string[] words)
{
    switch (words[0])
    {
        case "run":
            // Time.time grows by seconds × Time.timeScale per frame, so the game time printed
            // below may differ from the seconds asked for; with a time scale of 0 it does not
            // move.
            int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameSeconds);
            for (int i = 0; i < frames; i++)
                Engine.Frame(FrameSeconds);
            // Prints the total game time since the scene started, not only this run's share.
            Console.WriteLine("ran " + frames + " frames; game time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
            break;
        case "call":
            GameObject target = Active(words[1]);
            if (target == null)
                break;
            // With fewer than four words no value is sent, which makes Engine.Call pick the
            // parameterless overload. A fourth word that parses as an int is sent as an int,
            // otherwise as a string; for example, "call Tiger X 5" sends the int 5.
            object value = words.Length < 4 ? null : int.TryParse(words[3], out int number) ? number : words[3];
            // With the default options, SendMessage logs an error when no component has the
            // method, but the "called" line below still prints.
            target.SendMessage(words[2], value);
            Console.WriteLine("called " + words[1] + " " + words[2] + (value == null ? "" : " " + value));
            break;
        case "touch":
            GameObject one = Active(words[1]), other = Active(words[2]);
            if (one == null || other == null)
                break;
            // Both objects must be active, because Active finds only active objects.
            Engine.Contact(one, other);
            Console.WriteLine("touched " + words[1] + " and " + words[2]);
            break;
        case "set":
            GameObject owner = Named(words[1]);
            // Named also finds inactive objects; the first component with a public field of that
            // name is the one changed.
            Component script = owner?.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetField(words[2]) != null);
            if (script == null)
            {
                Console.WriteLine("no field " + words[2] + " on an object named " + words[1]);
                break;
            }
            FieldInfo field = script.GetType().GetField(words[2]);
            // Parses with the invariant culture, so "1.5" works for a float field whatever the
            // locale.
            field.SetValue(script, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
            Console.WriteLine(words[1] + " " + script.GetType().Name + "." + words[2] + " = " + Format(field.GetValue(script)));
            break;
        case "show":
            GameObject shown = Named(words[1]);
            if (shown == null)
            {
                Console.WriteLine("no object named " + words[1]);
                break;
            }
            Console.WriteLine(shown.name + ": active " + shown.activeSelf + ", position " + shown.transform.position + ", rotation " + shown.transform.rotation);
            foreach (Component c in shown.GetComponents<Component>())
            {
                // Public fields other than name, plus public properties that the component's own
                // type declares; inherited ones such as transform are left out by DeclaredOnly.
                var values = c.GetType().GetFields().Where(f => f.Name != "name").Select(f => f.Name + " " + Format(f.GetValue(c)))
                    .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(p => p.Name + " " + Format(p.GetValue(c))));
                Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
            }
            break;
        case "list":
            // Groups active objects by name; for example, the 30 spawn points print as "SpawnPoint
            // x30".
            foreach (var group in Engine.Scene.Where(g => g.activeSelf).GroupBy(g => g.name))
                Console.WriteLine(group.Key + (group.Count() > 1 ? " x" + group.Count() : ""));
            break;
        default:
            Console.WriteLine("unknown command " + words[0] + "; commands: run, call, touch, set, show, list");
            break;
    }
}

// The first active object of that name, as the engine finds it.
static GameObject Active(string name)
{
    // On a miss it prints the message here and returns null, and the caller only breaks.
    GameObject found = GameObject.Find(name);
    if (found == null)
        Console.WriteLine("no active object named " + name);
    return found;
}

// The first scene object of that name, active or not.
static GameObject Named(string name) =>
    Engine.Scene.Where(g => g.name == name).OrderBy(g => !g.activeSelf).FirstOrDefault();

// Case order matters. Component must come before UnityEngine.Object, so a component shows its
// object's name. String must come before IEnumerable, so text is quoted rather than split into
// characters. Collections are formatted item by item through Format.
static string Format(object value) => value switch
{
    null => "null",
    Component c => c.gameObject.name,
    UnityEngine.Object o => o.name,
    string s => "\"" + s + "\"",
    IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
    IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
    _ => value.ToString(),
};
