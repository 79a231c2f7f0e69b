// Stand-in for the game engine (UnityEngine), which does not run here: only the members that the
// project calls, plus Engine, the host's calls that do the engine's part (frames and a new start).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion { public static Quaternion identity; }

public record struct Color(float r, float g, float b)
{
    public static Color red => new(1, 0, 0);
    public static Color green => new(0, 1, 0);
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class Object
{
    public string name;
    internal bool destroyed, kept;

    // A destroyed object compares equal to null, as in the engine.
    public static bool operator ==(Object a, Object b) =>
        a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => this == other as Object;
    public override int GetHashCode() => base.GetHashCode();

    // The original stands for a prefab, which no scene holds live, so its copy is active.
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var from = (GameObject)original;
        var copy = new GameObject(from.name) { tag = from.tag };
        copy.transform.position = position;
        foreach (var c in from.components.Where(c => c is not Transform))
            copy.Add(c.Copy());
        return copy;
    }

    /// <summary>
    /// Destroys at once and takes only GameObjects, so a component passed here fails the cast; the
    /// engine waits until the end of the frame and also accepts components.
    /// </summary>
    public static void Destroy(Object obj)
    {
        var go = (GameObject)obj;
        foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
        go.destroyed = true;
        go.components.ForEach(c => c.destroyed = true);
        GameObject.all.Remove(go);
    }

    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    public static T FindObjectOfType<T>() where T : Object =>
        GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
}

public sealed class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type componentType) =>
        Add((Component)Activator.CreateInstance(componentType));

    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        if (activeSelf) c.Wake();
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Children keep their own state here; in the engine an inactive parent also stops every child
    /// in its hierarchy.
    /// </summary>
    public void SetActive(bool value)
    {
        if (activeSelf == value) return;
        activeSelf = value;
        foreach (var c in components.ToArray())
            if (value) c.Wake();
            else if (c is Behaviour { enabled: true }) c.Message("OnDisable");
    }

    // Reaches private methods too; the argument is passed when the method takes one.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components.ToArray()) c.Message(methodName, value);
    }

    /// <summary>
    /// An undefined tag gives an empty array in this stub, unlike the engine, which throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) =>
        all.Where(g => g.activeSelf && g.tag == tag).ToArray();
}

public class Component : Object
{
    internal bool awake, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    /// <summary>
    /// options is ignored: with RequireReceiver the engine logs an error when no object answers,
    /// while here nothing happens.
    /// </summary>
    public void SendMessageUpwards(string methodName, SendMessageOptions options)
    {
        for (var t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName);
    }

    internal void Wake()
    {
        if (!awake) { awake = true; Message("Awake"); }
        if (this is Behaviour { enabled: true }) Message("OnEnable");
    }

    internal void Message(string method, object value = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }

    internal Component Copy()
    {
        var c = (Component)MemberwiseClone();
        c.awake = c.started = false;
        return c;
    }
}

public class Transform : Component
{
    Transform _parent;
    internal List<Transform> children = new();
    public Vector3 localPosition;

    /// <summary>
    /// Ignores rotation and scale: a child's position is its parent's plus its own offset, unlike
    /// the engine.
    /// </summary>
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public Transform parent
    {
        get => _parent;
        set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
    }

    public Transform GetChild(int index) => children[index];
}

/// <summary>
/// Setting enabled sends nothing here; in the engine it calls OnEnable or OnDisable.
/// </summary>
public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    public static void print(object message) => Debug.Log(message);

    // Runs up to the first yield now; the rest when its WaitForSeconds is out, in scaled time.
    public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.Start(this, Calls(methodName, time, repeatRate), methodName);

    public void CancelInvoke(string methodName) =>
        Engine.routines.RemoveAll(r => r.owner == this && r.invoked == methodName);

    IEnumerator Calls(string methodName, float time, float repeatRate)
    {
        yield return new WaitForSeconds(time);
        while (true)
        {
            Message(methodName);
            if (repeatRate <= 0) yield break;
            yield return new WaitForSeconds(repeatRate);
        }
    }
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Collider : Behaviour { }
public class BoxCollider : Collider { }
public class Sprite : Object { }
public class AudioClip : Object { }

// Devices: they only say what they play.
public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Debug.Log("AudioSource plays " + clip.name);
}

public class Animation : Behaviour
{
    public string playing;
    /// <summary>
    /// Accepts any name, even one with no clip, and returns nothing; the engine's Play returns
    /// false for an unknown clip.
    /// </summary>
    public void Play(string animation) => playing = animation;
}

public static class Time
{
    public static float time, deltaTime, timeScale = 1;
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    /// <summary>
    /// Returns the raw stored value with no smoothing, and 0 for an axis never set; the engine
    /// smooths keyboard axes and throws for an undefined axis.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> prefs = new();
    public static int GetInt(string key, int defaultValue = 0) => prefs.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static void DeleteAll() => prefs.Clear();
}

public static class Debug
{
    public static List<string> logs = new();
    public static void Log(object message) => logs.Add("" + message);
}

public static class Resources
{
    public static void UnloadUnusedAssets() { }
}

public static class Engine
{
    internal record Routine(MonoBehaviour owner, IEnumerator steps, string invoked) { public float due; }
    internal static List<Routine> routines = new();

    internal static void Start(MonoBehaviour owner, IEnumerator steps, string invoked)
    {
        var r = new Routine(owner, steps, invoked);
        routines.Add(r);
        Step(r);
    }

    static void Step(Routine r)
    {
        if (r.steps.MoveNext()) r.due = Time.time + ((WaitForSeconds)r.steps.Current).seconds;
        else routines.Remove(r);
    }

    // One frame of the given seconds: Start before the first Update, Update, due Invoke calls
    // and coroutines, then LateUpdate.
    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        var live = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).ToArray();
        foreach (var c in live.Where(Running).Where(c => !c.started).ToArray())
        {
            c.started = true;
            c.Message("Start");
        }
        foreach (var c in live.Where(Running)) c.Message("Update");
        foreach (var r in routines.ToArray())
            if (routines.Contains(r) && !r.owner.destroyed && r.owner.gameObject.activeSelf && r.due <= Time.time) Step(r);
        foreach (var c in live.Where(Running)) c.Message("LateUpdate");
    }

    static bool Running(Component c) => !c.destroyed && c.gameObject.activeSelf && c is Behaviour { enabled: true };

    // A new start of the game: every object, the time and the game's own static fields are
    // cleared; the prefs stay, as on disk.
    public static void Reset()
    {
        Unload(keep: false);
        routines.Clear();
        Time.time = Time.deltaTime = 0;
        Time.timeScale = 1;
        Input.axes.Clear();
        Debug.logs.Clear();
        Social.Reset();
        SceneManagement.SceneManager.loaded = null;
        foreach (var t in typeof(Engine).Assembly.GetTypes().Where(t => t.Namespace == null && !t.ContainsGenericParameters))
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, null);
    }

    internal static void Unload(bool keep)
    {
        foreach (var g in GameObject.all.ToArray())
            if (!(keep && g.kept) && !g.destroyed) Object.Destroy(g);
    }
}
