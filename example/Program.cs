// Plays the engine's part: registers the scenes, loads Splash, then runs the commands read from
// standard input, as the README tells.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Splits into at most two parts: the command name and the whole rest of the line, so
/// "SetPlayerName Alice Smith" passes "Alice Smith" as one argument. A blank line gives no parts
/// and is skipped without an echo.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        Engine.Frame();
        Engine.Report();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Console.WriteLine("> " + line.Trim());
        if (words[0] == "wait")
        {
            // Seconds become frames at 60 a second, rounded: wait 0.5 runs 30 frames.
            for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) Engine.Frame();
        }
        else
        {
            // Searches every script on every object, hidden objects included, in creation order,
            // and takes the first whose own class declares a public instance method of that name;
            // inherited methods never match.
            var click = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Select(script => (script, method: script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
                .FirstOrDefault(c => c.method != null);
            if (click.method == null)
            {
                Console.WriteLine("no script here has " + words[0]);
                return;
            }
            // Each parameter receives the whole argument converted to its type, as
            // "OnLevelSelected 2" passes the int 2.
            click.method.Invoke(click.script, click.method.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType)).ToArray());
            Engine.Frame();
        }
        Engine.Report();
    }
}
