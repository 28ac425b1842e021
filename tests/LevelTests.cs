/*
 * Plays each level scene through Scene.Play command scripts. Each test first makes a drop with the
 * mouse at 500 500 that must miss and leave the item where it started. It then moves the mouse to
 * 0 0, runs the level's full drag, drop, tool and wait sequence, and checks the level's counters
 * together with the shared ending in AssertEnded. Repeat builds the per-item command runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Xunit;

/// <summary>Each level played to its end in the player stand-in, with one missed drop on the way.</summary>
public class LevelTests
{
    /// <summary>
    /// The position text "show" prints for an object at the origin; after a missed drop the item
    /// must be back here.
    /// </summary>
    private const string Home = "position=(0.00, 0.00, 0.00)";

    /// <summary>
    /// Formats each command with the round index, e.g. Repeat(2, "dragItem {0}", "dropItem") gives
    /// "dragItem 0", "dropItem", "dragItem 1", "dropItem"; a command without {0} passes through
    /// unchanged.
    /// </summary>
    private static IEnumerable<string> Repeat(int count, params string[] commands)
    {
        return Enumerable.Range(0, count).SelectMany(i => commands.Select(c => string.Format(c, i)));
    }

    /// <summary>
    /// The ending is checked three ways: the lEnd clip plays, the finalSpark particles play and the
    /// done panel is active, opaque and interactable.
    /// </summary>
    private static void AssertEnded(Scene scene, string output)
    {
        Assert.Contains("Audio: lEnd plays", output);
        Assert.Contains("Particles: finalSpark play", output);
        Assert.Contains("done: active=True alpha=1 interactable=True", scene.Play("show done"));
    }

    /// <summary>Level1 and Level3: nine items onto the tray, then spray, towel and mop.</summary>
    [Theory]
    [InlineData("Level1")]
    [InlineData("Level3")]
    public void FloorLevelsPlayToTheirEnd(string level)
    {
        Scene scene = new Scene(level).Hide("done");

        // The mouse at 500 500 makes this drop miss; Items[0] is checked for full visibility back
        // at Home.
        string missed = scene.Play("mouse 500 500", "dragItem 0", "dropItem", "show Items[0]");
        Assert.Contains("Items[0]: active=True alpha=1 interactable=True blocksRaycasts=True " + Home, missed);
        // A miss must not play the Rev clip.
        Assert.DoesNotContain("Audio: Rev", missed);

        // Nine item drops at 0 0 fill the 9 / 9 counter and send the tray animation out before
        // spray, towel and mop.
        string output = scene.Play(new[] { "mouse 0 0" }.Concat(Repeat(9, "dragItem {0}", "dropItem"))
            .Concat(new[] { "show countTxt", "setSpray", "502*dragSpray", "setTowel", "60*dragTowel", "setMob", "505*dragMob" }).ToArray());
        Assert.Contains("text=\"9 / 9\"", output);
        Assert.Contains("Animator: Tray plays out", output);
        AssertEnded(scene, output);
    }

    [Fact]
    public void Level2PlaysToItsEnd()
    {
        Scene scene = new Scene("Level2").Hide("done");
        Assert.Contains(Home, scene.Play("mouse 500 500", "dragItem 0", "dropItem", "show Items[0]"));

        // Level2 adds a 0.4 second wait after the towel and a second run of 13 items, counted by
        // "count", before the mop.
        string output = scene.Play(new[] { "mouse 0 0" }.Concat(Repeat(9, "dragItem {0}", "dropItem"))
            .Concat(new[] { "setSpray", "502*dragSpray", "setTowel", "55*dragTowel", "wait 0.4" })
            .Concat(Repeat(13, "dragItem2 {0}", "dropItem2"))
            .Concat(new[] { "show count", "setMob", "505*dragMob" }).ToArray());
        Assert.Contains("count: 13", output);
        AssertEnded(scene, output);
        // Exactly one lEnd line across the whole run, so the ending fires once even though the
        // level has two item phases.
        Assert.Single(Regex.Matches(output, "Audio: lEnd plays"));
    }

    [Fact]
    public void Level4PlaysToItsEnd()
    {
        Scene scene = new Scene("Level4").Hide("done");
        Assert.Contains(Home, scene.Play("mouse 500 500", "dragItem 0", "dropItem", "show Items[0]"));

        // Level4 has two item phases, 6 then 12, each with its own counter, and ends after the
        // towel with no mop step.
        string output = scene.Play(new[] { "mouse 0 0" }.Concat(Repeat(6, "dragItem {0}", "dropItem"))
            .Concat(new[] { "show countTxt", "wait 0.4" })
            .Concat(Repeat(12, "dragItem2 {0}", "dropItem2"))
            .Concat(new[] { "show countTxt2", "setSpray", "502*dragSpray", "setTowel", "60*dragTowel" }).ToArray());
        Assert.Contains("text=\"6 / 6\"", output);
        Assert.Contains("text=\"12 / 12\"", output);
        AssertEnded(scene, output);
    }

    [Fact]
    public void Level5PlaysToItsEnd()
    {
        Scene scene = new Scene("Level5").Hide("done");
        // Level5 starts each dish with bDrag; after the missed drop bItem[0] stays visible and
        // dummy is back at Home.
        string missed = scene.Play("bDrag", "mouse 500 500", "dragItem", "dropItem", "show bItem[0]", "show dummy");
        Assert.Contains("bItem[0]: active=True alpha=1", missed);
        Assert.Contains("dummy: active=True alpha=1 interactable=True blocksRaycasts=True " + Home, missed);

        // The first wipe of a dish keeps the tissue's sprite.
        Assert.Contains("sprite=none", scene.Play("mouse 0 0", "bDrag", "dragItem", "dropItem", "dragItem2", "show dummy2"));

        // The dish started on the line above plus 11 more rounds of Repeat make 12 dishes, the
        // count asserted below.
        string output = scene.Play(new[] { "204*dragItem2", "bDrag3", "dragItem3", "dropItem3" }
            .Concat(Repeat(11, "bDrag", "dragItem", "dropItem", "205*dragItem2", "bDrag3", "dragItem3", "dropItem3"))
            .Concat(new[] { "show count" }).ToArray());
        Assert.Contains("count: 12", output);
        AssertEnded(scene, output);
    }

    [Fact]
    public void Level7PlaysToItsEnd()
    {
        // Level7 also hides dustItem[1] at the start, so the later check can see that a missed
        // drop leaves it at alpha 0.
        Scene scene = new Scene("Level7").Hide("done", "dustItem[1]");
        // A missed net drop leaves Net visible and dNet still at alpha 0.
        string missed = scene.Play("mouse 0 0", "hideLi", "mouse 500 500", "dragNet", "dropNet", "show Net", "show dNet");
        Assert.Contains("Net: active=True alpha=1", missed);
        Assert.Contains("dNet: active=True alpha=0", missed);

        // Each pipeOnOff pair has 1.5 seconds of waiting between the two toggles.
        scene.Play("mouse 0 0", "dragNet", "dropNet", "dragNet2", "dropNet2", "pipeOnOff", "wait 1.5", "pipeOnOff");
        Assert.Contains("dustItem[1]: active=True alpha=0", scene.Play("mouse 500 500", "dragItem 0", "dropItem 0", "show dustItem[1]"));

        // The full run must leave step at 8, Toy showing itemSp[7] at Home with unit scale, and
        // waterB playing fill 2.
        string output = scene.Play("mouse 0 0", "dragItem 0", "dropItem 0", "dragItem 1", "dropItem 1",
            "bdragSham", "dragSham", "dropSham", "wait 1.7", "55*dragBrush", "dropBrush",
            "pipeOnOff", "wait 1.5", "pipeOnOff", "pipeOnOff", "wait 1.5", "pipeOnOff", "pipeOnOff", "wait 1.5", "pipeOnOff",
            "dragNet", "dropNet", "dragNet2", "dropNet2", "changeBtn 1", "changeItem 2", "show step", "show Toy", "nextStep", "wait 5");
        Assert.Contains("step: 8", output);
        Assert.Contains("Toy: active=True alpha=1 interactable=True blocksRaycasts=True " + Home + " scale=(1.00, 1.00, 1.00) sprite=itemSp[7]", output);
        Assert.Contains("Animator: waterB plays fill 2", output);
        AssertEnded(scene, output);
        // After the ending, one more nextStep loads the Menu scene.
        Assert.Contains("Scene: load Menu", scene.Play("nextStep"));
    }

    [Fact]
    public void D1PlaysToItsEnd()
    {
        Scene scene = new Scene("D1").Hide("done");
        string missed = scene.Play("openDoor", "bDrag", "mouse 500 500", "dragItem", "dropItem", "show bBItem[0]", "show dummy");
        Assert.Contains("bBItem[0]: active=True alpha=1", missed);
        Assert.Contains(Home, missed);

        // D1: 12 items in, a door and machine cycle with a 5 second wait that must leave fn at 1,
        // then 12 items out and the door once more.
        string output = scene.Play(new[] { "mouse 0 0" }.Concat(Repeat(12, "dragItem", "dropItem"))
            .Concat(new[] { "openDoor", "onMachine", "wait 5", "show fn", "openDoor" })
            .Concat(Repeat(12, "dragItem2", "dropItem2"))
            .Concat(new[] { "openDoor" }).ToArray());
        Assert.Contains("fn: 1", output);
        AssertEnded(scene, output);
    }

    [Fact]
    public void D2PlaysToItsEnd()
    {
        Scene scene = new Scene("D2").Hide("done");
        string missed = scene.Play("bDrag", "mouse 500 500", "dragItem", "dropItem", "show bItem[0]", "show dummy");
        Assert.Contains("bItem[0]: active=True alpha=1", missed);
        Assert.Contains(Home, missed);

        // D2: each of the 12 rounds runs the whole chain of item, shampoo, brush, valve with a 3
        // second wait, and second item, and count reaches 12.
        string output = scene.Play(new[] { "mouse 0 0" }
            .Concat(Repeat(12, "bDrag", "dragItem", "dropItem", "bDrag2", "dragShampo", "dropShampo", "bDrag3", "205*dragBrush",
                           "dropBrush", "onValve", "wait 3", "onValve", "bDrag4", "dragItem2", "dropItem2"))
            .Concat(new[] { "show count" }).ToArray());
        Assert.Contains("count: 12", output);
        Assert.Contains("Animator: shampoAni plays drop", output);
        AssertEnded(scene, output);
    }
}
