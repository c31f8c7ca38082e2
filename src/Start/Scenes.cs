/*
 * Builds each scene's objects in code. Register maps scene names to builder methods, with both
 * endings sharing one, and Engine calls the builder when it loads that scene. Small helpers make a
 * positioned object and attach sounds, animators, box colliders, outlines or text pages. Script
 * fields are filled directly or, for the switch sockets and mixer snapshots, by name through
 * reflection. mainMenu and main clear the shared buttons table and then wire their handler names
 * to their script, which is what the press command looks up. Every object made here, including the
 * helper object behind each animator, joins the scene being loaded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// The game's scenes, built in code as the scene files would hold them: each creates its objects
/// and wires their fields. Missing art and sound are blank placeholders, a named Sprite or AudioClip.
/// </summary>
public static class Scenes
{
    /// <summary>The current scene's UI buttons: the handler each is wired to, and its script.</summary>
    public static readonly Dictionary<string, MonoBehaviour> buttons = new Dictionary<string, MonoBehaviour>();

    public static void Register()
    {
        Engine.Scenes["mainMenu"] = mainMenu;
        Engine.Scenes["main"] = main;
        // Both endings build the same objects; only the scene name printed on load differs.
        Engine.Scenes["end1"] = Engine.Scenes["end2"] = ending;
    }

    static void mainMenu()
    {
        buttons.Clear();
        var ui = make("UIManager", 0, 0).AddComponent<UIManager>();
        sound(ui.gameObject, "click");
        ui.startButton = animator("startButton");
        ui.settingsButton = animator("settingsButton");
        // The settings menu's animator starts with isHidden already true, while the other three
        // start with no bools set.
        ui.settingsMenu = animator("settingsMenu", "isHidden");
        ui.title = animator("title");
        wire(ui, "startGame", "openSettings", "closeSettings", "closeGame");
    }

    static void main()
    {
        buttons.Clear();
        var levels = make("LevelManager", 0, 0);
        var levelScript = levels.AddComponent<LevelManager>();

        var radio = make("radio", -6, -2);
        var radioScript = radio.AddComponent<radioController>();
        sound(radio, "human", "alien", "static", "wrong");
        snapshots(radioScript);
        levelScript.radio = radio;

        var dial = make("dial", -6, 2);
        var dialScript = dial.AddComponent<dialController>();
        sound(dial, "click");
        dial.AddComponent<Animator>().Controller("dialFinal");
        dialScript.lvlman = levels;
        // The tests expect this outline at (-5.95, 1.95), which is the dial's (-6, 2) moved by
        // these two offsets.
        dialScript.outline = outline(dial, "dialOutline", 0.05f, -0.05f);
        box(dial, 2, 2);

        var killSwitch = make("killSwitch", -2, -3);
        var killScript = killSwitch.AddComponent<killSwitch>();
        sound(killSwitch, "flip", "click", "dryClick");
        // The lid starts in idle. Once isPressed is set while it is in lidOpen, the animators'
        // pass after Update plays idle from time 0.
        killScript.button = killSwitch.AddComponent<Animator>().Controller("idle").Transition("lidOpen", "idle", "isPressed");
        outline(killSwitch, "killSwitchOutline", 0, 0.1f);
        box(killSwitch, 1.5f, 1.5f);
        killScript.radio = radio;
        // The chained assignments give both scripts the same dial object and the same level
        // manager object.
        killScript.dial = radioScript.dial = dial;
        killScript.LevelManager = radioScript.LevelManager = levels;
        radioScript.KillSwitch = killSwitch;

        var ui = make("uiManager", 6, 3);
        var lights = ui.AddComponent<alienLights>();
        lights.light1 = light("light1", 5);
        lights.light2 = light("light2", 6);
        lights.light3 = light("light3", 7);
        lights.light1Anim = lights.light1.GetComponent<Animator>();
        lights.light2Anim = lights.light2.GetComponent<Animator>();
        lights.light3Anim = lights.light3.GetComponent<Animator>();
        radioScript.uiManager = ui;

        var board = make("switchboard", 0, -5);
        var boardScript = board.AddComponent<switchController>();
        sound(board, "click");
        snapshots(boardScript);
        boardScript.levelMan = levels;
        boardScript.plug = make("plug", 0, -5);
        boardScript.plug.AddComponent<Animator>().Controller("switchboardWire");
        // The plug is parented first, so the board's child 0 is the plug and children 1 to 5 are
        // the sockets in order.
        boardScript.plug.transform.SetParent(board.transform);
        // Sockets switch1 to switch5 sit at x = 1 to 5 on the board's row.
        for (int i = 1; i <= 5; i++)
        {
            var socket = make("switch" + i, i, -5);
            socket.tag = "switch";
            socket.AddComponent<Animator>().Controller("switchboardLight");
            box(socket, 0.8f, 0.8f);
            socket.transform.SetParent(board.transform);
            // switchController needs a public field named after each socket, otherwise GetField
            // returns null and SetValue throws.
            typeof(switchController).GetField(socket.name).SetValue(boardScript, socket);
        }

        var menu = make("pause", 7, 4).AddComponent<pause>();
        sound(menu.gameObject, "cog", "buttonPress");
        menu.pnlContent = animator("pnlContent", "isHidden");
        menu.gearTurn = animator("gearTurn", "isHidden");
        menu.tutorial = animator("tutorial", "isHidden");
        wire(menu, "togglePause", "toggleHelp", "resetGame", "exitGame");

        // The intro has four pages; the ending passes only three, so its fourth page stays null.
        text("introText", "one", "two", "three", "four");

        // The gauge: the needle starts in the green band, over trigger zones that mark each band.
        var needle = make("needle", 2.85f, -0.4f);
        var needleScript = needle.AddComponent<NeedleController>();
        needle.AddComponent<Rigidbody2D>();
        box(needle, 0.1f, 0.1f);
        needleScript.toggleSwitch = animator("toggleSwitch");
        // Five trigger zones, one unit wide, sit at x = 0.85 to 4.85. The index in each name keeps
        // the two red and the two orange zones apart. The green zone, at i = 2, lies at x = 2.85,
        // under the needle's start.
        string[] bands = { "redEnter", "orangeEnter", "greenEnter", "orangeEnter", "redEnter" };
        for (int i = 0; i < bands.Length; i++)
        {
            var zone = make(bands[i] + i, 0.85f + i, -0.45f);
            zone.tag = bands[i];
            // Marking the box as a trigger is what makes Physics2D.Step send OnTriggerEnter2D to
            // the needle's body as it enters the zone.
            box(zone, 1, 1.5f).isTrigger = true;
        }
    }

    /// <summary>An ending: its text pages, one after another.</summary>
    static void ending() => text("endText", "one", "two", "three");

    static GameObject make(string name, float x, float y)
    {
        // The GameObject constructor adds the object to Engine.objects, so anything made here
        // belongs to the scene being built.
        var made = new GameObject(name);
        made.transform.position = new Vector2(x, y);
        return made;
    }

    static void sound(GameObject owner, params string[] clips)
    {
        // An object with several clips gets one AudioSource per clip, in the order given.
        foreach (var clip in clips) owner.AddComponent<AudioSource>().clip = new AudioClip(clip);
    }

    /// <summary>
    /// Each animator's helper object sits at the origin with an empty start state.
    /// </summary>
    static Animator animator(string name, params string[] trueBools) =>
        make(name, 0, 0).AddComponent<Animator>().Controller("", trueBools);

    static Collider2D box(GameObject owner, float width, float height)
    {
        var collider = owner.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        return collider;
    }

    static GameObject outline(GameObject owner, string name, float offsetx, float offsety)
    {
        var script = owner.AddComponent<outlineController>();
        script.outline = make(name, 0, 0);
        script.offsetx = offsetx;
        script.offsety = offsety;
        return script.outline;
    }

    static GameObject light(string name, float x)
    {
        var made = make(name, x, 4);
        made.AddComponent<Animator>().Controller("flickerAnim");
        return made;
    }

    static void text(string name, params string[] pages)
    {
        var shown = make(name, 0, 3);
        var script = shown.AddComponent<textControl>();
        // At least three pages are needed, or the indexing below throws. ElementAtOrDefault leaves
        // the fourth null when there are only three. The renderer starts on page one, which prints
        // its sprite line.
        var sprites = pages.Select(page => new Sprite(page)).ToArray();
        script.one = sprites[0];
        script.two = sprites[1];
        script.three = sprites[2];
        script.four = sprites.ElementAtOrDefault(3);
        shown.AddComponent<SpriteRenderer>().sprite = script.one;
    }

    /// <summary>Fills each snapshot field with the mixer's snapshot of the field's name.</summary>
    static void snapshots(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioMixerSnapshot)))
            field.SetValue(script, new AudioMixerSnapshot(field.Name));
    }

    static void wire(MonoBehaviour script, params string[] handlers)
    {
        // A later wire using the same handler name replaces the earlier script.
        foreach (var handler in handlers) buttons[handler] = script;
    }
}
