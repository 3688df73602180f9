// A plain stand-in for the Unity engine: what the scripts in src/ call, and a frame (Engine.Frame).
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    public static float InverseLerp(float a, float b, float value) => a != b ? Math.Clamp((value - a) / (b - a), 0f, 1f) : 0f;
}

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public enum KeyCode { Space, LeftArrow, RightArrow, Mouse0 }

public static class Input
{
    internal static HashSet<KeyCode> held = new(), before = new();

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetMouseButtonDown(int button) => held.Contains(KeyCode.Mouse0 + button) && !before.Contains(KeyCode.Mouse0 + button);
}

public class SerializeField : Attribute { }

public class Transform : Object
{
    internal Transform parent;
    public Vector3 localPosition, localScale = new(1, 1, 1);

    public Vector3 position
    {
        // Adds only the parent's position. Unity also applies the parent's rotation and scale.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void Translate(Vector3 translation) => position += translation;

    public void SetParent(Transform newParent)
    {
        var world = position;
        parent = newParent;
        position = world;
    }
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        // Copies only this object with shallow copies of its components. Unity's Instantiate also
        // clones the children and the serialized fields inside them.
        var copy = new GameObject { transform = (Transform)original.transform.MemberwiseClone() };
        copy.transform.parent = parent;
        copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
        return copy;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public Transform transform = new();
    public bool activeSelf { get; private set; } = true;

    public GameObject() => all.Add(this);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        // No Awake or OnEnable runs here, as Unity would run them. A behaviour's first call is
        // Start, on the next Engine.Frame.
        var component = new T();
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject => GameObject.all.First(o => o.components.Contains(this));
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

    public T[] GetComponentsInChildren<T>() => GameObject.all.Where(o => Under(o.transform)).SelectMany(o => o.components.OfType<T>()).ToArray();

    bool Under(Transform t) => t != null && (t == transform || Under(t.parent));
}

public class MonoBehaviour : Component { }

public class BoxCollider2D : Component
{
    public bool isTrigger;
}

public static class Engine
{
    static HashSet<Component> started = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new();

    public static void NewScene() => GameObject.all.Clear();

    public static void Frame(float deltaTime, params KeyCode[] keys)
    {
        Time.deltaTime = deltaTime;
        (Input.before, Input.held) = (Input.held, keys.ToHashSet());
        // An object made during this frame starts in the next.
        var objects = GameObject.all.Where(o => o.activeSelf).ToList();
        foreach (var behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()))
            if (started.Add(behaviour))
                Call(behaviour, "Start");

        var boxes = objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
        var touching = boxes.SelectMany((a, i) => boxes.Skip(i + 1).Where(b => (a.isTrigger || b.isTrigger) && Overlap(a.transform, b.transform)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in touching.Except(contacts))
            foreach (var behaviour in a.gameObject.components.Concat(b.gameObject.components).OfType<MonoBehaviour>())
                Call(behaviour, "OnTriggerEnter2D");
        contacts = touching;

        foreach (var o in objects)
            foreach (var behaviour in o.components.OfType<MonoBehaviour>())
                if (o.activeSelf)
                    Call(behaviour, "Update");
    }

    static bool Overlap(Transform a, Transform b)
    {
        Vector3 d = a.position - b.position, size = a.localScale + b.localScale;
        return Math.Abs(d.x) * 2 < size.x && Math.Abs(d.y) * 2 < size.y;
    }

    /// <summary>
    /// Finds only non-public methods, so a public Start or Update is never called. Every message is
    /// also sent without arguments, whereas Unity passes the other Collider2D to OnTriggerEnter2D.
    /// </summary>
    static void Call(Component behaviour, string message) =>
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
}
