// Runs the game as the player does: each test boots it at Splash and drives scenes by frames.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    protected Game()
    {
        Scenes.Boot();
    }

    protected static T Open<T>(string scene) where T : Object
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        return Object.FindObjectOfType<T>();
    }

    /// <summary>The race of that level, past the tutorial unless it is asked for.</summary>
    protected static PlayArea Race(int level = 1, bool tutorial = false)
    {
        PlayerPrefs.SetInt("MapLevel", level);
        PlayerPrefs.SetInt("Tutorial", tutorial ? 0 : 1);
        return Open<PlayArea>("PlayArea");
    }

    /// <summary>Each panel opens and closes with its pair of clicks.</summary>
    protected static void Toggles(params (Action open, Action close, Behaviour panel)[] panels)
    {
        foreach (var (open, close, panel) in panels)
        {
            open();
            Assert.True(panel.enabled);
            close();
            Assert.False(panel.enabled);
        }
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    protected static int Coins { get => PlayerPrefs.GetInt("Total_COINS"); set => PlayerPrefs.SetInt("Total_COINS", value); }
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static bool Shown(UITweener popup) => popup.transform.localScale.y > .5f;

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        return output.ToString();
    }

}
