// The start: it does the host's part. It builds the scenes (Scenes.cs), feeds Input from standard input,
// one command a line, runs frames and prints what a screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    private static readonly string[] _axes = { "Horizontal", "Vertical", "Fire1", "Submit" };

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Load("MainMenu");
        Console.WriteLine(Screen());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "")
                continue;
            Console.WriteLine(Command(line.Trim()) ? Screen() : "cannot read: " + line);
        }
        if (Application.quitRequested)
            Console.WriteLine("quit");
    }

    /// <summary>
    /// "N [Axis=V ...]" holds those axes for N frames; "click NAME", "hover NAME" and "leave NAME" put the
    /// pointer on a scene object, then run one frame.
    /// </summary>
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Input.axes.Clear();
        if (int.TryParse(words[0], out int frames))
        {
            foreach (string word in words.Skip(1))
            {
                string[] pair = word.Split('=');
                if (pair.Length != 2 || !_axes.Contains(pair[0]) || !float.TryParse(pair[1], out float value))
                {
                    Input.axes.Clear();
                    return false;
                }
                Input.axes[pair[0]] = value;
            }
            for (int i = 0; i < frames && !Application.quitRequested; i++)
                Engine.Frame();
            return true;
        }
        GameObject target = GameObject.Find(line.Substring(words[0].Length).Trim());
        Action pointer = words[0] switch
        {
            "click" => () => target.GetComponent<Button>()?.onClick.Invoke(),
            "hover" => () => target.GetComponent<EventTrigger>()?.OnPointerEnter(new PointerEventData()),
            "leave" => () => target.GetComponent<EventTrigger>()?.OnPointerExit(new PointerEventData()),
            _ => null,
        };
        if (target == null || pointer == null)
            return false;
        Engine.Frame(pointer);
        return true;
    }

    /// <summary>
    /// The time, the scene, then each shown object: name, position, animator state, sprite, flip.
    /// </summary>
    private static string Screen()
    {
        var shown = Engine.Objects.Where(o => o.activeInHierarchy
            && (o.GetComponent<SpriteRenderer>()?.enabled ?? o.GetComponent<Image>()?.enabled ?? false));
        return $"{Time.time:F2} {Engine.SceneName}: " + string.Join(" | ", shown.Select(o =>
        {
            Vector3 p = o.transform.position;
            SpriteRenderer sr = o.GetComponent<SpriteRenderer>();
            string[] parts = { o.name, $"({p.x:F2}, {p.y:F2})", o.GetComponent<Animator>()?.stateName, sr?.sprite?.name, sr?.flipX == true ? "flipped" : null };
            return string.Join(" ", parts.Where(s => s != null));
        }));
    }
}
