using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's build settings and the pieces its scenes are made of: in Unity the scene files hold these
// objects; here MainScene and LevelScene build them from the scripts.
public static class GameScenes {
    public static void Register()
    {
        SceneManager.SetBuildList(("MainScene", new System.Action(MainScene.Build)), ("Level", new System.Action(LevelScene.Build)));
    }

    public static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static Text Label(string name, Transform parent, string text, bool active = true)
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Button Btn(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        Button button = Make(name, parent, active).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    public static AudioSource Sound(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<AudioSource>();
    }

    /// <summary>Sets a serialized field, private ones too, as the scene file does.</summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
