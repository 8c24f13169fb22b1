// A plain stand-in for the Unity engine, which can't run here.
global using Vector3 = System.Numerics.Vector3;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public GameObject gameObject;
    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => (T)(object)gameObject.components.Find(c => c is T);
    public bool CompareTag(string tag) => gameObject.tag == tag;

    public static void Destroy(GameObject obj, float t = 0) => obj.destroyAt = Engine.time + t;

    public static T Instantiate<T>(T original, Vector3? position = null, Quaternion rotation = default) where T : Object
    {
        var source = original.gameObject;
        // The clone keeps the source's name, unlike Unity, which appends "(Clone)".
        var clone = new GameObject(source.name) { tag = source.tag, components = source.components.ConvertAll(c => (Component)c.MemberwiseClone()) };
        clone.components.ForEach(c => c.gameObject = clone);
        clone.transform.position = position ?? clone.transform.position;
        return original is GameObject ? (T)(Object)clone : clone.GetComponent<T>();
    }
}

public class GameObject : Object
{
    public string name, tag;
    internal List<Component> components = new();
    internal List<(IEnumerator routine, float at)> coroutines = new();
    internal float? destroyAt;
    internal bool started;
    bool active = true;

    public GameObject(string name, bool prefab = false)
    {
        (this.name, gameObject) = (name, this);
        AddComponent<Transform>();
        if (!prefab) Engine.scene.Add(this);
    }

    public bool activeInHierarchy => active && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name && g.activeInHierarchy);
    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    internal void Resume(IEnumerator routine)
    {
        if (routine.MoveNext()) coroutines.Add((routine, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public void SendMessage(string methodName, params object[] args) =>
        components.ForEach(c => c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args));
}

public class Component : Object;

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => gameObject.Resume(routine);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
}

public enum ForceMode
{
    Impulse
}

public class Rigidbody : Component
{
    internal Vector3 velocity;
    public void AddForce(Vector3 impulse, ForceMode mode) => velocity += impulse;

    /// <summary>
    /// Does nothing here, while Unity applies the torque.
    /// </summary>
    public void AddTorque(float x, float y, float z, ForceMode mode)
    {
    }
}

public class Collider : Component
{
    public bool isTrigger;
}

public class ParticleSystem : Component;

public struct Quaternion;

public static class Vectors
{
    extension(Vector3)
    {
        public static Vector3 up => Vector3.UnitY;
    }
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public record WaitForSeconds(float seconds);

public static class Engine
{
    public static List<GameObject> scene = new();
    internal static float time;

    public static void Frame(float seconds)
    {
        time += seconds;
        var triggers = scene.FindAll(g => g.activeInHierarchy && g.GetComponent<Collider>()?.isTrigger == true);
        for (int i = 0; i < scene.Count; i++)
        {
            var g = scene[i];
            if (!g.activeInHierarchy) continue;
            if (!g.started) g.SendMessage("Start");
            g.started = true;
            foreach (var c in g.coroutines.FindAll(c => c.at <= time))
            {
                g.coroutines.Remove(c);
                g.Resume(c.routine);
            }
            if (g.GetComponent<Rigidbody>() is not { } body) continue;
            body.velocity.Y -= 9.81f * seconds;
            // A body below a trigger gets OnTriggerEnter on every frame, unlike Unity, which sends
            // it once on entry.
            g.transform.position += body.velocity * seconds;
            // A trigger's space is all that lies below it.
            foreach (var t in triggers.FindAll(t => g.transform.position.Y <= t.transform.position.Y))
                g.SendMessage("OnTriggerEnter", t.GetComponent<Collider>());
        }
        scene.RemoveAll(g => g.destroyAt <= time);
    }
}
