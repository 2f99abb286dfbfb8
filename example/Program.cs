using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine player's part: registers the scenes, loads the main menu and hands each typed
/// line to the command reader until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Commands.Run(line);
    }

    public static void Start()
    {
        SceneManager.builders["MainMenu"] = Scenes.MainMenu;
        SceneManager.builders["StandardWorld"] = Scenes.StandardWorld;
        SceneManager.builders["DevWorld"] = Scenes.DevWorld;
        Application.quitRequested = false;
        SceneManager.LoadScene("MainMenu");
    }
}
