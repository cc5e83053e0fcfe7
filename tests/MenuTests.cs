/*
 * Shared base for the scene tests, plus the Main Menu tests. The constructor runs before each test
 * and clears PlayerPrefs, the static points counter and console capture; Play starts a scene
 * through Host and feeds it lines; Find and Get read the scene objects; Loads counts "Load scene:"
 * lines in the captured output. Tests run one at a time because they share this static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through the real scripts, as typed into the example.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test reads only its own output.
    /// </summary>
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Motorcycle_Controller.points = 0;
        Console.SetOut(output);
    }

    protected static void Play(string scene, params string[] lines)
    {
        Host.Start(scene);
        Run(lines);
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            // Lines are run in order: a button name presses it, "down X" and "up X" hold and
            // release an input, and "frames N" advances N frames.
            Host.Run(line);
        }
    }

    protected static GameObject Find(string name)
    {
        // GameObject.Find returns only active objects, so null means the object is either hidden
        // or absent.
        return GameObject.Find(name);
    }

    // Finds inactive objects too.
    protected static T Get<T>(string name) where T : Component
    {
        // First throws when no object has the name.
        return Engine.objects.First(o => o.name == name).GetComponent<T>();
    }

    protected int Loads(string scene)
    {
        // Trim drops the trailing carriage return and spaces, and the exact match keeps one scene
        // name from counting another.
        return output.ToString().Split('\n').Count(line => line.Trim() == "Load scene: " + scene);
    }
}

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuShowsWalletAndTogglesAudio()
    {
        PlayerPrefs.SetInt("Total Points", 75);
        // Pressing Audio once mutes the game to volume 0 with the Mute sprite; a second press
        // restores volume 1 and the Unmute sprite.
        Play("Main Menu", "Audio");
        Assert.Equal("75", Get<Text>("Total Points").text);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("Mute", Get<Image>("Audio").sprite.name);
        Run("Audio");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("Unmute", Get<Image>("Audio").sprite.name);
    }

    [Fact]
    public void MenuPanelsOpenAndClose()
    {
        Play("Main Menu");
        // Each panel starts hidden, is opened by its own button and is closed by its "Close"
        // button.
        foreach (string panel in new[] { "Settings", "Store", "Credits" })
        {
            Assert.Null(Find(panel + " Panel"));
            Run(panel);
            Assert.NotNull(Find(panel + " Panel"));
            Run("Close " + panel);
            Assert.Null(Find(panel + " Panel"));
        }
    }

    [Fact]
    public void PlayLoadsBikeSelection()
    {
        Play("Main Menu", "Play", "frames 1");
        Assert.Equal(1, Loads("Bike Selection"));
        // The first bike shown is the default Yellow, which is owned from the start.
        Assert.Equal("Owned", Get<Text>("Price Tag").text);
    }
}
