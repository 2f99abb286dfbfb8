using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example at the main menu and plays it through the command reader. The player
/// stands at the origin facing +z with the eye 1.7 above the ground; each mouse step turns 5°.
/// </summary>
public abstract class Play
{
    protected const string StartGame = "button BasicInteractives.startGame";
    protected const string StartDevMode = "button BasicInteractives.startDevMode";
    // The world spawner drops its resources onto one spot 3 units to the player's left.
    protected static readonly string[] FaceSpawnedResources = { "axis Mouse_X -1 18", "axis Mouse_Y -1 5" };
    protected const string LookAtFirstCell = "axis Mouse_Y -1 12";
    protected const string RaiseToSecondCell = "axis Mouse_Y 1 4";
    protected const string RaiseToThirdCell = "axis Mouse_Y 1 2";

    protected Play() => Program.Start();

    protected static string Run(params string[] lines)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var line in lines)
                Commands.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Picks a building from the build menu and clicks to place it at the aimed cell.</summary>
    protected static string Build(string building) => Run("key B", "button BuildBreak.selected" + building, "click");

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindAnyObjectByType<T>();
    protected static GameObject[] Named(string name) => Engine.objects.Where(o => o.activeInHierarchy && o.name == name).ToArray();
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
}
