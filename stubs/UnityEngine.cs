// A stand-in of the Unity engine: what the scripts call and a host needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class Header : Attribute { public Header(string header) { } }
public struct Quaternion { public static Quaternion identity; }
public struct Bounds { public Vector3 center, size; }
public struct LayerMask { public int value; public static implicit operator int(LayerMask mask) => mask.value; }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 down => new(0, -1);
    public static implicit operator Vector2(Vector3 vector) => new(vector.x, vector.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
}

public class Object
{
    public string name;

    /// <summary>
    /// Removes the object at once, unlike Unity, which destroys it after the current frame's
    /// update.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, transform = { position = position } };
        // Copies get no Awake call, unlike Unity, which calls it on instantiation.
        copy.components.AddRange(original.components.Select(component => (Component)component.MemberwiseClone()));
        copy.components.ForEach(component => component.gameObject = copy);
        return copy;
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string tag;
    public int layer;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // Components without the method are skipped silently, unlike Unity's default, which
            // logs an error when nothing receives the message.
            method?.Invoke(component, method.GetParameters().Length > 0 ? new[] { value } : null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class Transform : Component
{
    public Vector3 position;
    public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
}

public class Collider2D : Component
{
    public Vector2 size;
    public bool isTrigger;
    public Bounds bounds => new() { center = transform.position, size = new Vector3(size.x, size.y) };
}

public class ScriptableObject : Object { }
public class MonoBehaviour : Component { }
public class BoxCollider2D : Collider2D { }
public class Rigidbody2D : Component { public Vector2 velocity; }
public class SpriteRenderer : Component { public bool flipX; }
public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;
    /// <summary>
    /// isPlaying never turns false here, unlike Unity, where it does when the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class Animator : Component
{
    Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public bool GetBool(string name) => parameters.GetValueOrDefault(name);
}

public static class Physics2D
{
    static HashSet<(Collider2D, Collider2D)> contacts = new();

    private static bool Overlaps(Bounds a, Bounds b) =>
        Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y;

    private static List<T> All<T>() => GameObject.scene.Select(o => o.GetComponent<T>()).OfType<T>().ToList();

    /// <summary>
    /// Returns a bool and ignores angle, unlike Unity, which returns a RaycastHit2D and rotates the
    /// box.
    /// </summary>
    public static bool BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
    {
        var swept = new Bounds { center = new Vector3(origin.x + direction.x * distance / 2, origin.y + direction.y * distance / 2) };
        swept.size = new Vector3(size.x + Math.Abs(direction.x) * distance, size.y + Math.Abs(direction.y) * distance);
        return All<Collider2D>().Any(c => (layerMask >> c.gameObject.layer & 1) == 1 && Overlaps(swept, c.bounds));
    }

    public static void Simulate(float step)
    {
        var colliders = All<Collider2D>();
        foreach (var body in All<Rigidbody2D>())
        {
            var box = body.gameObject.GetComponent<Collider2D>();
            body.velocity.y -= 9.81f * step;
            body.transform.Translate(body.velocity.x * step, body.velocity.y * step, 0);
            foreach (var ground in colliders.Where(c => c != box && !c.isTrigger && body.velocity.y <= 0 && Overlaps(box.bounds, c.bounds)))
            {
                body.transform.position.y = ground.transform.position.y + (ground.size.y + box.size.y) / 2;
                body.velocity.y = 0;
            }
        }
        var touching = colliders.SelectMany(a => colliders.Where(b => a != b && (a.isTrigger || b.isTrigger) && Overlaps(a.bounds, b.bounds)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in touching.Except(contacts))
            a.gameObject.SendMessage("OnTriggerEnter2D", b);
        foreach (var (a, b) in contacts.Except(touching))
            a.gameObject.SendMessage("OnTriggerExit2D", b);
        contacts = touching;
    }
}

public enum KeyCode { W, UpArrow }

// The host answers for the keys each frame.
public static class Input
{
    public static bool anyKey;
    public static Func<string, float> GetAxis;
    public static Func<string, bool> GetButtonDown, GetButtonUp;
    public static Func<KeyCode, bool> GetKey;
}

public static class Time { public static float deltaTime = 1f / 60; }
public static class Application { public static int targetFrameRate; }
public static class Cursor { public static bool visible = true; }
