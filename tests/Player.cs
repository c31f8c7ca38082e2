using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game's own scenes and plays typed commands through the program's reader.</summary>
class Player
{
    public const string Level1 = "press startGame\npoint dial\ndown\nup\nwait 23.1";
    public const string Jam = "point killSwitch\ndown\nmouse -2 -1.8\nmouse -2 -0.6\nmouse -2 0.6\nmouse -2 1.8\nup\nkey Space\nwait 0.1";

    readonly StringWriter output = new StringWriter();
    readonly Game game;

    public Player(params string[] commands)
    {
        game = new Game(output);
        Play(commands);
        Printed = Lines(output.ToString());
    }

    /// <summary>What the commands given to the constructor printed, the first scene included.</summary>
    public string[] Printed { get; }

    /// <summary>Plays the commands, one a line, and returns the lines they printed.</summary>
    public string[] Play(params string[] commands)
    {
        var start = output.GetStringBuilder().Length;
        game.Run(new StringReader(string.Join("\n", commands)));
        return Lines(output.ToString().Substring(start));
    }

    static string[] Lines(string text) => text.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();

    public static string Tune(int notches) => $"point dial\ndown\nscroll {notches}\nup";

    public static string Pick(int number) => $"point switch{number}\ndown\nup\nwait 0.1";

    public T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    public LevelManager Levels => Get<LevelManager>("LevelManager");

    /// <summary>The level flags that are set, as "Lvl2" or "Lvl1 Lvl3".</summary>
    public string SetLevels => string.Join(" ", typeof(LevelManager).GetFields()
        .Where(f => f.Name.StartsWith("Lvl") && f.Name != "Lvl0" && (bool)f.GetValue(Levels)).Select(f => f.Name));
}
