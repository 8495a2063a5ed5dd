// Stand-in for the Unity engine: a flat scene; Engine.Frame is its player loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Only a null check; Unity's also reports destroyed objects as false.
    /// </summary>
    public static implicit operator bool(Object obj) => obj != null;
    /// <summary>
    /// Removes a GameObject at once and ignores components; Unity destroys either, later in the
    /// frame.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
    // One scene only: nothing is unloaded.
    public static void DontDestroyOnLoad(Object target) { }
    public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object =>
        GameObject.scene.Where(g => g.active).SelectMany(g => g.components).OfType<T>().ToArray();

    public static GameObject Instantiate(GameObject original)
    {
        // The clone is always active and its components wake at once, while Unity keeps an
        // inactive original's clone inactive; components are copied shallowly, so references stay
        // shared.
        var clone = new GameObject();
        clone.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
        clone.components.ForEach(c => { c.gameObject = clone; c.Call("Awake"); });
        return clone;
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    internal bool active = true;
    public Transform transform { get; } = new();
    public GameObject() => scene.Add(this);
    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        component.Call("Awake");
        return component;
    }
}

public class Transform : Object
{
    public Vector3 position, forward = new(0, 0, 1);

    // Turns about the world's up axis only.
    public void Rotate(Vector3 eulers, Space relativeTo)
    {
        float a = eulers.y * MathF.PI / 180, cos = MathF.Cos(a), sin = MathF.Sin(a);
        forward = new(forward.x * cos + forward.z * sin, forward.y, forward.z * cos - forward.x * sin);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Searches this object only, not its children as Unity does.
    /// </summary>
    public T GetComponentInChildren<T>() => GetComponent<T>();
    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    internal bool started;

    // Runs the routine to its end at once.
    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext())
            if (routine.Current is IEnumerator nested) StartCoroutine(nested);
    }
}

/// <summary>
/// First camera on an active object; Unity takes the first enabled one tagged MainCamera.
/// </summary>
public class Camera : Behaviour { public static Camera main => FindObjectsByType<Camera>(FindObjectsSortMode.None).FirstOrDefault(); }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public override string ToString() => $"({Round(x)}, {Round(y)}, {Round(z)})";
    static float Round(float v) => MathF.Round(v, 2) + 0f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogError(object message) => Log(message);
}

public static class Input
{
    public static HashSet<KeyCode> heldKeys = new();
    public static Dictionary<string, float> axes = new();
    public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Engine
{
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        foreach (var b in Object.FindObjectsByType<MonoBehaviour>(FindObjectsSortMode.None).Where(b => b.enabled))
        {
            if (!b.started) b.Call("Start");
            b.started = true;
            b.Call("Update");
        }
    }
}

public static class Physics
{
    // No colliders here: nothing is hit.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default; return false;
    }
}

public static class Time { public static float deltaTime; }
public struct RaycastHit { }
public struct LayerMask { public int value; public static implicit operator int(LayerMask mask) => mask.value; }
public enum KeyCode { Q, E }
public enum Space { World }
public enum FindObjectsSortMode { None }
public class WaitForSeconds { public WaitForSeconds(float seconds) { } }
public class SerializeField : Attribute { }
public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
