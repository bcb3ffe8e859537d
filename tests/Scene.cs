using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with a camera and a fresh GameManager, and builds the rest
/// of its scene in code, as Unity would load it.
/// </summary>
public class Scene
{
    public Scene()
    {
        Host.Reset();
        GameManager.Instance = new GameManager();
        Make("Main Camera", typeof(Camera));
    }

    public static GameObject Make(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    public static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = Make(name, components);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static GameObject Tagged(string tag, string name, params Type[] components)
    {
        GameObject go = Make(name, components);
        go.tag = tag;
        return go;
    }

    public static void Many(Type type, params string[] names)
    {
        foreach (string name in names) Make(name, type == null ? new Type[0] : new[] { type });
    }

    public static Collider Body(GameObject go) => go.GetComponent<Collider>() ?? go.AddComponent<BoxCollider>();

    /// <summary>
    /// Sends a trigger message as Unity's physics would: only while both colliders are enabled.
    /// </summary>
    public static void Touch(GameObject trigger, GameObject other, string message = "OnTriggerEnter")
    {
        if (Body(trigger).enabled && Body(other).enabled) trigger.SendMessage(message, Body(other));
    }

    /// <summary>
    /// Sends a tap as Unity's input would: only to an object whose collider is enabled.
    /// </summary>
    public static void Click(GameObject go)
    {
        if (Body(go).enabled) go.SendMessage("OnMouseDown");
    }

    public static void Run(float seconds) => Host.Run(seconds);

    public static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;
}
