/*
 * Checks the game's behaviour through the lines it prints. Each test builds a Player from typed
 * commands, then asserts on Printed or on the lines a further Play returns. Field values are read
 * through Get or Engine.Find, which sees the latest game because Engine is static. Level1, Tune,
 * Jam and Pick come from Player through the static using and are passed as command sequences.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>One test a job of shared/JOBS.md, each played from the start with typed commands.</summary>
public class JobTests
{
    /// <summary>
    /// Keeps, in order, the printed lines that begin with the given word, such as snapshot, sprite
    /// or anim.
    /// </summary>
    static string[] Lines(string[] printed, string start) => printed.Where(l => l.StartsWith(start)).ToArray();

    [Fact]
    public void StartGameHidesTheMenuAndLoadsMain()
    {
        var game = new Player("press startGame");
        // Take(6) checks only the menu's load, the click, the three hides and the main scene's
        // load, ignoring what main prints after.
        Assert.Equal(new[] { "scene mainMenu", "sound click", "anim startButton isHidden=True",
            "anim settingsButton isHidden=True", "anim title isHidden=True", "scene main" }, game.Printed.Take(6));
        Assert.NotNull(Engine.Find("radio"));
    }

    [Fact]
    public void SettingsShowsItsMenuAndClosingReversesIt()
    {
        var game = new Player("press openSettings");
        Assert.Equal(new[] { "scene mainMenu", "sound click", "anim startButton isHidden=True",
            "anim settingsButton isHidden=True", "anim title isHidden=True", "anim settingsMenu isHidden=False" }, game.Printed);
        Assert.Equal(new[] { "sound click", "anim startButton isHidden=False", "anim settingsButton isHidden=False",
            "anim title isHidden=False", "anim settingsMenu isHidden=True" }, game.Play("press closeSettings"));
    }

    [Fact]
    public void QuitClicksAndEndsTheProgram()
    {
        // The asserted tail shows nothing printed after quit, so the final press startGame has no
        // effect.
        var game = new Player("press openSettings", "press closeSettings", "press startGame", "wait 1", "show dial",
            "press exitGame", "wait 0.1", "press closeGame", "press startGame");
        // After a second of play, the dial's frequency still reads 0.
        Assert.Contains("  dialController.frequency = 0", game.Printed);
        Assert.Equal(new[] { "scene mainMenu", "sound click", "quit" }, game.Printed.TakeLast(3));
    }

    [Fact]
    public void IntroStepsItsTextAndCuesLevel1OnlyOnceTheDialIsTouched()
    {
        // wait 40 is 2000 frames without touching the dial. The intro snapshot plays once, the
        // four pages show in order, and Lvl1 stays false.
        var untouched = new Player("press startGame", "wait 40");
        Assert.Equal("snapshot intro", Lines(untouched.Printed, "snapshot").Single());
        Assert.Equal(new[] { "sprite introText one", "sprite introText two", "sprite introText three", "sprite introText four" },
            Lines(untouched.Printed, "sprite"));
        Assert.False(untouched.Levels.Lvl1);

        // After the dial is clicked, 890 frames pass with no wrong snapshot. The next 20 frames
        // bring the wrong sound and snapshot. Lvl1 then turns true only between 230 and 245 frames
        // later.
        var touched = new Player("press startGame", "point dial", "down", "up", "wait 17.8");
        Assert.DoesNotContain("snapshot wrong", touched.Printed);
        Assert.Equal(new[] { "sound wrong", "snapshot wrong" }, touched.Play("wait 0.4").Where(l => l.EndsWith("wrong")));
        touched.Play("wait 4.6");
        Assert.False(touched.Levels.Lvl1);
        touched.Play("wait 0.3");
        Assert.True(touched.Levels.Lvl1);
    }

    [Fact]
    public void DialStepsByWheelOrKeysOnlyWhileHeldOverIt()
    {
        // Scrolling before the button is held, and again after the pointer leaves the dial for (0,
        // 8), both leave the frequency at 0.
        var game = new Player("press startGame", "point dial", "scroll 1", "down", "mouse 0 8", "scroll 1", "up");
        var dial = game.Get<dialController>("dial");
        Assert.Equal(0, dial.frequency);
        // One step clicks and sets the dial's animation time. The values then show the frequency
        // wrapping: 1 minus 2 gives 40, and 40 plus 1 gives 0.
        Assert.Equal(new[] { "sound click", "anim dial dialFinal 0.056" },
            game.Play(Tune(1)).Where(l => l.StartsWith("sound") || l.StartsWith("anim dial")));
        Assert.Equal(1, dial.frequency);
        game.Play(Tune(-2));
        Assert.Equal(40, dial.frequency);
        game.Play(Tune(1));
        Assert.Equal(0, dial.frequency);
        // Keys step the dial without the pointer. Twenty-five S presses from 0 give 25, and 26 A
        // presses from there pass below 0 and wrap to 40.
        game.Play(Enumerable.Repeat("key S", 25).ToArray());
        Assert.Equal(25, dial.frequency);
        game.Play(Enumerable.Repeat("key A", 26).ToArray());
        Assert.Equal(40, dial.frequency);
    }

    [Fact]
    public void RadioPlaysTheLevelsChannelsWithStaticRisingBeforeThem()
    {
        // After fourteen steps only light1 has flickered. The next six steps pass S1 to S5 before
        // HumanSnap1, and twenty more end on AlienSnap1.
        var game = new Player(Level1, Tune(14));
        Assert.Contains("anim light1 flickerAnim 1", game.Printed);
        Assert.DoesNotContain("anim light2 flickerAnim 1", game.Printed);
        Assert.Equal(new[] { "snapshot S1", "snapshot S2", "snapshot S3", "snapshot S4", "snapshot S5", "snapshot HumanSnap1" },
            Lines(game.Play(Tune(6)), "snapshot"));
        Assert.Equal("snapshot AlienSnap1", Lines(game.Play(Tune(20)), "snapshot").Last());
    }

    [Fact]
    public void KillSwitchOpensByDragAndJamsOnlyTheActiveLevelsChannels()
    {
        var game = new Player(Level1, Tune(40));
        var kill = game.Get<killSwitch>("killSwitch");
        // Space prints nothing before the lid is open.
        Assert.Empty(game.Play("key Space"));

        var jam = game.Play(Jam);
        // The drag opens the lid in quarter steps, each with a flip sound. Jamming the alien
        // channel then clicks, moves to the Jammed snapshot, puts out light1, returns the lid to
        // idle and sets jammed2.
        Assert.Equal(new[] { "anim killSwitch lidOpen 0.25", "anim killSwitch lidOpen 0.5", "anim killSwitch lidOpen 0.75",
            "anim killSwitch lidOpen 1" }, Lines(jam, "anim killSwitch lidOpen"));
        Assert.Equal(4, jam.Count(l => l == "sound flip"));
        Assert.Contains("sound click", jam);
        Assert.Contains("snapshot Jammed", jam);
        Assert.Contains("anim light1 flickerAnim 0", jam);
        Assert.Contains("anim killSwitch idle 0", jam);
        Assert.True(kill.jammed2);

        // Ten steps away from that channel, the same drag only dry-clicks and jammed1 stays false.
        game.Play(Tune(-10));
        var dry = game.Play(Jam);
        Assert.Contains("sound dryClick", dry);
        Assert.DoesNotContain("sound click", dry);
        Assert.False(kill.jammed1);

        // The lid follows the drag both ways: y -1.8 gives 0.25, -0.6 gives 0.5, and back at -1.8
        // it returns to 0.25.
        var closing = game.Play("point killSwitch", "down", "mouse -2 -1.8", "mouse -2 -0.6", "mouse -2 -1.8", "up");
        Assert.Equal(new[] { "anim killSwitch lidOpen 0.25", "anim killSwitch lidOpen 0.5", "anim killSwitch lidOpen 0.25" },
            Lines(closing, "anim killSwitch lidOpen"));
    }

    [Fact]
    public void JammingTheAlienChannelOpensAndLightsTheNextSwitch()
    {
        var game = new Player(Level1, Tune(40), Jam);
        // One jam opens level 2 and lights switch2 only. Picking level 2 and jamming again lights
        // switch3 and opens level 3.
        Assert.Equal(2, game.Levels.openLevels);
        Assert.Contains("anim switch2 switchboardLight 0", game.Printed);
        Assert.DoesNotContain("anim switch3 switchboardLight 0", game.Printed);
        Assert.Contains("anim switch3 switchboardLight 0", game.Play(Pick(2), Jam));
        Assert.Equal(3, game.Levels.openLevels);
    }

    [Fact]
    public void SwitchboardSetsOneLevelAndLocksTheClosedOnes()
    {
        var game = new Player(Level1, Tune(40), Jam);
        // A pick clicks, moves the plug animation to that slot's time (0.2 for switch2, 0 for
        // switch1), and sets the chosen level.
        var picked = game.Play(Pick(2));
        Assert.Contains("sound click", picked);
        Assert.Contains("anim plug switchboardWire 0.2", picked);
        Assert.Equal("Lvl2", game.SetLevels);

        picked = game.Play(Pick(1));
        Assert.Contains("anim plug switchboardWire 0", picked);
        Assert.Equal("Lvl1", game.SetLevels);
        Assert.Contains("snapshot HumanSnap1", game.Play(Tune(-20)));

        // A socket beyond the open levels drops the mixer to S0 and locks. Picking an open socket
        // afterwards still sets its level.
        Assert.Contains("snapshot S0", game.Play(Pick(4)));
        Assert.Equal("LvlLocked", game.SetLevels);
        game.Play(Pick(2));
        Assert.Equal("Lvl2", game.SetLevels);
    }

    [Fact]
    public void AFullGameEndsOnTheFirstEndingsPages()
    {
        // A whole run through five levels. After level 5 is picked, light1 flickers within three
        // seconds but light3 does not.
        var game = new Player(Level1, Tune(40), Jam, Pick(2), Jam, Pick(3), Jam, Tune(-20), Jam, Pick(4),
            Tune(20), Jam, Tune(20), Jam, Tune(20), Jam, Pick(5));
        Assert.Equal("Lvl5", game.SetLevels);
        var lights = Lines(game.Play("wait 3"), "anim light");
        Assert.Contains("anim light1 flickerAnim 1", lights);
        Assert.DoesNotContain("anim light3 flickerAnim 1", lights);

        // The last two jams finish the game; the first ending loads within 16 seconds and shows
        // exactly its three pages in order.
        var end = game.Play(Tune(-20), Jam, Tune(-40), Jam, "wait 16");
        Assert.Equal(new[] { "scene end1", "sprite endText one", "sprite endText two", "sprite endText three" },
            end.SkipWhile(l => l != "scene end1"));
    }

    [Fact]
    public void PauseMenuTogglesItsPanelsAndLeaves()
    {
        var game = new Player("press startGame", "wait 0.1");
        // Each toggle plays the cog and flips both pause panels, while help uses its own sound.
        Assert.Equal(new[] { "sound cog", "anim pnlContent isHidden=False", "anim gearTurn isHidden=False" }, game.Play("press togglePause"));
        Assert.Equal(new[] { "sound cog", "anim pnlContent isHidden=True", "anim gearTurn isHidden=True" }, game.Play("press togglePause"));
        Assert.Equal(new[] { "sound buttonPress", "anim tutorial isHidden=False" }, game.Play("press toggleHelp"));

        game.Play("key S");
        // Reset reloads main, so the frequency moved by key S reads 0 again on the new dial; exit
        // returns to the menu.
        Assert.Contains("scene main", game.Play("press resetGame"));
        Assert.Equal(0, game.Get<dialController>("dial").frequency);
        Assert.Contains("scene mainMenu", game.Play("press exitGame"));
    }

    [Fact]
    public void OutlinesShowOnlyWhileThePointerIsOver()
    {
        var game = new Player("press startGame", "wait 0.1");
        // After the first frames both outlines are hidden and placed at their offsets. Pointing at
        // an object shows its outline, and moving away hides it.
        Assert.Contains("active dialOutline False", game.Printed);
        Assert.Equal("(-5.95, 1.95)", Engine.Find("dialOutline").transform.position.ToString());
        Assert.Equal("(-2, -2.9)", Engine.Find("killSwitchOutline").transform.position.ToString());
        Assert.Contains("active dialOutline True", game.Play("point dial"));
        Assert.Contains("active dialOutline False", game.Play("mouse 0 8"));
        Assert.Contains("active killSwitchOutline True", game.Play("point killSwitch"));
    }

    [Fact]
    public void NeedleSwingsOnTheArcAndTheToggleAnswersOutsideGreen()
    {
        var game = new Player("press startGame", "key LeftArrow", "key RightArrow");
        // While the needle starts over green, the arrow keys change no toggle bool.
        Assert.Empty(Lines(game.Printed, "anim toggleSwitch"));

        var needle = Engine.Find("needle").transform;
        // Over 150 frames the needle keeps y within [-0.9, 0] and swings to both sides of its 2.85
        // start. It ends right of 3.35, the green zone's right edge.
        var xs = Enumerable.Range(0, 150).Select(_ =>
        {
            game.Play("wait 0.02");
            Assert.InRange(needle.position.y, -0.9f, 0f);
            return needle.position.x;
        }).ToList();
        Assert.InRange(xs.Min(), 0.85f, 2.8f);
        Assert.InRange(xs.Max(), 2.9f, 4.85f);
        Assert.True(xs.Last() > 3.35f);

        // Outside green, each arrow sets its own bool, and RightArrow also clears isLeft.
        Assert.Equal(new[] { "anim toggleSwitch isLeft=True" }, Lines(game.Play("key LeftArrow"), "anim toggleSwitch"));
        Assert.Equal(new[] { "anim toggleSwitch isRight=True", "anim toggleSwitch isLeft=False" },
            Lines(game.Play("key RightArrow"), "anim toggleSwitch"));
    }
}
