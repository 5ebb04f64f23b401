// Stand-in for the Unity engine: objects, game objects, components and scripts, only as far as the
// game's scripts and a host use them. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Game objects hold their components in a list and transforms hold their children, destruction
/// sets a flag that makes an object equal null, and script methods run by name through reflection.
/// </summary>
public class Object
{
    public string name;
    internal bool destroyed;

    static bool Alive(Object o) => o is { destroyed: false };

    // As in Unity, a destroyed object equals null and tests false.
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => Alive(o);
    public override bool Equals(object other) => other is Object o && this == o;
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => name;

    // Copies a game object with its components and children.
    public static Object Instantiate(Object original)
    {
        var from = (GameObject)original;
        // The copy keeps the original's name, where Unity adds (Clone), and no Awake is called on
        // the copied scripts, which Unity does for an active copy.
        var copy = new GameObject(from.name) { tag = from.tag, layer = from.layer };
        copy.SetActive(from.activeSelf);
        foreach (var c in from.components.Skip(1))
        {
            var clone = (Component)c.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        foreach (var child in from.transform.children)
            ((GameObject)Instantiate(child.gameObject)).transform.Attach(copy.transform);
        copy.transform.localPosition = from.transform.localPosition;
        copy.transform.localRotation = from.transform.localRotation;
        copy.transform.localScale = from.transform.localScale;
        return copy;
    }

    // Destroys the object at the end of the frame.
    public static void Destroy(Object obj) => StandIn.dying.Add(obj);

    public static void DestroyImmediate(Object obj)
    {
        obj.destroyed = true;
        if (obj is Component c)
            c.gameObject.components.Remove(c);
        if (obj is GameObject go)
        {
            StandIn.Scene.Remove(go);
            foreach (var child in go.transform.children.ToArray())
                DestroyImmediate(child.gameObject);
            go.transform.Attach(null);
            go.components.ForEach(k => k.destroyed = true);
        }
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    bool self = true;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        StandIn.Scene.Add(this);
    }

    public bool activeSelf => self;
    public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// Only the flag changes; Unity would also call OnEnable or OnDisable on the scripts.
    /// </summary>
    public void SetActive(bool value) => self = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        (c as MonoBehaviour)?.Call("Awake");
        return c;
    }

    // The first active object with the tag.
    public static GameObject FindGameObjectWithTag(string tag) =>
        StandIn.Scene.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

    // Calls the method on each script of the object that has it.
    public void SendMessage(string methodName, object value = null)
    {
        // An object with no such method is passed over silently, while Unity by default logs an
        // error.
        foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            b.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => StandIn.Resume(this, routine);

    public static void print(object message) => Console.Error.WriteLine(message);

    // Calls one of the script's own methods by name, as Unity does; what it throws is logged.
    internal void Call(string method, object value = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
        catch (TargetInvocationException e)
        {
            print(e.InnerException);
        }
    }
}

public class Transform : Component
{
    public Vector3 localPosition, localScale = Vector3.one;
    public Quaternion localRotation = Quaternion.identity;
    internal readonly List<Transform> children = new();
    Transform up;

    // Setting the parent keeps the world position and rotation, as in Unity.
    public Transform parent
    {
        get => up;
        set
        {
            var p = position;
            var r = rotation;
            Attach(value);
            position = p;
            rotation = r;
        }
    }

    internal void Attach(Transform p)
    {
        up?.children.Remove(this);
        up = p;
        p?.children.Add(this);
    }

    public Quaternion rotation
    {
        get => up == null ? localRotation : up.rotation * localRotation;
        set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
    }

    public Vector3 position
    {
        get => up == null ? localPosition : up.position + up.rotation * localPosition;
        set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value);
    }

    public int GetChildCount() => children.Count;
    public Transform GetChild(int index) => children[index];

    // Moves along the object's own axes.
    public void Translate(Vector3 translation) => position += rotation * translation;

    // Turns the object's forward toward the target.
    public void LookAt(Transform target)
    {
        var d = target.position - position;
        if (d.x != 0 || d.y != 0 || d.z != 0)
            rotation = Quaternion.LookRotation(d);
    }
}
