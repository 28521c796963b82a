/*
 * Each test drives the example through Game.Line exactly as console lines would, then inspects
 * live objects. GameObject.Find reports only active ones, so a null there means hidden or
 * destroyed. The constructor captures Console output before Game.Start, so the menu's first audio
 * lines are counted too. Host.Start empties the object list and sets the volume back to 1, and its
 * first scene load clears the selection, so each test begins at a fresh menu.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the example anew and plays its own scenes through its typed lines.
public class Jobs
{
    readonly StringWriter output = new();

    public Jobs()
    {
        // Output is redirected before the menu is built, so lines printed during its first frame
        // are captured.
        Console.SetOut(output);
        Game.Start();
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Game.Line(line);
    }

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// Console.WriteLine ends each line with a newline, so splitting on '\n' yields one entry per
    /// printed line; an entry counts if it contains the text anywhere.
    /// </summary>
    int Printed(string text) => output.ToString().Split('\n').Count(l => l.Contains(text));

    [Fact]
    public void StartLoadsTheGame()
    {
        Play("click Start");
        // Build index 2 is InGame, by its place in Game.Start's scene list.
        Assert.Equal(2, Find("harta").scene.buildIndex);
    }

    [Fact]
    public void InstructionsAndBackToTheMenu()
    {
        Play("click Instructiuni");
        Assert.Equal(1, Find("Inapoi").scene.buildIndex);
        Play("click Inapoi");
        Assert.Equal(0, Find("Start").scene.buildIndex);
    }

    [Fact]
    public void ExitQuits()
    {
        Play("click Exit");
        Assert.False(Host.running);
    }

    [Fact]
    public void MusicPlaysInTheMenuStopsInTheGameAndIsKeptOnce()
    {
        // The reference is taken in the first menu; after the round trip it must still be the only
        // tagged object, so the second menu's copy must be gone.
        var music = Find("Music");
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        Play("click Start");
        Assert.False(music.GetComponent<AudioSource>().isPlaying);
        Play("click MainMenu", "click Da");
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("Music")));
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ReturningToTheMenuDoesNotRestartTheTrack()
    {
        Play("click Instructiuni", "click Inapoi");
        // Across the menu, Instructiuni and the menu again, the track must have started exactly
        // once.
        Assert.Equal(1, Printed("audio plays music"));
    }

    [Fact]
    public void SoundButtonSwitchesVolumeAndIcon()
    {
        var icon = Find("Sound").GetComponent<Image>();
        // Sprite names come from Resources, so this test needs sound_on.png and sound_off.png
        // beside the build.
        Assert.Equal("sound_on", icon.sprite.name);
        Play("click Sound");
        Assert.Equal((0f, "sound_off"), (AudioListener.volume, icon.sprite.name));
        Play("click Sound");
        Assert.Equal((1f, "sound_on"), (AudioListener.volume, icon.sprite.name));
    }

    [Fact]
    public void ClickSoundPlaysOnlyWhenTheSelectedButtonChanges()
    {
        Play("click Start", "click AB", "click AB", "click CJ");
        // The menu's Start, AB once, then CJ.
        Assert.Equal(3, Printed("audio plays once click"));
    }

    [Fact]
    public void RegionPanelOpensOnClickAndClosesWhenAnotherObjectIsSelected()
    {
        Play("click Start");
        var region = Find("AB");
        var panel = region.GetComponent<addImage>();
        // Game.Click runs the listeners without a frame, so the panel is checked before any
        // Update; the frame after it must set the region's hit-test threshold to 0.1.
        Game.Click("AB");
        Assert.True(panel.start.activeSelf);
        Host.Frame();
        Assert.Equal(0.1f, region.GetComponent<Image>().alphaHitTestMinimumThreshold);
        // The second click hides the panel, and the region, still selected, opens it again.
        Play("click AB");
        Assert.True(panel.judet.activeSelf);
        // harta has no Button, so this click only moves the selection away from the region.
        Play("click harta");
        Assert.False(panel.judet.activeSelf);
    }

    [Fact]
    public void StartAsksTheRegionsQuestion()
    {
        // The second "click Start" hits the region's now visible Start, because the menu's Start
        // went with the menu scene.
        Play("click Start", "click AB", "click Start");
        Assert.NotNull(Find("AB_q"));
        Assert.Null(Find("harta"));
        Assert.Null(Find("Cod"));
    }

    [Fact]
    public void WrongAnswerMarksTheRegionRightAnswerHidesIt()
    {
        Play("click Start");
        var buttons = Find("BUTTONS").transform;
        Play("click AB", "click Start", "click B");
        // Answering B on Alba must swap the region's sprite to "AB - Copy" and show Gresit.
        Assert.Equal("AB - Copy", buttons.Find("AB").GetComponent<Image>().sprite.name);
        Assert.NotNull(Find("Gresit"));
        Play("click Gresit", "click CJ", "click Start", "click A");
        Assert.False(buttons.Find("CJ").gameObject.activeSelf);
        Assert.NotNull(Find("Corect"));
    }

    [Fact]
    public void FeedbackScoresAndGoesBackToTheMap()
    {
        Play("click Start");
        var feedback = Find("Feedback");
        Play("click AB", "click Start", "click A", "click Corect");
        Assert.NotNull(Find("harta"));
        Assert.NotNull(Find("BUTTONS"));
        Assert.NotNull(Find("Cod"));
        Play("click CJ", "click Start", "click B", "click Gresit");
        Assert.Equal(2, feedback.GetComponent<Counting>().judd);
        // GetComponentsInChildren walks depth-first in creation order, Corect then Gresit, so {1,
        // -1} means one point for the right answer and minus one for the wrong one.
        Assert.Equal(new[] { 1, -1 }, feedback.GetComponentsInChildren<Feedback>(true).Select(f => f.score));
    }

    [Fact]
    public void FeedbackClickWhileAnotherObjectIsSelectedChangesNothing()
    {
        Play("click Start", "click AB", "click Start", "click B");
        var gresit = Find("Gresit").GetComponent<Feedback>();
        // Calling Click directly skips Host.Click, so the selection stays on answer B rather than
        // on Gresit.
        gresit.Click();
        Assert.True(gresit.gameObject.activeSelf);
        Assert.Equal(0, gresit.score);
        Assert.Equal(0, Find("Feedback").GetComponent<Counting>().judd);
    }

    [Fact]
    public void CodeIsCheckedInAnyCaseAndTheFieldIsClearedEitherWay()
    {
        Play("click Start");
        var cod = Find("Cod").transform;
        var field = cod.Find("Codex").GetComponent<InputField>();
        Play("click Codex", "type succes", "click Verifica");
        Assert.Equal("", field.text);
        Assert.True(cod.Find("Feedback").gameObject.activeSelf);
        // The path picks Cod's child over the root Feedback object of the same name.
        Play("click Cod/Feedback");
        Assert.False(cod.Find("Feedback").gameObject.activeSelf);
        Play("click Codex", "type Succes_La_Bac_Doua_Mii_Doua_Zeci_Si_Doi", "click Verifica");
        Assert.Equal("", field.text);
        // Build index 3 is the End scene.
        Assert.Equal(3, Find("Exit").scene.buildIndex);
    }

    [Fact]
    public void LeavingAsksForConfirmation()
    {
        Play("click Start", "click MainMenu");
        var mainMenu = Find("MainMenu").GetComponent<Button>();
        // While Sigur is shown, the MainMenu button must be disabled, and Nu must enable it again.
        Assert.False(mainMenu.enabled);
        Assert.NotNull(Find("Sigur"));
        Play("click Nu");
        Assert.True(mainMenu.enabled);
        Assert.Null(Find("Sigur"));
        Play("click MainMenu", "click Da");
        Assert.Equal(0, Find("Start").scene.buildIndex);
    }

    [Fact]
    public void AskedRegionsStayMarkedAndLockedAndOnlyNeighboursOpen()
    {
        Play("click Start");
        var buttons = Find("BUTTONS").transform;
        Play("click AB", "click Start", "click B", "click Gresit");
        // Maramures does not border Alba, so its Start does nothing.
        Play("click MM", "click Start");
        Assert.NotNull(Find("harta"));
        Play("click CJ", "click Start");
        Assert.NotNull(Find("CJ_q"));
        var ab = buttons.Find("AB");
        Assert.Equal("AB - Copy", ab.GetComponent<Image>().sprite.name);
        // The asked region keeps its marked sprite with a disabled Button, while Maramures, not
        // yet asked, stays enabled.
        Assert.False(ab.GetComponent<Button>().enabled);
        Assert.True(buttons.Find("MM").GetComponent<Button>().enabled);
    }
}
