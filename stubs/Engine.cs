// Stand-in for the Unity engine (Unity can't run here): the frame loop, input, time, physics,
// cursor and debug, in their plainest form. What a player would see and hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Object> doomed = new List<Object>();
    static List<(MonoBehaviour b, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    public static void Print(string line) => Console.WriteLine(line);

    // One frame with these names pressed: KeyCode names, Mouse0, button names, "click NAME".
    public static void Frame(params string[] pressed)
    {
        if (SceneManager.pending != null)
        {
            objects.ToList().ForEach(Kill);
            invokes.Clear();
            touching.Clear();
            string scene = SceneManager.pending;
            SceneManager.pending = null;
            Print("scene " + scene + " loaded");
            SceneManager.scenes[scene]();
        }
        Input.pressed = new HashSet<string>(pressed);
        Time.time += Time.deltaTime;
        foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        Call("Update");
        // Triggers fire here, after every Update of the frame; Unity runs its physics and
        // OnTriggerEnter calls before Update.
        Triggers();
        foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
        {
            invokes.Remove(i);
            if (i.b)
                i.b.Call(i.method);
        }
        Call("LateUpdate");
        foreach (Transform t in Live<Transform>().Where(t => !t.parent))
        {
            if (t.shownAt != null && !t.shownAt.Equals(t.localPosition))
                Print(t.gameObject.name + " at " + t.localPosition);
            t.shownAt = t.localPosition;
        }
        foreach (GameObject g in doomed.OfType<GameObject>().Distinct().Where(objects.Contains).ToList())
        {
            Kill(g);
            Print(g.name + " destroyed");
        }
        doomed.Clear();
    }

    internal static void Invoke(MonoBehaviour b, string method, float delay) => invokes.Add((b, method, Time.time + delay));

    static void Kill(GameObject g)
    {
        g.destroyed = true;
        g.components.ForEach(c => c.destroyed = true);
        objects.Remove(g);
    }

    internal static List<T> Live<T>() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

    static void Call(string method)
    {
        foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && b.started))
            b.Call(method);
    }

    // OnTriggerEnter on both sides of each pair of colliders that starts to overlap.
    static void Triggers()
    {
        List<Collider> all = Live<Collider>();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < all.Count; i++)
            for (int j = i + 1; j < all.Count; j++)
            {
                Collider a = all[i], b = all[j];
                Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
                // Any two overlapping boxes count here; Unity sends OnTriggerEnter only when one
                // collider is a trigger and a Rigidbody is involved.
                if (Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z && now.Add((a, b)) && !touching.Contains((a, b)))
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            }
        touching = now;
    }
}

public enum KeyCode
{
    None, A, D, E, F, L, S, W, Home
}

public static class Input
{
    internal static HashSet<string> pressed = new HashSet<string>();
    public static string[] joystickNames = new string[0];

    /// <summary>
    /// True on every frame the key is listed, just like GetKey; Unity gives GetKeyDown only on the
    /// frame the key goes down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());

    public static bool GetKey(KeyCode key) => pressed.Contains(key.ToString());

    public static bool GetMouseButton(int button) => pressed.Contains("Mouse" + button);

    public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

    public static string[] GetJoystickNames() => joystickNames;
}

public static class Time
{
    /// <summary>
    /// deltaTime is fixed at 0.02 here; in Unity it is the measured length of the last frame.
    /// </summary>
    public static float deltaTime = 0.02f, time;
}

public static class Debug
{
    public static void Log(object message) => Engine.Print("log: " + message);

    // Drawn in the editor's scene view only: a player sees nothing.
    public static void DrawRay(Vector3 start, Vector3 dir, Color color)
    {
    }
}

public enum CursorLockMode
{
    None, Locked
}

public static class Cursor
{
    static CursorLockMode mode;
    static bool shown;

    public static CursorLockMode lockState
    {
        get => mode;
        set => Engine.Print("cursor lock " + (mode = value));
    }

    public static bool visible
    {
        get => shown;
        set => Engine.Print("cursor visible " + (shown = value));
    }
}

public struct RaycastHit
{
    public Collider collider;
}

public static class Physics
{
    // The nearest collider along the ray within maxDistance; one the ray starts inside is not hit.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit();
        foreach (Collider c in Engine.Live<Collider>())
        {
            float enter = float.NegativeInfinity, exit = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                float t1 = (c.transform.position[i] - c.size[i] / 2 - origin[i]) / direction[i];
                float t2 = (c.transform.position[i] + c.size[i] / 2 - origin[i]) / direction[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            if (enter > 0 && enter <= exit)
            {
                maxDistance = enter;
                hitInfo.collider = c;
            }
        }
        return hitInfo.collider != null;
    }
}
