/*
 * Drives the game from standard input. Main builds a starting scene through Start, then passes
 * each trimmed line to Run until input ends. Run either steps frames, presses or releases a drive
 * trigger, prints the live objects, or treats the whole line as a button's name. Usable looks
 * targets up by name in Engine.objects and refuses, with a message, one that is hidden or not
 * interactable.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the Unity host's part: loads the scenes, runs frames and delivers clicks and pointer presses
/// typed on standard input.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Main Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line.Trim());
        }
    }

    /// <summary>
    /// Builds the scene and runs its first frame.
    /// </summary>
    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.Load(scene);
        // This first frame runs every Start of the new scene before any input is read.
        Engine.Frame();
    }

    /// <summary>
    /// One typed line: a button's name, "down NAME", "up NAME", "frames N" or "show".
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', 2);
        switch (words[0])
        {
            case "":
                break;
            case "frames":
                // A count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "down":
            case "up":
                EventTrigger trigger = Usable<EventTrigger>(words[1]);
                (words[0] == "down" ? trigger?.pointerDown : trigger?.pointerUp)?.Invoke();
                break;
            case "show":
                Show();
                break;
            default:
                // The whole line is the name here, so "More Games" is one button although its
                // first word is More.
                Button button = Usable<Button>(line);
                if (button)
                {
                    EventSystem.current.SetSelectedGameObject(button.gameObject);
                    button.onClick();
                    // A scene that the click loads is built at the end of this frame, and its
                    // behaviours start only on the next one.
                    Engine.Frame();
                }
                break;
        }
    }

    static T Usable<T>(string name) where T : Component
    {
        // The first match in creation order wins; inactive objects are searched too, so they are
        // reported rather than missed.
        T target = Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c && c.gameObject.name == name);
        if (!target)
        {
            Console.WriteLine("No " + typeof(T).Name + " named " + name);
        }
        else if (!target.gameObject.activeInHierarchy || target is Button { interactable: false })
        {
            Console.WriteLine(name + " is not active or not interactable");
            return null;
        }
        return target;
    }

    static void Show()
    {
        foreach (GameObject obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string state = obj.name;
            if (obj.GetComponent<Text>() is Text text) state += " | text: " + text.text;
            if (obj.GetComponent<Slider>() is Slider slider) state += " | slider: " + slider.value;
            if (obj.GetComponent<Image>() is Image image) state += " | image: " + image.sprite?.name + " alpha " + image.color.a;
            if (obj.GetComponent<Button>() is Button button) state += button.interactable ? " | button" : " | button, not interactable";
            Console.WriteLine(state);
        }
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + " = " + p.Value)));
    }
}
