// Does the engine's part for the game's scripts: registers the "menu" and "game" scenes, opens the
// menu, runs frames and turns typed lines into button presses (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public const float FrameTime = 1 / 60f;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        UnityEngine.Random.InitState(1);
        Engine.scenes["menu"] = Scenes.Menu;
        Engine.scenes["game"] = Scenes.Game;
        Engine.Load("menu");
        Engine.Frame(FrameTime);
    }

    // One command a line: "wait SECONDS", "show", or "OBJECT METHOD [ARGUMENT]", a button press
    // followed by one frame.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            for (float t = FrameTime / 2; t < Number(words[1]); t += FrameTime)
            {
                Engine.Frame(FrameTime);
            }
        }
        else if (words.Length == 1 && words[0] == "show")
        {
            Show();
        }
        else if (!Press(words))
        {
            Console.WriteLine("Unknown command: " + line);
        }
    }

    // The object's name may hold spaces ("Main Camera"): the longest name that an object has wins.
    static bool Press(string[] words)
    {
        for (int k = words.Length - 1; k >= 1; k--)
        {
            string name = string.Join(" ", words.Take(k));
            string method = words[k];
            GameObject target = Engine.objects.FirstOrDefault(o => o.name == name && (o.activeInHierarchy || method == "SetActive"));
            if (target == null)
            {
                continue;
            }
            string argument = string.Join(" ", words.Skip(k + 1));
            Button button = target.GetComponent<Button>();
            if (method == "SetActive")
            {
                target.SetActive(argument == "true");
            }
            else if (button != null && !button.interactable)
            {
                Console.WriteLine(name + " is not interactable");
            }
            else if (argument == "")
            {
                target.SendMessage(method);
            }
            else
            {
                target.SendMessage(method, Argument(argument));
            }
            Engine.Frame(FrameTime);
            return true;
        }
        return false;
    }

    // x,y is a Vector2, a number an int or a float, the name of a panel its RectTransform, and any
    // other word a string.
    static object Argument(string text)
    {
        string[] xy = text.Split(',');
        if (xy.Length == 2)
        {
            return new Vector2(Number(xy[0]), Number(xy[1]));
        }
        if (int.TryParse(text, out int whole))
        {
            return whole;
        }
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float fraction))
        {
            return fraction;
        }
        GameObject panel = Engine.objects.FirstOrDefault(o => o.name == text && o.transform is RectTransform);
        return panel != null ? panel.transform : text;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // What the screen would show: the texts, sprites, buttons and bars on screen, and where the
    // world's visible models are.
    static void Show()
    {
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && OnScreen(o.transform)))
        {
            string shown = "";
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            Button button = o.GetComponent<Button>();
            Bar bar = o.GetComponent<Bar>();
            if (text != null && text.enabled) shown += " \"" + text.text + "\"";
            if (image != null && image.enabled && image.sprite != null) shown += " [" + image.sprite.name + "]";
            if (image != null && image.color.a < 1) shown += " alpha " + image.color.a.ToString("0.##");
            if (button != null) shown += button.interactable ? " (button)" : " (button, not interactable)";
            if (bar != null) shown += " bar " + bar.pcur + "/" + bar.pmax;
            Renderer model = o.GetComponent<Renderer>();
            if (model != null && model.enabled) shown += " at " + o.transform.position;
            if (shown != "") Console.WriteLine(o.name + ":" + shown);
        }
    }

    // A panel moved off the screen hides what it holds.
    static bool OnScreen(Transform t)
    {
        RectTransform panel = t as RectTransform;
        bool inside = panel == null || (Math.Abs(panel.anchoredPosition.x) < Screen.width && Math.Abs(panel.anchoredPosition.y) < Screen.height);
        return inside && (t.parent == null || OnScreen(t.parent));
    }
}
