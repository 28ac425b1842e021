/*
 * Tests the menu scenes through Scene.Play scripts and direct reads of components: the slide drag
 * and its timed spring back, the exit panel's animations and buttons, the two sound toggles with
 * their tagged audio sources, the single background music object and the delayed scene load.
 * house's sound flags are static, so tests set them before use and reset any they change.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu panel, the exit panel, the sound toggles, the background music and the scene switch.</summary>
public class MenuTests
{
    [Fact]
    public void MenuDragsTheSlideAndSpringsItBack()
    {
        Scene scene = new Scene("Menu");

        // Moving the mouse 100 units while dragging puts the slide at x 0.50.
        Assert.Contains("Slide: active=True alpha=1 interactable=True blocksRaycasts=True position=(0.50, 0.00, 0.00)",
                        scene.Play("mouse 0 0", "bDrag", "mouse 100 0", "drag", "show Slide"));
        // After release the slide moves 25 units a second: from 0.50 to -24.50 after 1 second and
        // -49.50 after 2.
        Assert.Contains("position=(-24.50, 0.00, 0.00)", scene.Play("eDrag", "setBg", "wait 1", "show Slide"));
        Assert.Contains("position=(-49.50, 0.00, 0.00)", scene.Play("wait 1", "show Slide"));
        // A drag with no "drag" step in between returns the slide to x 0 within 2 seconds.
        Assert.Contains("position=(0.00, 0.00, 0.00)",
                        scene.Play("mouse 0 0", "bDrag", "mouse 100 0", "eDrag", "setBg", "wait 2", "show Slide"));
    }

    [Fact]
    public void EscapeSlidesTheExitPanelInAndItsButtonsAnswer()
    {
        Scene scene = new Scene("ExitPanel");

        // Nothing is printed until Escape; then movein, QuitPanel plays moveout and ExitApp quits.
        Assert.Equal("", scene.Play("wait 0.1"));
        Assert.Equal("Animator: ExitPanel plays movein\n", scene.Play("key Escape", "wait 0.1"));
        Assert.Equal("Animator: ExitPanel plays moveout\n", scene.Play("QuitPanel"));
        Assert.Equal("Application: quit\n", scene.Play("ExitApp"));
    }

    /// <summary>MuteSound flips house.musicStat with every Music source; bgMute flips house.bgStat with the first BG source.</summary>
    [Theory]
    [InlineData("MuteSound", "Music", "musicStat")]
    [InlineData("bgMute", "BG", "bgStat")]
    public void SoundTogglesFlipTheSharedStateAndTheTaggedSources(string script, string tag, string stat)
    {
        // Both flags are static and outlive a test, so they are set to on before each case.
        house.musicStat = house.bgStat = true;
        Scene scene = new Scene(script);
        AudioSource source = Scene.Find(script).GetComponent<AudioSource>();
        // After "tag", exactly one object carries the tag, as Single requires.
        scene.Play("tag " + tag);
        AudioSource tagged = GameObject.FindGameObjectsWithTag(tag).Single().GetComponent<AudioSource>();

        // The flag flips only after the 0.02 second wait, and the tagged source is muted with the
        // button's sprite swapped to index 1.
        Assert.Equal("house." + stat + ": False\n", scene.Play("muteSound", "wait 0.02", "show house." + stat));
        Assert.True(tagged.mute);
        Assert.Equal("SpSwap[1]", Scene.Find(script).GetComponent<Image>().sprite.name);

        // A second toggle restores the flag, unmutes the source and returns the sprite to index 0.
        Assert.Equal("house." + stat + ": True\n", scene.Play("muteSound", "wait 0.02", "show house." + stat));
        Assert.False(tagged.mute);
        Assert.Equal("SpSwap[0]", Scene.Find(script).GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void BgMuteFlipsBgStatInASceneWithNoBgSource()
    {
        house.bgStat = true;
        Scene scene = new Scene("bgMute");

        // Without any BG source the toggle still flips bgStat both ways.
        Assert.Equal("house.bgStat: False\n", scene.Play("muteSound", "show house.bgStat"));
        Assert.Equal("house.bgStat: True\n", scene.Play("muteSound", "show house.bgStat"));
    }

    [Fact]
    public void MuteSoundAppliesTheSavedChoiceToANewScene()
    {
        // The saved off choice is set before the scene is built, with a Music source kept across
        // loads by DontDestroyOnLoad, so building MuteSound alone must mute it.
        house.musicStat = false;
        GameObject music = new GameObject("Music") { tag = "Music" };
        music.AddComponent<AudioSource>();
        Object.DontDestroyOnLoad(music);

        new Scene("MuteSound");

        Assert.True(music.GetComponent<AudioSource>().mute);
        Object.Destroy(music);
        // Restores the static flag so later tests start with music on.
        house.musicStat = true;
    }

    [Fact]
    public void BgMusicKeepsASingleBgObject()
    {
        Scene scene = new Scene("bgMusic");
        scene.Play("tag BG");
        GameObject first = GameObject.FindGameObjectsWithTag("BG").Single();

        // Two more BG objects and a wait still leave only the first one, and bgMusic itself stays
        // in the scene.
        scene.Play("tag BG", "tag BG", "wait 0.02");

        Assert.Same(first, GameObject.FindGameObjectsWithTag("BG").Single());
        Assert.Contains(Scene.Find("bgMusic"), StandIn.Scene);
    }

    [Fact]
    public void SwitchSceneLoadsItsLevelAfterAFewTenthsOfASecond()
    {
        Scene scene = new Scene("SwitchScene");

        // The load happens at 0.3 seconds: nothing is printed by 0.28 and the load appears after
        // 0.02 more.
        Assert.Equal("", scene.Play("LoadLevel Menu", "wait 0.28"));
        Assert.Equal("Scene: load Menu\n", scene.Play("wait 0.02"));
    }
}
