// Starts the host's program afresh for each test, runs typed lines and reads what they print.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    // Starts in the menu with this saved progress.
    protected static void Start(params (string key, int value)[] saved)
    {
        foreach ((string key, int value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Host.Start();
    }

    protected static string Run(params string[] lines)
    {
        StringWriter printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        try
        {
            foreach (string line in lines)
            {
                Host.Run(line);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static Transform Player
    {
        get { return GameObject.Find("Player").transform; }
    }

    // The sprite of a level button's stars in the level list.
    protected static string Stars(int level)
    {
        return GameObject.Find("Level" + level).transform.Find("Image").GetComponent<UnityEngine.UI.Image>().sprite.name;
    }

    protected static float Panel(string name)
    {
        return ((RectTransform)GameObject.Find(name).transform).anchoredPosition.x;
    }
}
