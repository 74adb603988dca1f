using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Drives the game as the host does: its own start, scenes and buttons.
static class Game
{
    public static StringWriter Output;

    /// <summary>A fresh player with the given video switch and saved prefs, on the menu after the loading.</summary>
    public static void Menu(string video = "1", Action prefs = null)
    {
        Environment.SetEnvironmentVariable("SHOW_VIDEO_BUTTON", video);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        prefs?.Invoke();
        Output = new StringWriter();
        Console.SetOut(Output);
        GameScenes.Register();
        Engine.LoadScene(0);
        Engine.Run(0.6f);
    }

    /// <summary>From the menu, chooses the level and a control.</summary>
    public static void Level(int level, string control = "Touch")
    {
        Click("Select");
        Click("Level" + level);
        Engine.Step();
        Click(control);
        Engine.Step();
    }

    public static void Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        Assert.True(button != null && button.interactable, name + " can't be tapped");
        button.onClick.Invoke();
        Engine.Step();
    }

    public static void Hit(string tag)
    {
        Engine.Trigger(GameObject.FindGameObjectWithTag("Player"), GameObject.FindGameObjectWithTag(tag));
        Engine.Step();
    }

    public static bool Shown(string name) => GameObject.Find(name) != null;
    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    public static int Pref(string key) => PlayerPrefs.GetInt(key);
    public static void Set(string key, int value) => PlayerPrefs.SetInt(key, value);
}
