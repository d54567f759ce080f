// Stand-in for the Unity engine, not the engine: a plain scene of game objects and components
// that runs the scripts' Awake, Start and Update, with only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

    public static void Destroy(Object obj) => Host.dead.Add(obj);

    public static void DestroyImmediate(Object obj)
    {
        obj.destroyed = true;
        if (obj is GameObject go)
        {
            Host.objects.Remove(go);
            go.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in go.transform.children.ToArray())
                DestroyImmediate(child.gameObject);
            go.transform.SetParent(null);
        }
        else if (obj is Component component)
            component.gameObject.components.Remove(component);
    }

    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
        copy.SetActive(original.activeSelf);
        copy.transform.position = original.transform.position;
        copy.transform.rotation = original.transform.rotation;
        copy.transform.localScale = original.transform.localScale;
        // Unlike Unity, children are not copied and each component is a shallow copy, so fields
        // that point at the original's own objects still point at them after cloning.
        foreach (Component component in original.components.Where(c => c is not Transform))
            copy.Attach((Component)component.MemberwiseClone());
        return copy;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = Instantiate(original);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    public readonly Transform transform;
    public string tag = "Untagged";
    public int layer;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    internal bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    internal Component Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        // Awake runs here at once even on an inactive object, whereas Unity waits until the object
        // becomes active.
        Host.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

/// <summary>
/// The stand-in's own entry point, with no engine twin: the scene and its frames.
/// </summary>
public static class Host
{
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Object> dead = new List<Object>();
    static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        List<Behaviour> behaviours = objects.Where(o => o.active).SelectMany(o => o.components)
            .OfType<Behaviour>().Where(b => b.enabled).ToList();
        foreach (Behaviour behaviour in behaviours)
            if (started.Add(behaviour))
                Call(behaviour, "Start");
        foreach (Behaviour behaviour in behaviours)
            if (behaviour.enabled && behaviour.gameObject.active)
                Call(behaviour, "Update");
        foreach (Object obj in dead)
            Object.DestroyImmediate(obj);
        dead.Clear();
    }

    public static void Clear()
    {
        objects.Clear();
        dead.Clear();
        started.Clear();
    }

    internal static void Call(Component component, string method) =>
        component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
            ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
}

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Transform parent { get => parentTransform; set => SetParent(value); }

    public Vector3 position
    {
        // The parent's scale is left out of world position here; Unity applies it.
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : parent.rotation.inverse * value;
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 right => rotation * new Vector3(1, 0, 0);
    public Vector3 up => rotation * new Vector3(0, 1, 0);

    public void SetParent(Transform newParent)
    {
        Vector3 worldPosition = position;
        Quaternion worldRotation = rotation;
        parentTransform?.children.Remove(this);
        parentTransform = newParent;
        newParent?.children.Add(this);
        position = worldPosition;
        rotation = worldRotation;
    }

    public void DetachChildren()
    {
        foreach (Transform child in children.ToArray())
            child.SetParent(null);
    }

    public void LookAt(Transform target) => LookAt(target.position);

    public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

    public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

    public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

    public Vector3 InverseTransformDirection(Vector3 direction) => rotation.inverse * direction;
}
