// Stand-in for the Unity engine: its frame loop, which a host or a test drives in Unity's place.
// This class is the stand-in's own and not part of Unity's surface.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class StandIn
{
    public static readonly List<GameObject> Scene = new();
    internal static readonly List<Object> dying = new();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> waiting = new();
    static readonly HashSet<KeyCode> pressed = new(), released = new();
    static double time;

    // Empties the scene and puts the engine's state back to a new player's.
    public static void Reset()
    {
        Scene.Clear();
        dying.Clear();
        waiting.Clear();
        pressed.Clear();
        released.Clear();
        Input.held.Clear();
        Input.down.Clear();
        Input.up.Clear();
        time = 0;
        Screen.SetResolution(1280, 720, false);
        QualitySettings.SetQualityLevel(0);
        Shader.globalMaximumLOD = int.MaxValue;
        Application.isPlaying = true;
        Application.isEditor = false;
    }

    // A key pressed is down in the next frame and held until released; it is up in the frame
    // after its release.
    public static void Press(KeyCode key)
    {
        Input.held.Add(key);
        pressed.Add(key);
    }

    public static void Release(KeyCode key)
    {
        Input.held.Remove(key);
        released.Add(key);
    }

    // One frame: Start once before a script's first Update, Update on the enabled scripts of
    // active objects, coroutines whose wait has passed, then the objects destroyed in it.
    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        Input.down = new(pressed);
        Input.up = new(released);
        pressed.Clear();
        released.Clear();

        var scripts = Scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;
        foreach (var b in scripts.Where(b => Live(b) && !b.started).ToList())
        {
            b.started = true;
            b.Call("Start");
        }
        foreach (var b in scripts.Where(Live))
            b.Call("Update");

        foreach (var w in waiting.Where(w => w.at <= time).ToList())
        {
            waiting.Remove(w);
            // A coroutine ends with its object, as when Unity deactivates it.
            if (w.owner && w.owner.gameObject.activeInHierarchy)
                Resume(w.owner, w.routine);
        }

        foreach (var o in dying.ToList().Where(o => o))
            Object.DestroyImmediate(o);
        dying.Clear();
    }

    // Runs the coroutine to its next wait.
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
}
