// The example host: does Unity's part for the game's scripts. It loads the scenes they name (Scenes.cs), runs
// frames, and hands on the player's typed input and the engine's contacts. One command a line:
//   click METHOD   a button: that public method on the scene's script that has it
//   tilt X         the phone's tilt (Input.acceleration.x)
//   stick Y        the joystick's Vertical axis
//   slide V        the scene's slider dragged to V (0..1)
//   frames N       N frames of 1/60 s
//   hit TAG [TAG2] the first active object tagged TAG touches the one tagged TAG2 (by default the player's Car)
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const float FrameSeconds = 1f / 60f;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Do(line))
        {
        }
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("StartScene");
        Step();
        Show();
    }

    // Carries out one command and shows the screen; false on quit.
    public static bool Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : "";
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "click":
                    Click(argument);
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(argument), 0f, 0f);
                    break;
                case "stick":
                    Input.axes["Vertical"] = Number(argument);
                    break;
                case "slide":
                    if (Scenes.slide == null) Console.WriteLine("no slider to drag here");
                    else Scenes.slide(Number(argument));
                    break;
                case "frames":
                    for (int i = int.Parse(argument); i > 0; i--) Step();
                    break;
                case "hit":
                    Hit(argument, words.Length > 2 ? words[2] : "Car");
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (FormatException)
        {
            Console.WriteLine("not a number: " + argument);
        }
        Show();
        return true;
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // One frame; where a load took effect at its end, the new scene's first frame too.
    static void Step()
    {
        int scene = SceneManager.GetActiveScene().handle;
        Engine.Frame(FrameSeconds);
        if (SceneManager.GetActiveScene().handle != scene) Engine.Frame(FrameSeconds);
    }

    static IEnumerable<GameObject> Shown() => SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeInHierarchy);

    static void Click(string methodName)
    {
        foreach (var script in Shown().SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method == null) continue;
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
            Step();
            return;
        }
        Console.WriteLine("no button here calls " + methodName);
    }

    // The engine's contact messages: triggers where either has a trigger collider, else a collision.
    static void Hit(string tag, string otherTag)
    {
        var first = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(o => o.GetComponent<Collider>() != null);
        var second = GameObject.FindGameObjectsWithTag(otherTag).FirstOrDefault(o => o != first && o.GetComponent<Collider>() != null);
        if (first == null || second == null)
        {
            Console.WriteLine("nothing to touch: " + (first == null ? tag : otherTag));
            return;
        }
        Collider a = first.GetComponent<Collider>(), b = second.GetComponent<Collider>();
        if (a.isTrigger || b.isTrigger)
        {
            foreach (var message in new[] { "OnTriggerEnter", "OnTriggerStay" })
            {
                first.SendMessage(message, b);
                second.SendMessage(message, a);
            }
        }
        else
        {
            first.SendMessage("OnCollisionEnter", new Collision(second));
            second.SendMessage("OnCollisionEnter", new Collision(first));
        }
        Step();
    }

    // The screen: the scene's name, each active text and slider, and the panels and buttons shown.
    static void Show()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name + " ==");
        foreach (var gameObject in Shown())
        {
            foreach (var text in gameObject.GetComponents<Text>()) Console.WriteLine(gameObject.name + ": " + text.text);
            foreach (var slider in gameObject.GetComponents<Slider>()) Console.WriteLine(gameObject.name + ": " + slider.value);
        }
        Console.WriteLine("shown: " + string.Join(", ", Scenes.panels.Where(o => o.activeInHierarchy).Select(o => o.name)));
    }
}
