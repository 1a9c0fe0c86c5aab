// A plain stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
}

public class GameObject : Object
{
    public int layer;
    public Transform transform;
    public bool activeSelf = true;
    internal bool started;
    List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        PlayerLoop.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        // Here Awake waits for the next PlayerLoop.Frame, while Unity runs it during AddComponent
        // on an active object.
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        // Components without the method are skipped silently, whereas Unity by default logs an
        // error when no receiver exists.
        foreach (Component component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public bool enabled = true;
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Vector3 localPosition { get => position; set => position = value; }
}

public class Collider2D : Component
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public AudioClip lastClip;

    public void PlayOneShot(AudioClip clip, float volumeScale) => lastClip = clip;
}

public class CanvasGroup : Component
{
    public float alpha = 1;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 way = target - current;
        float distance = MathF.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z), part = maxDistanceDelta / distance;
        return distance <= maxDistanceDelta ? target : current + new Vector3(way.x * part, way.y * part, way.z * part);
    }

    /// <summary>
    /// Prints only x and y with trailing zeros dropped, while Unity prints all three components.
    /// </summary>
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public static class Vector2
{
    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
}

public static class Time
{
    public static float timeScale = 1, unscaledDeltaTime;
    public static float deltaTime => unscaledDeltaTime * timeScale;
}

public enum KeyCode
{
    UpArrow, DownArrow, LeftArrow, RightArrow, Space
}

public static class Input
{
    public static HashSet<KeyCode> held = new();
    internal static HashSet<KeyCode> heldBefore = new();

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !heldBefore.Contains(key);
}

public static class LayerMask
{
    public static int NameToLayer(string layerName) => layerName switch { "Default" => 0, "Trap" => 8, "Win" => 9, _ => -1 };
}

public static class PlayerLoop
{
    public static List<GameObject> objects = new();

    public static void Frame(float seconds)
    {
        Time.unscaledDeltaTime = seconds;
        List<GameObject> active = objects.FindAll(g => g.activeSelf);
        List<GameObject> fresh = active.FindAll(g => !g.started);
        fresh.ForEach(g => g.SendMessage("Awake"));
        fresh.ForEach(g => { g.started = true; g.SendMessage("Start"); });
        // Update reaches disabled components too, unlike Unity.
        active.ForEach(g => g.SendMessage("Update"));
        DG.Tweening.DOTween.Step();
        Input.heldBefore = Input.held;
        Input.held = new();
    }
}
