// The start: one short program that plays Unity's and the phone's part. It builds the menu and
// game scenes on the engine stand-in, reads commands from standard input, one a line, runs
// frames and prints the engine's log as it goes.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Count of Engine.log lines already printed; Start sets it back to 0 so a fresh scene prints
    /// its log from the top.
    /// </summary>
    static int printed;

    public static void Main()
    {
        Start(0);
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.Write(Command(line));
    }

    /// <summary>Sets the screen, registers both scenes and loads the one asked for.</summary>
    public static void Start(int scene)
    {
        Engine.Reset();
        printed = 0;
        Screen.width = 1280;
        Screen.height = 720;
        Engine.scenes[0] = Scenes.Menu;
        Engine.scenes[1] = Scenes.Game;
        Engine.Load(scene);
    }

    /// <summary>Carries out one command and returns what it prints: the new log lines first.</summary>
    public static string Command(string line)
    {
        // Runs of spaces give no empty words. A blank line has no first word, so FirstOrDefault
        // gives null and the line falls to the default case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var shown = new StringBuilder();
        switch (words.FirstOrDefault())
        {
            case "touch":
                // The drag needs both dx and dy, and is zero with fewer than five words. A missing
                // x or y throws.
                Input.touches.Add(new Touch
                {
                    position = new Vector2(Number(words[1]), Number(words[2])),
                    deltaPosition = words.Length > 4 ? new Vector2(Number(words[3]), Number(words[4])) : new Vector2(0, 0)
                });
                Frame();
                break;
            case "key":
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                Frame();
                break;
            case "ui":
                // The first active object, in scene order, with a MonoBehaviour that has a public
                // parameterless method of that name wins.
                MonoBehaviour target = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
                    .FirstOrDefault(b => b.GetType().GetMethod(words[1], Type.EmptyTypes) != null);
                if (target == null) { shown.AppendLine("no component has " + words[1]); break; }
                target.GetType().GetMethod(words[1], Type.EmptyTypes).Invoke(target, null);
                Frame();
                break;
            case "scroll":
                Input.scrollWheel = Number(words[1]);
                Frame();
                break;
            case "wait":
                // Seconds become whole frames by rounding seconds / Engine.Step, halves to even.
                // Less than half a step runs no frame.
                for (int frames = (int)Math.Round(Number(words[1]) / Engine.Step); frames > 0; frames--)
                    Frame();
                break;
            case "screen":
                Engine.gui.ForEach(l => shown.AppendLine(l));
                break;
            case "objects":
                foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
                    shown.AppendLine($"{o.name} [{o.tag}] {o.transform.position}");
                break;
            case "inspect":
                GameObject found = Engine.objects.Find(o => o.name == string.Join(' ', words.Skip(1)));
                if (found == null) { shown.AppendLine("no object " + string.Join(' ', words.Skip(1))); break; }
                shown.AppendLine($"{found.name} active={found.activeSelf} position={found.transform.position} rotation={found.transform.eulerAngles}");
                foreach (Component c in found.GetComponents<Component>().Where(c => !(c is Transform)))
                    foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        shown.AppendLine($"  {c.GetType().Name}.{field.Name} = {Show(field.GetValue(c))}");
                break;
            default:
                shown.AppendLine("unknown command: " + line);
                break;
        }
        var logged = new StringBuilder();
        for (; printed < Engine.log.Count; printed++)
            logged.AppendLine(Engine.log[printed]);
        return logged.Append(shown).ToString();
    }

    /// <summary>
    /// Input lasts exactly one frame: it is cleared after the frame that saw it.
    /// </summary>
    static void Frame()
    {
        Engine.Frame();
        Input.touches.Clear();
        Input.keysDown.Clear();
        Input.scrollWheel = 0;
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// string must come before IEnumerable, or text would print as a list of chars. A destroyed
    /// object prints "null".
    /// </summary>
    static string Show(object value) => value switch
    {
        null => "null",
        UnityEngine.Object o => o ? o.name : "null",
        GUIStyle style => style.name,
        string text => text,
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]",
        _ => value.ToString()
    };
}
