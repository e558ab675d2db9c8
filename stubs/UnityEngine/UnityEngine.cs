// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only a GameObject is removed, and at once. Unity delays destruction to the end of the frame
    /// and also destroys a component passed on its own, which does nothing here.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);

    public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.rotation);

    // A field that pointed at the original points at the copy.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Unity clones the whole object, but here components are copied shallowly, so lists and
        // other reference fields stay shared with the original. The rotation argument is ignored.
        var copy = (GameObject)original.MemberwiseClone();
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.transform = (Transform)copy.components[0];
        foreach (var c in copy.components)
        {
            foreach (var field in c.GetType().GetFields(Engine.Members))
            {
                if (field.GetValue(c) == original)
                    field.SetValue(c, copy);
            }
        }
        copy.transform.position = position;
        Engine.objects.Add(copy);
        return copy;
    }

    public static Object FindObjectOfType(Type type) => Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    public List<Component> components = new();
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    // Kept out of the scene, to be copied.
    public static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        Engine.objects.Remove(prefab);
        return prefab;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SetActive(bool value)
    {
        bool enabling = value && !activeSelf;
        activeSelf = value;
        if (enabling)
            Engine.Send(this, "OnEnable");
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
    internal string invoked;
    internal float invokeAt, repeatRate;

    public void InvokeRepeating(string methodName, float time, float repeatRate) => (invoked, invokeAt, this.repeatRate) = (methodName, Engine.time + time, repeatRate);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
}

public struct Vector2 { public float x, y; public Vector2(float x, float y) => (this.x, this.y) = (x, y); }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Quaternion { }

public static class Input
{
    // A button is down while not 0.
    public static Dictionary<string, float> axes = new();
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    /// <summary>
    /// True on every frame the axis is nonzero, unlike Unity, where GetButtonDown is true only on
    /// the frame the button goes down.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => GetAxis(buttonName) != 0;
}

/// <summary>
/// Fixed in this stub, whereas Unity's deltaTime is each frame's measured length.
/// </summary>
public static class Time { public const float deltaTime = 0.02f; }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public class AudioSource : Component { public void Play() => Console.WriteLine(gameObject.name + " plays its sound"); }
public class Material { public Vector2 offset; public void SetTextureOffset(string name, Vector2 value) => offset = value; }

public class Renderer : Component { public Material material = new(); }
public class TextMesh : Component { public string text; }
public class Collider2D : Component { public float radius = 0.5f; public bool isTrigger; }
public class Collision2D { public GameObject gameObject; }
public class AudioClip : Object { }

// Runs the scripts: the scene, its frames, and the scenes that the start builds (else empty).
public static class Engine
{
    public static Dictionary<string, Action> builders = new();
    public static List<GameObject> objects = new();
    public static string scene;
    internal static string next;
    internal static float time;
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static HashSet<MonoBehaviour> started = new();

    // Start once, Update, invokes, contacts, then the scene asked for.
    public static void Frame()
    {
        time += Time.deltaTime;
        foreach (var b in Active<MonoBehaviour>().ToList())
        {
            if (started.Add(b))
                Call(b, "Start");
            Call(b, "Update");
            if (b.invoked != null && b.invokeAt <= time)
            {
                b.invokeAt += b.repeatRate;
                Call(b, b.invoked);
            }
        }

        var colliders = Active<Collider2D>().ToList();
        foreach (var a in colliders)
        {
            foreach (var c in colliders)
            {
                float dx = a.transform.position.x - c.transform.position.x, dy = a.transform.position.y - c.transform.position.y;
                if (a == c || MathF.Sqrt(dx * dx + dy * dy) >= a.radius + c.radius)
                    continue;
                // Sent on every frame a pair overlaps, unlike Unity, which calls the Enter
                // callbacks only when contact begins.
                if (a.isTrigger || c.isTrigger)
                    Send(a.gameObject, "OnTriggerEnter2D", c);
                else
                    Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = c.gameObject });
            }
        }

        if (next != null)
        {
            scene = next;
            next = null;
            objects.Clear();
            started.Clear();
            builders.GetValueOrDefault(scene)?.Invoke();
        }
    }

    internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());

    internal static void Send(GameObject gameObject, string method, params object[] args)
    {
        foreach (var c in gameObject.components.ToList())
            Call(c, method, args);
    }

    static void Call(Component c, string method, params object[] args)
    {
        c.GetType().GetMethod(method, Members)?.Invoke(c, args);
    }
}
