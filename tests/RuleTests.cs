/*
 * Checks the level rules by starting the game, forcing one level flag on, then setting the dial,
 * kill switch flags or typed commands and comparing component fields or printed lines. Each case
 * builds a fresh Player for its level, and repeated calls on one Player keep the state that
 * earlier calls left.
 */
using System;
using System.Linq;
using Xunit;
using static Player;

/// <summary>The rules the jobs rest on, each level in turn, with the level chosen as the switchboard would.</summary>
public class RuleTests
{
    /// <summary>
    /// Waits a tenth of a second after the start press, then sets the public LevelManager field
    /// named "Lvl" plus the number; with no such field GetField returns null and SetValue throws.
    /// </summary>
    static Player OnLevel(int level)
    {
        var game = new Player("press startGame", "wait 0.1");
        typeof(LevelManager).GetField("Lvl" + level).SetValue(game.Levels, true);
        return game;
    }

    [Fact]
    public void StaticRisesOverTheFiveStepsBeforeEachChannel()
    {
        var channels = new (int level, int channel, string snapshot)[]
        {
            (1, 20, "HumanSnap1"), (1, 40, "AlienSnap1"),
            (2, 20, "HumanSnap2"), (2, 40, "AlienSnap2"), (2, 60, "HumanSnap3"),
            (3, 20, "AlienSnap3"), (3, 40, "AlienSnap4"), (3, 60, "HumanSnap4"), (3, 80, "HumanSnap5"),
            (4, 0, "HumanSnap7"), (4, 20, "HumanSnap6"), (4, 40, "AlienSnap5"), (4, 60, "AlienSnap6"), (4, 80, "AlienSnap7"),
            (5, 20, "HumanSnap8"), (5, 40, "AlienSnap8"), (5, 60, "HumanSnap9"),
        };
        foreach (var (level, channel, snapshot) in channels)
        {
            var game = OnLevel(level);
            var dial = game.Get<dialController>("dial");
            // Channel 0 is neared from above, the others from below.
            int step = channel == 0 ? -1 : 1;
            var heard = Enumerable.Range(0, 6).Select(i =>
            {
                // For channel 20 the dial goes 15, 16 … 20; for channel 0 the step is -1, so it
                // goes 5, 4 … 0. Single throws unless each 0.02 wait prints exactly one snapshot
                // line.
                dial.frequency = channel - (5 - i) * step;
                return game.Play("wait 0.02").Single(l => l.StartsWith("snapshot"));
            });
            Assert.Equal(new[] { "S1", "S2", "S3", "S4", "S5", snapshot }.Select(s => "snapshot " + s), heard);
        }
    }

    [Fact]
    public void DialWrapsAtEachLevelsMaximum()
    {
        foreach (var (level, maximum) in new[] { (1, 45), (2, 60), (3, 80), (4, 99), (5, 60) })
        {
            var game = OnLevel(level);
            var dial = game.Get<dialController>("dial");
            // Expects one notch down from where the dial rests to land on the level's maximum,
            // e.g. 45 on level 1, then key S to wrap to 0 and key A back.
            game.Play(Tune(-1));
            Assert.Equal(maximum, dial.frequency);
            game.Play("key S");
            Assert.Equal(0, dial.frequency);
            game.Play("key A");
            Assert.Equal(maximum, dial.frequency);
        }
    }

    [Fact]
    public void OnlyTheAlienChannelsJammedOpenTheNextLevel()
    {
        // The jammed flags stay set on the kill switch, so a later call on the same game still
        // carries the earlier jams.
        int after(Player game, int frequency, params string[] jammed)
        {
            var kill = game.Get<killSwitch>("killSwitch");
            foreach (var flag in jammed) typeof(killSwitch).GetField(flag).SetValue(kill, true);
            game.Get<dialController>("dial").frequency = frequency;
            game.Play("wait 0.06");
            return game.Get<radioController>("radio").openLvls;
        }

        var level1 = OnLevel(1);
        Assert.Equal(1, after(level1, 20, "jammed1", "jammed2"));
        Assert.Equal(2, after(level1, 40));
        var level2 = OnLevel(2);
        Assert.Equal(1, after(level2, 20, "jammed3", "jammed4", "jammed5"));
        Assert.Equal(3, after(level2, 40));
        var level3 = OnLevel(3);
        Assert.Equal(1, after(level3, 40, "jammed7", "jammed8", "jammed9"));
        Assert.Equal(4, after(level3, 30, "jammed6"));
        var level4 = OnLevel(4);
        Assert.Equal(1, after(level4, 40, "jammed10", "jammed11", "jammed12", "jammed14"));
        Assert.Equal(5, after(level4, 30, "jammed13"));
    }

    [Fact]
    public void OnLevel5AHumanChannelAloneEndsNothingAndTheAlienOneLoadsTheSecondEnding()
    {
        var game = OnLevel(5);
        // The first tune and jam prints no scene line but sets jammed15; only the repeat prints
        // scene end2 and its sprite.
        Assert.DoesNotContain(game.Play(Tune(20), Jam), l => l.StartsWith("scene"));
        Assert.True(game.Get<killSwitch>("killSwitch").jammed15);
        Assert.Equal(new[] { "scene end2", "sprite endText one" }, game.Play(Tune(20), Jam).SkipWhile(l => l != "scene end2"));
    }
}
