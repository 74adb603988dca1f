// The player's part: loads the game's first scene and plays it frame by frame (1/50 s) from commands read
// one a line on standard input. It registers nothing of its own and has no way around the game's checks.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Scene 0 is loaded and stepped once before any input is read, so the menu's first frame has
    /// run before the first command.
    /// </summary>
    static void Main()
    {
        GameScenes.Register();
        Engine.LoadScene(0);
        Engine.Step();
        string line;
        // The loop ends at the end of input, or as soon as the game sets Engine.quit, which is
        // checked before each read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps the rest of the line as one argument, so
            // "prefs a b" gives arg "a b".
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1] : "";
            Console.WriteLine("> " + line.Trim());
            // The active scene's handle is taken before the command runs, so a scene change the
            // command causes can be seen after the step.
            int scene = SceneManager.GetActiveScene().handle;
            switch (words[0])
            {
                case "click": Click(arg); break;
                case "back": Sdk.UnityPlayerActivity.BackPressed(); break;
                case "hit": Hit(arg); break;
                // left touches x 0, right touches the last pixel column, and any other word passes
                // null, as for none.
                case "touch": Input.SetTouch(arg == "left" ? 0f : arg == "right" ? Screen.width - 1 : (float?)null); break;
                case "tilt": Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0); break;
                // wait, screen, prefs and unknown commands skip the frame step below; wait runs
                // its own frames.
                case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); continue;
                case "screen":
                    Console.WriteLine($"time scale {Time.timeScale}, volume {AudioListener.volume}, skybox {(RenderSettings.skybox ? RenderSettings.skybox.name : "none")}");
                    foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Print(root.transform, ""); continue;
                case "prefs": foreach (string key in arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Console.WriteLine(key + " = " + (PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key, PlayerPrefs.GetInt(key).ToString()) : "(none)")); continue;
                default: Console.WriteLine("commands: click NAME, back, hit TAG, touch left|right|none, tilt X, wait SECONDS, screen, prefs KEY..."); continue;
            }
            Engine.Step();
            // a newly loaded scene shows after its first frame
            if (SceneManager.GetActiveScene().handle != scene) Engine.Step();
        }
        if (Engine.quit) Console.WriteLine("(the game has ended)");
    }

    static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go ? go.GetComponent<Button>() : null;
        // A missing object, one without a Button and a disabled Button all give the same message;
        // interactable is checked only after that.
        if (button == null || !button.enabled) Console.WriteLine("no active button " + name);
        else if (!button.interactable) Console.WriteLine(name + " can't be tapped");
        else button.onClick.Invoke();
    }

    static void Hit(string tag)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player"), target = GameObject.FindGameObjectWithTag(tag);
        // Both the Player-tagged object and one with the given tag must be found before the two
        // are passed to Engine.Trigger.
        if (player == null || target == null) Console.WriteLine("nothing active tagged " + tag);
        else Engine.Trigger(player, target);
    }

    static void Print(Transform t, string indent)
    {
        // An inactive object is skipped together with its whole subtree, so the listing shows only
        // what is active in the hierarchy.
        if (!t.gameObject.activeSelf) return;
        string line = indent + t.gameObject.name;
        if (t.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (t.GetComponent<Button>() is Button button) line += button.interactable ? " [button]" : " [button, locked]";
        if (t.gameObject.name == "Player" || t.gameObject.name == "Main Camera") line += $" at {t.position}, z {t.eulerAngles.z:0.#}";
        Console.WriteLine(line);
        foreach (Transform child in t) Print(child, indent + "  ");
    }
}
