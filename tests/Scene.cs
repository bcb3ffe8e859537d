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

    public static void Many(Type type, params string[] names)
    {
        foreach (string name in names) Make(name, type);
    }

    public static void Touch(GameObject trigger, GameObject other, string message = "OnTriggerEnter") =>
        trigger.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());

    public static void Run(float seconds) => Host.Run(seconds);

    public static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;
}
