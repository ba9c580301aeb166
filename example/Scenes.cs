using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code with the values a scene file would hold.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["Controls"] = () => Screen("Controls").AddComponent<ControlMenuController>().nextSceneName = "Level 1";
        Engine.Scenes["Level 1"] = Level1;
        Engine.Scenes["End"] = () => Screen("End").AddComponent<returnToMenu>();
    }

    private static void MainMenu()
    {
        Screen("Menu", 1).AddComponent<MainMenuController>().nextSceneName = "Level 1";
        MenuEntry("Start", 0).AddComponent<StartGameUI>().nextSceneName = "Controls";
        MenuEntry("Quit", -1).AddComponent<QuitButton>();
    }

    private static GameObject MenuEntry(string name, float y)
    {
        GameObject entry = Screen(name, y);
        entry.AddComponent<Button>();
        entry.AddComponent<OnHoverMainMenu>();
        Screen("Image", 0, entry).SetActive(false);
        return entry;
    }

    private static void Level1()
    {
    }

    private static GameObject Screen(string name, float y = 0, GameObject parent = null)
    {
        GameObject o = New(name, 0, y, parent);
        o.AddComponent<Image>();
        return o;
    }

    private static GameObject New(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Sets a serialized field, private too, as the scene loader does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
