using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each test starts the example host afresh, with empty prefs, and plays it by the player's commands.
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        // A test that paused leaves time stopped; collected coins are static and outlive a test.
        Time.timeScale = 1f;
        Input.acceleration = default;
        Input.axes.Clear();
        GameController.CollectedCoins = 0;
        // Output goes to the buffer before the host starts.
        Console.SetOut(output);
        Host.Start();
    }

    protected static PrefsManager Prefs => PrefsManager.Instance();

    protected static string Scene => SceneManager.GetActiveScene().name;

    // What the host printed for these commands.
    protected string Do(params string[] commands)
    {
        // Only what these commands print is returned.
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Host.Do(command);
        return output.ToString();
    }

    // The screen after the last command.
    protected string Screen(params string[] commands)
    {
        var printed = Do(commands);
        // Each screen print starts with "== "; output with none makes Substring throw.
        return printed.Substring(printed.LastIndexOf("== "));
    }

    protected static GameObject[] Named(string name) =>
        SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.name == name).ToArray();

    /// <summary>
    /// Lines are trimmed, so indentation and '\r' don't affect the count.
    /// </summary>
    protected static int Count(string printed, string line) => printed.Split('\n').Count(l => l.Trim() == line);
}
