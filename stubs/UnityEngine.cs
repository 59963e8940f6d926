// A stand-in for the Unity engine, written for this project and not the engine: only what the
// scripts and the host in example/ call, each working from its input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    public Transform transform = new Transform();
    private object[] components;

    public GameObject(string name, params object[] components)
    {
        transform.name = name;
        this.components = components;
        foreach (Component component in components.OfType<Component>())
        {
            component.gameObject = this;
        }
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    // Calls the method of that name, private ones too, on each script of this object.
    public void SendMessage(string methodName, params object[] args)
    {
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
        {
            // Here a method that no script has is skipped silently and any number of arguments may
            // be passed; Unity's SendMessage takes at most one value and by default logs an error
            // when nothing receives the message.
            script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}

public class Transform
{
    public string name;
}

public class Component
{
    public GameObject gameObject;
}

public class MonoBehaviour : Component
{
    private List<IEnumerator> coroutines = new List<IEnumerator>();

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            coroutines.Add(routine);
        }
    }

    // The host calls this once a frame: each coroutine whose wait is over goes on.
    public void RunCoroutines()
    {
        foreach (IEnumerator routine in coroutines.ToArray())
        {
            if (routine.Current is WaitForSeconds wait && wait.seconds > 0)
            {
                wait.seconds -= Time.deltaTime;
            }
            else if (!routine.MoveNext())
            {
                coroutines.Remove(routine);
            }
        }
    }
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public static class Time
{
    public static float deltaTime;
}

public record struct Color(float r, float g, float b, float a)
{
    public static readonly Color clear = new Color(0f, 0f, 0f, 0f);

    public static Color Lerp(Color from, Color to, float t)
    {
        t = Math.Clamp(t, 0f, 1f);
        return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
    }

    public override string ToString()
    {
        return $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }
}

public class Animator
{
    private Dictionary<string, bool> flags = new Dictionary<string, bool>();

    public void SetBool(string name, bool value)
    {
        flags[name] = value;
    }

    public bool GetBool(string name)
    {
        return flags.GetValueOrDefault(name);
    }
}

public class AudioSource
{
    public int plays;

    public void Play()
    {
        plays++;
    }
}

public enum ScreenOrientation
{
    Unknown,
    Portrait
}

public static class Screen
{
    public static ScreenOrientation orientation;
}

public static class Application
{
    public static bool hasQuit;

    public static void Quit()
    {
        hasQuit = true;
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.Error.WriteLine(message);
    }
}

public enum TouchPhase
{
    Began
}

public record struct Touch(TouchPhase phase, Vector2 position);

public static class Input
{
    public static Touch[] touches = [];

    public static int touchCount => touches.Length;

    public static Touch GetTouch(int index)
    {
        return touches[index];
    }
}

// Looks straight into the scene, one world unit a screen pixel.
public class Camera
{
    public static Camera main;

    public Ray ScreenPointToRay(Vector2 position)
    {
        return new Ray(position);
    }
}

public record struct Ray(Vector2 origin);

public struct RaycastHit
{
    public Transform transform;
}

// A round collider, seen face on.
public class SphereCollider : Component
{
    public Vector2 center;
    public float radius;
}

public static class Physics
{
    public static SphereCollider[] colliders;

    /// <summary>
    /// Here the ray is a point, and a hit means that point lies within a collider's radius of its
    /// centre, with the first such collider chosen; Unity's Physics.Raycast casts along a 3D
    /// direction and reports the closest hit.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        SphereCollider collider = colliders.FirstOrDefault(c => Vector2.Distance(ray.origin, c.center) <= c.radius);
        hit = new RaycastHit { transform = collider?.gameObject.transform };
        return collider != null;
    }
}
