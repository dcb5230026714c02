// A stand-in for the Unity engine, not rebuilt here: only the members that the game's scripts
// and src/Example.cs call. The world is flat and nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public override string ToString() => $"({x:F1}, {y:F1})";
}

public record struct Color(float r, float g, float b, float a);

public enum KeyCode { Return, KeypadEnter, Space, Escape }

public record WaitForSeconds(float seconds);

public static class Random;

// Set by whoever plays: no keyboard or mouse is read.
public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> keysDown = new();
    public static bool mouseButton;
    public static Vector2 mousePosition;
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    public static bool GetMouseButton(int button) => mouseButton;
}

public class Camera
{
    public static Camera main = new();
    // The screen shows the world as it is.
    public Vector2 ScreenToWorldPoint(Vector2 position) => position;
}

public static class Application
{
    public static event Action quitting;
    /// <summary>
    /// Only raises quitting; Unity also ends the player after raising it, while here the stopping
    /// is left to the handler.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}

public class Object
{
    // The copy takes the parent's position, but is not its child.
    public static GameObject Instantiate(GameObject original, Transform parent = null)
    {
        // The copy always starts active, unlike Unity, where a copy of an inactive original is
        // inactive too.
        var copy = new GameObject { tag = original.tag };
        copy.transform.position = (parent ?? original.transform).position;
        copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }

    public static T[] FindObjectsOfType<T>() where T : Object =>
        Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    public string tag;
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();
    public bool activeSelf { get; private set; } = true;

    public GameObject()
    {
        transform.gameObject = this;
        Engine.scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string value) => tag == value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    internal void Send(string message, params object[] args)
    {
        foreach (var component in components)
            if (activeSelf)
                component.GetType().GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, args);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector2 position;
}

// Every collider is a circle one unit wide.
public class Collider2D : Component
{
    public bool isTrigger;
}

public class SpriteRenderer : Component
{
    public Color color;
}

// No mass and no inertia: a force moves the body at once, for one step of 0.02 s.
public class Rigidbody2D : Component
{
    public Vector2 position { get => transform.position; set => transform.position = value; }
    public void AddForce(Vector2 force) => position += force * 0.02f;
    public void MovePosition(Vector2 target) => position = target;
}

public class MonoBehaviour : Component
{
    // Runs the routine to its end at once: a wait does not wait.
    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext())
        {
        }
    }
}

// The stand-in's own, not Unity's: one fixed step of the scene's active objects.
public static class Engine
{
    public static List<GameObject> scene = new();
    private static readonly HashSet<GameObject> _started = new();
    private static readonly HashSet<(Collider2D, Collider2D)> _touching = new();

    public static void Tick()
    {
        var live = scene.Where(o => o.activeSelf).ToList();
        foreach (var o in live.Where(_started.Add))
            o.Send("Start");
        live.ForEach(o => o.Send("FixedUpdate"));
        var colliders = scene.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
        foreach (var body in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null && c.gameObject.activeSelf))
        foreach (var other in colliders.Where(c => c.GetComponent<Rigidbody2D>() == null && c.gameObject.activeSelf))
        {
            var away = body.transform.position - other.transform.position;
            var overlap = 1 - away.magnitude;
            if (!other.isTrigger && overlap > 0)
                body.GetComponent<Rigidbody2D>().position += away.normalized * overlap;
            else if (other.isTrigger && (overlap > 0 ? _touching.Add((body, other)) : _touching.Remove((body, other))))
                other.gameObject.Send(overlap > 0 ? "OnTriggerEnter2D" : "OnTriggerExit2D", body);
        }
        live.ForEach(o => o.Send("Update"));
        Input.keysDown.Clear();
    }
}
