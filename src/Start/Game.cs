/*
 * Turns typed command lines into player input and engine frames. The constructor points output at
 * the writer, registers the scenes and loads the main menu. Run then passes each line to Do, which
 * splits it and hands the verb and its arguments to Command. Most verbs set some Input and end
 * with one Engine.Frame, so scripts see the input during that frame before Input.EndFrame clears
 * what lasts a frame. The wait and scroll verbs run their own frames instead. A bad or missing
 * argument prints one error line instead of throwing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's start: loads the main menu, then plays a player's typed commands, one a line, each
/// running at least one frame.
/// </summary>
public class Game
{
    public Game(TextWriter output)
    {
        // Out is set before Begin because loading the menu already prints its scene line.
        Engine.Out = output;
        Scenes.Register();
        Engine.Begin("mainMenu");
    }

    /// <summary>Plays each line until the input ends or the game quits.</summary>
    public void Run(TextReader input)
    {
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null) Do(line);
    }

    public void Do(string line)
    {
        // Empty entries are dropped, so a blank or all-space line returns without running a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            Command(words[0], words.Skip(1).ToArray());
        }
        catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Engine.Print($"error: cannot read '{line}'");
        }
    }

    void Command(string verb, string[] args)
    {
        switch (verb)
        {
            case "wait":
                // Seconds become whole frames, rounded, with at least one. For example, wait 1
                // gives 1 / 0.02 = 50 frames, and wait 0.001 still gives 1. The loop stops early
                // once a frame quits.
                var frames = Math.Max(1, (int)Math.Round(number(args[0]) / Engine.FrameTime));
                for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
                return;
            case "key":
                Input.keysDown.Add(Enum.Parse<KeyCode>(args[0]));
                break;
            case "point":
                // When the name is unknown, find has already printed the error, and no frame runs.
                if (find(args[0]) is GameObject target) Input.mousePosition = target.transform.position;
                else return;
                break;
            case "mouse":
                Input.mousePosition = new Vector2(number(args[0]), number(args[1]));
                break;
            case "down":
                Input.button = Input.buttonDown = true;
                break;
            case "up":
                Input.button = false;
                Input.buttonUp = true;
                break;
            case "scroll":
                var notches = int.Parse(args[0]);
                // Each notch runs its own frame with a wheel of plus or minus 0.1, because
                // EndFrame zeroes the wheel. For example, scroll -3 runs three frames at -0.1,
                // while scroll 0 falls through to the single frame at the end.
                for (int i = 0; i < Math.Abs(notches); i++)
                {
                    Input.wheel = Math.Sign(notches) * 0.1f;
                    Engine.Frame();
                }
                if (notches != 0) return;
                break;
            case "press":
                if (!Scenes.buttons.TryGetValue(args[0], out var script))
                {
                    Engine.Print($"error: no button for '{args[0]}' in this scene");
                    return;
                }
                // The button name is also the handler name. The public method of that name on the
                // wired script is invoked with no arguments.
                script.GetType().GetMethod(args[0]).Invoke(script, null);
                break;
            case "show":
                if (find(args[0]) is GameObject shown) show(shown);
                else return;
                break;
            default:
                Engine.Print($"error: unknown command '{verb}'");
                return;
        }
        Engine.Frame();
    }

    static float number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject find(string name)
    {
        var found = Engine.Find(name);
        if (found == null) Engine.Print($"error: no object '{name}' in this scene");
        return found;
    }

    /// <summary>Prints the object's position and its scripts' public fields.</summary>
    static void show(GameObject shown)
    {
        Engine.Print($"{shown.name} at {shown.transform.position}");
        foreach (var script in shown.GetComponents<MonoBehaviour>())
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                Engine.Print($"  {script.GetType().Name}.{field.Name} = {value(field.GetValue(script))}");
    }

    /// <summary>
    /// Component is matched before Object because every Component is also an Object, so a component
    /// prints as its object's name.
    /// </summary>
    static string value(object field) => field switch
    {
        null => "null",
        float f => Engine.Format(f),
        Component c => c.gameObject.name,
        UnityEngine.Object o => o.name,
        _ => field.ToString()
    };
}
