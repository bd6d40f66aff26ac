// Stand-in for the game engine (UnityEngine): time, saved settings, log, application, input and
// screen, kept in memory and printed to the console. See README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1;
        public static int frameCount;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        // The scene is switched at the end of the frame.
        public static void LoadLevel(string name) { Engine.nextScene = name; }

        public static void OpenURL(string url) { Debug.Log("Open URL " + url); }
    }

    public enum KeyCode { U }

    // There is no keyboard here: no key is ever pressed.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }
}
