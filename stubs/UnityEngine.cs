// Stand-in for the Unity engine: a plain scene, messages, time and math; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only records a due time; the object leaves scene once Time.time reaches it. A component
    /// passed here fails the cast, unlike Unity, which destroys that component.
    /// </summary>
    public static void Destroy(Object obj, float t) { ((GameObject)obj).destroyAt = Time.time + t; }

    /// <summary>
    /// Children are not copied in this stub, unlike Unity, which clones the whole hierarchy.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var from = (GameObject)original;
        var copy = new GameObject(from.name) { tag = from.tag };
        // Copies every component but the first, the Transform.
        foreach (var c in from.components.Skip(1)) { var k = (Component)c.MemberwiseClone(); k.gameObject = copy; copy.components.Add(k); }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    internal float destroyAt = float.PositiveInfinity;
    public string tag;
    public bool activeSelf = true;
    public readonly Transform transform;

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }

    // Objects whose Destroy time, or a parent's, has come are gone from the scene.
    public static List<GameObject> scene { get { all.RemoveAll(g => g.gone); return all; } }
    bool gone => Time.time >= destroyAt || transform.parent != null && transform.parent.gameObject.gone;

    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) { activeSelf = value; }

    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();

    /// <summary>
    /// A message that no component answers is silently ignored here, unlike Unity, which logs an
    /// error by default.
    /// </summary>
    public void SendMessage(string methodName)
    {
        foreach (var c in components)
            c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(c, null);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;
    /// <summary>
    /// Same as rotation whatever the parent, unlike Unity, where localRotation is relative to the
    /// parent; position and rotation never follow a parent here.
    /// </summary>
    public Quaternion localRotation { get => rotation; set => rotation = value; }
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * new Vector3(1, 0, 0);

    public Transform Find(string n) => GameObject.scene.FirstOrDefault(g => g.transform.parent == this && g.name == n)?.transform;
    public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
}

public class Material
{
    public Color color = new Color(1, 1, 1, 1);
}

public class Renderer : Component
{
    public Material material = new();
}

// A force acts over one fixed step on a mass of 1.
public class Rigidbody : Component
{
    public Vector3 velocity;
    public void AddForce(Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() { isPlaying = true; }
    public void Stop() { isPlaying = false; }
}

public static class Time
{
    /// <summary>
    /// time is a plain field that the host advances, unlike Unity's read-only clock.
    /// </summary>
    public static float time, deltaTime, fixedDeltaTime = 0.02f;
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;
    public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static readonly Vector3 up = new Vector3(0, 1, 0), left = new Vector3(-1, 0, 0), forward = new Vector3(0, 0, 1);
    public float sqrMagnitude => x * x + y * y + z * z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(double x, double y, double z, double w) { this.x = (float)x; this.y = (float)y; this.z = (float)z; this.w = (float)w; }
    public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
    static float Degrees(double radians) => (float)(radians * 180 / Math.PI);
    static float Wrap(double radians) => (Degrees(radians) % 360 + 360) % 360;

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        double half = angle * Math.PI / 360, s = Math.Sin(half);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, Math.Cos(half));
    }

    // Turns z about forward, then x about right, then y about up.
    public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

    // Keeps world up: a yaw and a pitch, no roll.
    public static Quaternion LookRotation(Vector3 forward) => Euler(-Degrees(Math.Asin(forward.y / Math.Sqrt(forward.sqrMagnitude))), Degrees(Math.Atan2(forward.x, forward.z)), 0);

    public Vector3 eulerAngles
    {
        get
        {
            Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
            return new Vector3(Wrap(-Math.Asin(f.y)), Wrap(Math.Atan2(f.x, f.z)), Wrap(Math.Atan2(r.y, u.y)));
        }
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        // Turns a by t of the shortest way from a to b.
        var r = new Quaternion(-a.x, -a.y, -a.z, a.w) * b;
        double s = Math.Sqrt(1 - Math.Min(1, r.w * r.w)) * (r.w < 0 ? -1 : 1);
        return s == 0 ? b : a * AngleAxis(Degrees(2 * Math.Acos(Math.Abs(r.w))) * Mathf.Clamp(t, 0, 1), new Vector3((float)(r.x / s), (float)(r.y / s), (float)(r.z / s)));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
        return new Vector3(r.x, r.y, r.z);
    }
}
