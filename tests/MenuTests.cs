/*
 * Plays the main menu and the in-game panels through the command reader. Buttons toggle the option
 * panels, switch scenes and open outside pages. Keys open and close the menus and pause the game,
 * and the help panel shows one topic at a time. A panel counts as shown when an active object of
 * its name is found, and the cursor and UIBehaviour flags are checked with it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void OptionsPanelsToggle()
    {
        Run("button BasicInteractives.playOptions", "button BasicInteractives.quitOptions");
        // Each button toggles only its own panel, so both can be open at once.
        Assert.True(Shown("PlayOptionsUI") && Shown("QuitOptionsUI"));
        Run("button BasicInteractives.playOptions", "button BasicInteractives.quitOptions");
        Assert.False(Shown("PlayOptionsUI") || Shown("QuitOptionsUI"));
    }

    [Fact]
    public void ButtonsChangeScene()
    {
        Run(StartGame);
        Assert.Equal("StandardWorld", SceneManager.GetActiveScene().name);
        Assert.True(Shown("Player"));
        Run("button BasicInteractives.quitToMainMenu");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.False(Shown("Player"));
        Run(StartDevMode);
        Assert.Equal("DevWorld", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SurveyOpensItsAddress() =>
        Assert.Contains("[open] https://survey.example/form", Run("button BasicInteractives.openSurvey"));

    [Fact]
    public void QuitToDesktopEndsTheProgram()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // The show line after the quit lets the test see that reading stops: no output mentioning
        // scene may follow.
        Console.SetIn(new StringReader("button BasicInteractives.quitToDesktop\nshow\n"));
        Console.SetOut(output);
        try
        {
            Program.Main();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("[quit]", output.ToString());
        Assert.DoesNotContain("scene", output.ToString());
    }

    [Fact]
    public void MenuBackdropSpawnsAndRemovesResources()
    {
        // The main menu's backdrop drops cubes on its own: two by 5.1 s, then 2 s later one is
        // gone and the other rests above y 0.
        Run("wait 5.1");
        Assert.Equal(2, Named("FractalCube").Length);
        Run("wait 2");
        Assert.Single(Named("FractalCube"));
        Assert.True(Named("FractalCube")[0].transform.position.y > 0);
    }

    [Fact]
    public void MenuKeysOpenAndCloseTheirMenusAndEscapePauses()
    {
        Run(StartGame, "wait 0.1");
        foreach (var (key, panel) in new[] { ("B", "BuildUI"), ("H", "HelpUI"), ("Tab", "ShopUI") })
        {
            Run("key " + key);
            // An open menu frees and shows the cursor and hides the on-screen UI; its own key
            // closes it again and relocks the cursor.
            Assert.True(Shown(panel) && Find<UIBehaviour>().InUI && Cursor.visible && Cursor.lockState == CursorLockMode.None);
            Assert.False(Shown("OnScreenUI"));
            Run("key " + key);
            Assert.False(Shown(panel) || Find<UIBehaviour>().InUI || Cursor.visible);
            Assert.True(Shown("OnScreenUI") && Cursor.lockState == CursorLockMode.Locked);
        }
        Run("key V");
        Assert.True(Shown("BreakUI"));
        // V twice leaves break mode first, so Escape finds no open menu and pauses, turning on DOF
        // as well.
        Run("key V", "key Escape");
        Assert.True(Find<UIBehaviour>().Paused && Shown("PauseUI") && Find<UIBehaviour>().DOF.active && Cursor.visible);
        Run("key Escape");
        Assert.False(Find<UIBehaviour>().Paused || Shown("PauseUI") || Find<UIBehaviour>().DOF.active || Cursor.visible);
    }

    [Fact]
    public void EscapeClosesAnOpenMenuRatherThanPausing()
    {
        Run(StartGame, "wait 0.1", "key Tab", "key Escape");
        Assert.False(Shown("ShopUI") || Find<UIBehaviour>().InUI || Find<UIBehaviour>().Paused);
    }

    [Fact]
    public void AnotherMenuKeyClosesTheOpenMenu()
    {
        // H with the build menu open closes that menu instead of opening help, leaving every menu
        // shut.
        Run(StartGame, "wait 0.1", "key B", "key H");
        Assert.False(Shown("BuildUI") || Shown("HelpUI") || Shown("ShopUI") || Find<UIBehaviour>().InUI || Cursor.visible);
        Assert.True(Shown("OnScreenUI") && Cursor.lockState == CursorLockMode.Locked);
    }

    [Fact]
    public void HelpTopicsShowOneAtATime()
    {
        Run(StartGame, "wait 0.1", "key H");
        for (int topic = 1; topic <= 4; topic++)
        {
            // Each switch button shows its own topic and hides the other three.
            Run("button HelpGuidance.switchTopic" + topic);
            for (int other = 1; other <= 4; other++)
                Assert.Equal(other == topic, Shown("Topic" + other));
        }
    }
}
