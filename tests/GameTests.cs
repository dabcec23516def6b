/*
 * Drives the whole game through Play.Run with scripted command lines, captures everything it
 * prints, then checks both that log and the objects the run leaves in the static engine. Cook,
 * Serve and Eat build on one another, each adding the next step of a round, so later tests replay
 * the earlier path first. Play.Run resets the engine's lists, but GameManager.Instance and
 * LoadingScene.SceneNumber are plain statics it leaves alone, so Run sets the scene number itself
 * and one test presets the chicken value.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the stand-in engine is static, so these must not run side by side.
public class GameTests
{
    // From the main menu to the chicken settled in the bowl, chicken 2 chosen.
    const string Cook = "send Main next\nsend Main Btn 2\ndrag bbq_sauce -2.5 0\nwait 4\ndrag BrownSugarBowl -2.5 0\nwait 4\n"
        + "drag salt -2.5 0\nwait 4.5\ndrag Peper -2.5 0\nwait 6\ndrag Chicken -2.5 0\nwait 1\n";
    const string Serve = Cook + "click Chicken\n";
    const string Eat = Serve + "send Main next\n";

    static string Run(string lines)
    {
        // Play.Run starts at scene 0, whose Start loads whatever this holds, so a number left by
        // an earlier run (selection sets one, as the 'scene 3 cooking' output shows) would skip
        // the menu.
        LoadingScene.SceneNumber = 1;
        var output = new StringWriter();
        // Kept so the finally can restore the real console even when the run throws; otherwise
        // later output would land in this test's buffer.
        var console = Console.Out;
        Console.SetOut(output);
        try { Play.Run(new StringReader(lines)); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Throws NullReferenceException when no object active in the hierarchy has that name.
    /// </summary>
    static Transform Find(string name) { return GameObject.Find(name).transform; }

    [Fact]
    public void StartOpensTheMenuWithMusicPlayedOnce()
    {
        var output = Run("send Main next\nkey Escape\n");
        Assert.StartsWith("scene 0 LoadingScene loaded\nscene 1 MainMenu loaded\n", output);
        Assert.Equal(1, Application.loadedLevel);
        var music = GameObject.Find("BGS").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal(1f, music.volume);
        // Exactly one 'BGS: sound plays' line across the whole run, including the return to level
        // 1.
        Assert.Single(Regex.Matches(output, "BGS: sound plays"));
    }

    [Fact]
    public void MainMenuOpensSelectionPrivacyAndQuits()
    {
        // Preset to a non-zero value so the assertion below shows the run cleared it.
        GameManager.Instance.chicken = 5;
        var output = Run("send Main P\nsend Main next\n");
        Assert.Contains("open URL http://privacy-pages.example/p/privacy.html", output);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(0.3f, GameObject.Find("BGS").GetComponent<AudioSource>().volume);
        Assert.Equal(0, GameManager.Instance.chicken);

        output = Run("key Escape\nsend Main next\n");
        Assert.EndsWith("game quits\n", output);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ChoosingGoesThroughTheLoadingScene()
    {
        var output = Run("send Main next\nsend Main Btn 2\n");
        Assert.Equal(2, GameManager.Instance.chicken);
        Assert.EndsWith("A2\nscene 0 LoadingScene loaded\nscene 3 cooking loaded\n", output);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void DraggingOutsideTheBowlOrWhileLockedLeavesTheItem()
    {
        Run("send Main next\nsend Main Btn 2\ndrag bbq_sauce 5 -3\ndrag salt -2.5 0\n");
        // bbq_sauce, dropped at (5, -3), stays at its start (1, 2.5); salt, the third item at x =
        // 3, was built with its BoxCollider disabled, so Engine.Press never reaches its Drag.
        Assert.Equal("(1.00, 2.50, 0.00)", Find("bbq_sauce").position.ToString());
        Assert.Equal("(3.00, 2.50, 0.00)", Find("salt").position.ToString());
        Assert.NotNull(GameObject.Find("salt").GetComponent<Drag>());
    }

    [Fact]
    public void CookingUnlocksEachItemInTurnAndServesTheChicken()
    {
        var output = Run(Cook + "show Chicken\nclick Chicken\n");
        Assert.Contains("Chicken: active, position (-2.98, -0.67, 0.00), rotation (0.00, 0.00, 0.00), scale (1.00, 1.00, 1.00), parent GameObject\n"
            + "  BoxCollider enabled\n  tk2dButton enabled\n", output);
        Assert.EndsWith("scene 4 final loaded\nchicken: sprite ChickenF2\n", output);
    }

    [Fact]
    public void ServingNeedsAllFourPicksBeforeNextComesIn()
    {
        var output = Run(Serve + "send Main Selection 2\nwait 3\nsend Main FRUITSS 1\nsend Main Sauces 1\nsend Main extradishess 1\nwait 4\nshow Next\n"
            + "send Main Juicess 1\nwait 4\n");
        Assert.Equal("ChickenF2", GameObject.Find("chicken").GetComponent<tk2dSprite>().sprite);
        Assert.Null(GameObject.Find("Panel1"));
        Assert.NotNull(GameObject.Find("Panel2"));
        Assert.Null(GameObject.Find("Panel3"));
        Assert.Null(GameObject.Find("Panel4"));
        Assert.Equal(0f, GameObject.Find("P").GetComponent<ScrollRect>().horizontalNormalizedPosition);
        Assert.Contains("Next: active, position (8.00, -3.00, 0.00)", output);
        // Compared to three decimal places: Next ends at x = 4.1 after the wait, though it stood
        // at 8 when shown.
        Assert.Equal(4.1f, Find("Next").position.x, 3);
    }

    [Fact]
    public void EatingCountsOnlyBitesInsideThePlate()
    {
        // Eleven clicks on bg1, one at (6, 0) and ten at the origin; the assertions expect ten
        // children under Container, one for each counted bite.
        Run(Eat + "click bg1 6 0\n" + string.Concat(new string[10].Select(_ => "click bg1 0 0\n")) + "wait 3\n");
        Assert.NotNull(GameObject.Find("bg1").GetComponent<EatRect>());
        Assert.NotNull(GameObject.Find("bg1").GetComponent<EatScript>());
        Assert.Equal(10, Find("Container").childCount);
        Assert.Equal(1.25f, Find("Home").position.y, 3);
    }

    [Fact]
    public void EndOfRoundClearsBitesAndLeaves()
    {
        var output = Run(Eat + "click bg1 0 0\nclick bg1 1 1\nclick bg1 -1 -1\nsend Main Re\nsend Main RA\n");
        Assert.Equal(0, Find("Container").childCount);
        Assert.Contains("open URL https://play.google.com/store/search?q=" + Application.identifier, output);
        Run(Serve + "send Main H\n");
        Assert.Equal(1, Application.loadedLevel);
        Run(Serve + "send Main R\n");
        Assert.Equal(2, Application.loadedLevel);
    }
}
