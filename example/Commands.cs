/*
 * Turns one typed line into simulated input and engine frames: the first word picks the command,
 * input flags are set around a run of Engine.Frame calls, and show prints the active scene, the
 * cursor and the matching objects.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads one typed command and feeds it to the frames: key, click, axis, button, wait and show.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // A missing word, an unknown key, a malformed number or a missing script, object or method
        // becomes one printed error line, and reading goes on.
        try
        {
            switch (words[0])
            {
                case "key":
                    var key = Enum.Parse<KeyCode>(words[1]);
                    Input.keysDown.Add(key);
                    Input.keysHeld.Add(key);
                    // The key stays in keysHeld for every frame of the count, which defaults to 1:
                    // "key Space" holds one frame, "key E 3" three, and then it is released.
                    Frames(Count(words, 2));
                    Input.keysHeld.Remove(key);
                    break;
                case "click":
                    Input.mouseDown = true;
                    Engine.Frame();
                    break;
                case "axis":
                    // Splitting on spaces can't carry an axis name that contains a space, so
                    // "Mouse_X" stands for "Mouse X".
                    var axis = words[1].Replace('_', ' ');
                    Input.axes[axis] = Number(words[2]);
                    Frames(Count(words, 3));
                    Input.axes.Remove(axis);
                    break;
                case "button":
                    Press(words[1]);
                    Engine.Frame();
                    break;
                case "wait":
                    // Seconds become whole frames at 0.02 s each: "wait 1" runs 50 frames, "wait
                    // 0.5" 25, and a negative time runs none.
                    Frames((int)Math.Round(Number(words[1]) / Time.deltaTime));
                    break;
                case "show":
                    // With no prefix the empty string matches every name, so all active objects
                    // are listed.
                    Show(words.Length > 1 ? words[1] : "");
                    break;
                default:
                    Console.WriteLine("error: unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
    static int Count(string[] words, int index) => words.Length > index ? int.Parse(words[index]) : 1;

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>Calls the public method of the first active script of that type, as a UI button's click does.</summary>
    static void Press(string typeAndMethod)
    {
        var parts = typeAndMethod.Split('.');
        var type = typeof(BasicInteractives).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
        // Only active objects are searched, and the first in creation order wins; whether the
        // script is enabled is not checked.
        var target = UnityEngine.Object.FindAnyObjectByType(type) ?? throw new InvalidOperationException("no active " + parts[0]);
        var method = type.GetMethod(parts.Length > 1 ? parts[1] : "", BindingFlags.Instance | BindingFlags.Public) ?? throw new ArgumentException("no button " + typeAndMethod);
        try
        {
            method.Invoke(target, null);
        }
        catch (TargetInvocationException e)
        {
            // An exception from the called method is unwrapped and printed like one thrown during
            // a frame, so it never reaches Run's catch.
            Engine.Report(e.InnerException);
        }
    }

    static void Show(string prefix)
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, cursor {(Cursor.visible ? "visible" : "hidden")} {Cursor.lockState}");
        foreach (var gameObject in Engine.objects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix, StringComparison.Ordinal)))
        {
            var text = gameObject.GetComponent<TextMeshProUGUI>();
            Console.WriteLine($"{gameObject.name} {gameObject.transform.position}" + (text == null ? "" : $" \"{text.text}\""));
        }
    }
}
