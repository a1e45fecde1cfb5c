// A plain stand-in for the Unity engine, which does not run here: only the members this code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float a;
}

public static class Time
{
    public static float deltaTime;
}

public static class Application
{
    // no browser here: the URL goes to standard output
    public static void OpenURL(string url) => Console.WriteLine(url);
}

public class HeaderAttribute(string header) : Attribute
{
    public string header = header;
}

public class SerializeField : Attribute
{
}

public class Coroutine
{
    internal IEnumerator routine;
    internal string name;

    // a routine it yields runs within it at once, and it goes on when that one ends
    internal static bool Step(IEnumerator routine)
    {
        if (routine.Current is IEnumerator nested && Step(nested))
        {
            return true;
        }
        return routine.MoveNext() && (routine.Current is not IEnumerator || Step(routine));
    }
}

public class GameObject
{
    private readonly List<Component> components = new();
    public readonly Transform transform;
    public bool activeSelf = true;

    public GameObject() => transform = AddComponent<Transform>();

    /// <summary>
    /// Only sets the flag, so RunFrame still calls Update and steps coroutines on inactive objects,
    /// unlike Unity, which skips their Update and stops their coroutines.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Canvas : Component
{
}

public class Transform : Component
{
    private readonly List<Transform> children = new();
    private N.Quaternion rotation = N.Quaternion.Identity;
    public Vector3 position;

    // in degrees, turned about z, then x, then y
    public Vector3 eulerAngles
    {
        set => rotation = N.Quaternion.CreateFromYawPitchRoll(Radians(value.y), Radians(value.x), Radians(value.z));
    }

    public Vector3 up => N.Vector3.Transform(N.Vector3.UnitY, rotation);

    public Transform GetChild(int index) => children[index];

    /// <summary>
    /// Only adds to the parent's list, so the child keeps its own position when the parent moves,
    /// unlike Unity, where children move with their parent.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        N.Quaternion turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), Radians(angle));
        position = point + N.Vector3.Transform(position - (N.Vector3)point, turn);
        rotation = turn * rotation;
    }

    private static float Radians(float degrees) => degrees * MathF.PI / 180;
}

public class MonoBehaviour : Component
{
    private static readonly List<MonoBehaviour> behaviours = new();
    private readonly List<Coroutine> running = new();
    private bool started;

    public MonoBehaviour() => behaviours.Add(this);

    // a frame: Start once, Update, then the running coroutines
    public static void RunFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        foreach (MonoBehaviour behaviour in behaviours.ToArray())
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            behaviour.Call("Update");
            // A behaviour's coroutines step right after its own Update, unlike Unity, which runs
            // them after every Update of the frame.
            behaviour.running.ToList().ForEach(coroutine => Coroutine.Step(coroutine.routine));
        }
    }

    public Coroutine StartCoroutine(string methodName)
    {
        Coroutine coroutine = new() { routine = (IEnumerator)Call(methodName), name = methodName };
        running.Add(coroutine);
        Coroutine.Step(coroutine.routine);
        return coroutine;
    }

    public void StopCoroutine(string methodName) => running.RemoveAll(coroutine => coroutine.name == methodName);

    private object Call(string method) => GetType().GetMethod(method, Instance | Public | NonPublic)?.Invoke(this, null);
}
