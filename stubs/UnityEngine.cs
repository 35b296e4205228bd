// Plain stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Space }

public enum Quaternion { identity }

public record struct Vector3(float x, float y)
{
    public static Vector3 zero;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f);
}

public class Transform
{
    public Vector3 position, right = new(1, 0), up = new(0, 1);
    public void Translate(Vector3 v) => position += v;
}

public static class Time { public static float deltaTime, timeScale = 1, realtimeSinceStartup; }

public static class Input
{
    internal static bool space;
    /// <summary>
    /// Ignores the key asked for and returns this frame's space flag, whereas Unity reports only
    /// the given key.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => space;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    /// <summary>
    /// Never returns max, unlike Unity's float Range, which includes it.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public class GameObject
{
    public string name, tag;
    public Transform transform = new();
    internal Component[] components;

    public GameObject(string name, float x, float y, params Component[] components)
    {
        this.name = name;
        transform.position = new(x, y);
        this.components = components;
        Array.ForEach(components, c => c.gameObject = this);
    }

    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    // Calls each component's private method of that name.
    public void SendMessage(string method, params object[] args)
    {
        Array.ForEach(components, c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args));
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// Removes the object at once, whereas Unity destroys it at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject o) => Engine.objects.Remove(o);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var components = original.components.Select(c => (Component)c.MemberwiseClone()).ToArray();
        var o = new GameObject(original.name, position.x, position.y, components) { tag = original.tag };
        Engine.objects.Add(o);
        // Start runs here immediately, whereas Unity calls it later, just before the object's
        // first Update.
        o.SendMessage("Start");
        return o;
    }
}

public class MonoBehaviour : Component { }

public class BoxCollider2D : Component { }

public class Collision2D { public GameObject gameObject; }

public class Animator : Component
{
    public string state;
    public void Play(string stateName) => state = stateName;
}

// A unit box of mass 1 under gravity, resting on boxes below it.
public class Rigidbody2D : Component
{
    public Vector3 velocity;
    private List<GameObject> touching = new();

    public void AddForce(Vector3 force) => velocity += force * 0.02f;

    private void FixedUpdate()
    {
        velocity.y -= 9.81f * 0.02f;
        transform.position += velocity * 0.02f;
        var boxes = Engine.objects.FindAll(o => o.GetComponent<BoxCollider2D>() != null
            && Math.Abs(o.transform.position.x - transform.position.x) <= 1
            && Math.Abs(o.transform.position.y - transform.position.y) <= 1);
        foreach (var box in boxes.Where(b => velocity.y < 0 && b.transform.position.y < transform.position.y))
        {
            transform.position.y = box.transform.position.y + 1;
            velocity.y = 0;
        }
        foreach (var box in boxes.Except(touching))
        {
            // Only this object hears of the contact, whereas Unity also tells the other object.
            gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = box });
        }
        touching = boxes;
    }
}

// The scenes and the player loop; a frame takes 0.02 real seconds.
public static class Engine
{
    public static List<GameObject> objects = new();
    public static Dictionary<string, Func<GameObject[]>> scenes = new();

    public static void Frame(bool space)
    {
        Input.space = space;
        Time.deltaTime = 0.02f * Time.timeScale;
        Time.realtimeSinceStartup += 0.02f;
        foreach (var method in Time.timeScale > 0 ? new[] { "FixedUpdate", "Update" } : new[] { "Update" })
        {
            // Skips what is gone meanwhile.
            foreach (var o in objects.ToArray().Where(o => objects.Contains(o)))
            {
                o.SendMessage(method);
            }
        }
    }
}
