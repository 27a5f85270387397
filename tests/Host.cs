using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The engine's state is one scene, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for a test: an empty scene with a main camera at (0, 0, -10), the
/// scripts' statics at their start, and the devices and frames the engine would feed.
/// </summary>
public abstract class Host
{
    protected const float Dt = 1 / 30f;
    protected readonly Camera cam;

    protected Host()
    {
        Engine.Reset();
        foreach (Type type in typeof(HealthScript).Assembly.GetTypes())
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            type.TypeInitializer?.Invoke(null, null);
        }
        cam = Obj("Main Camera", "MainCamera", 0, 0, -10).AddComponent<Camera>();
    }

    protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static GameObject Prefab(string name, string tag = "Untagged") => GameObject.Prefab(name).Tagged(tag);

    protected static Component Add(GameObject g, Type script) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(g, null);

    protected static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>The White Wolf as a level holds it, tagged Player, with its tap marker prefab.</summary>
    protected static WhiteWolfMovement Wolf(float x = 0, float y = 0)
    {
        var g = Obj("White Wolf", "Player", x, y).With<Animator>().With<AudioSource>().With<Rigidbody2D>().With<Collider2D>();
        var wolf = g.AddComponent<WhiteWolfMovement>();
        wolf.touchPrefab = Prefab("Touch").With<Renderer>();
        return wolf;
    }

    /// <summary>The untagged scene objects of that name.</summary>
    protected static GameObject[] Named(string name) => GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == name).ToArray();

    protected static Collider2D Col(Component c) => Col(c.gameObject);
    protected static Collider2D Col(GameObject g) => g.GetComponent<Collider2D>() ?? g.AddComponent<Collider2D>();

    protected static void Frames(int n = 1)
    {
        for (int i = 0; i < n; i++) Engine.Frame(Dt);
    }

    /// <summary>A press at a world point, run for one frame.</summary>
    protected void Tap(float x, float y)
    {
        Input.Press(cam.WorldToScreenPoint(new Vector3(x, y)));
        Frames();
    }

    /// <summary>A click on the object: the press, its OnMouseDown, and the frame.</summary>
    protected static void Click(Component target)
    {
        Input.Press(Vector3.zero);
        target.gameObject.SendMessage("OnMouseDown");
        Frames();
    }

    protected static AudioClip Clip(string name = "clip") => new AudioClip(name, 1);
}

static class Parts
{
    public static GameObject With<T>(this GameObject g) where T : Component, new()
    {
        g.AddComponent<T>();
        return g;
    }

    public static GameObject Tagged(this GameObject g, string tag)
    {
        g.tag = tag;
        return g;
    }
}
