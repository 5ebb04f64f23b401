// Stand-in for the Unity engine: time, keys, screen, quality, settings and attributes, as plain
// static state that the stand-in's frame loop and a host drive. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Time
{
    public static float deltaTime;
}

public enum KeyCode { Space, C, J, N, O, P, F5 }

public static class Input
{
    internal static HashSet<KeyCode> held = new(), down = new(), up = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetKeyUp(KeyCode key) => up.Contains(key);
}

public struct Resolution
{
    public int width, height;
}

public static class Screen
{
    public static bool fullScreen;
    public static int width, height;

    // The stand-in's display.
    public static Resolution currentResolution => new() { width = 1920, height = 1080 };

    public static void SetResolution(int width, int height, bool fullscreen)
    {
        Screen.width = width;
        Screen.height = height;
        fullScreen = fullscreen;
    }
}

public static class QualitySettings
{
    static int level;
    public static int GetQualityLevel() => level;
    public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
}

public static class Shader
{
    public static int globalMaximumLOD;
}

public static class Application
{
    public static bool isPlaying, isEditor;
}

// No preferences are stored here: every key has its default.
public static class PlayerPrefs
{
    public static int GetInt(string key, int defaultValue = 0) => defaultValue;
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Collision
{
}

public class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName) { }
}

public class ExecuteInEditMode : Attribute
{
}
