// A plain stand-in for the Unity engine, which no registry serves: what the scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

public record struct Color(float r, float g, float b);

public record struct Vector2(float x, float y);

public record WaitForSeconds(float seconds);

public static class Input
{
    internal static KeyCode[] down;

    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class PlayerPrefs
{
    private static Dictionary<string, int> ints = new();

    public static int GetInt(string key) => ints.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => ints[key] = value;
}

public class GameObject
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string name, tag;
    public float x;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }

    public static GameObject Find(string name) => all.Find(o => o.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        component.Send("Awake");
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    internal bool started;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);

    /// <summary>
    /// Removes the object at once, whereas Unity defers destruction to the end of the frame;
    /// components gathered earlier in Frame still get their Update.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.all.Remove(obj);

    /// <summary>
    /// Finds only non-public instance methods, whereas Unity also delivers messages to public ones.
    /// </summary>
    internal void Send(string message, params object[] args) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class MonoBehaviour : Component { }

public class SpriteRenderer : Component { public Color color; }

public class Collider2D : Component { }

public class Rigidbody2D : Component { public Vector2 velocity; }

public static class Engine
{
    public static float time;
    private static List<(IEnumerator routine, float at)> waiting = new();

    public static void Clear()
    {
        GameObject.all.Clear();
        waiting.Clear();
        SceneManagement.SceneManager.loaded = null;
    }

    internal static void Run(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    public static void Frame(float seconds, params KeyCode[] keys)
    {
        time += seconds;
        Input.down = keys;
        var components = GameObject.all.SelectMany(o => o.components).ToList();
        foreach (Component component in components.Where(c => !c.started))
        {
            component.started = true;
            component.Send("Start");
        }
        var colliders = components.OfType<Collider2D>();
        var pairs = (from a in colliders from b in colliders where a != b select (a, b)).ToList();
        bool Near((Collider2D a, Collider2D b) p) => Math.Abs(p.a.gameObject.x - p.b.gameObject.x) < 1;
        var near = pairs.Where(Near).ToList();
        foreach (Rigidbody2D body in components.OfType<Rigidbody2D>())
        {
            // Moves bodies along x only, with no gravity, unlike a default Unity Rigidbody2D.
            body.gameObject.x += body.velocity.x * seconds;
        }
        foreach (var (a, b) in pairs.Where(p => Near(p) != near.Contains(p)))
        {
            a.gameObject.components.ForEach(c => c.Send(near.Contains((a, b)) ? "OnTriggerExit2D" : "OnTriggerEnter2D", b));
        }
        components.ForEach(c => c.Send("Update"));
        foreach (var wait in waiting.Where(w => w.at <= time).ToList())
        {
            waiting.Remove(wait);
            Run(wait.routine);
        }
    }
}
