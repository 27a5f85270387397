// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, written from what the game's scripts call; not Unity's own code. Scene objects
// live in Engine's scene list; a prefab (GameObject.Prefab) is kept out of it until instantiated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && this == null;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>
        /// Copies a GameObject, or a component's GameObject, into the scene as "NAME(Clone)", with
        /// every field copied and references inside the original pointed at the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)", false) { tag = source.tag };
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [source] = copy };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                Component made = c.CopyTo(copy);
                map[c] = made;
                if (made is Transform t) copy.transform = t;
            }
            foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour>())
                for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(script) is object value && map.TryGetValue(value, out object mapped))
                            field.SetValue(script, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enter(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        /// <summary>Removes the object, or only that component, at the end of the frame t seconds on.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null) Engine.Destroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).keptOnLoad = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool isActive = true;

        public Transform transform { get; internal set; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;

        /// <summary>Joins the scene with its Transform.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) Engine.Enter(this);
        }

        /// <summary>Host-facing: an object kept out of the scene until it is instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        internal bool inScene => Engine.scene.Contains(this);

        /// <summary>Adds a component; a script in the scene gets its Awake and Main at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (inScene && component is MonoBehaviour script) Engine.Awaken(script);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && c != null);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && c != null);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public bool activeSelf => isActive;
        public bool active { get => isActive; set => isActive = value; }
        /// <summary>
        /// This only flips the flag; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => isActive = value;

        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Renderer renderer => GetComponent<Renderer>();
        public Light light => GetComponent<Light>();

        static IEnumerable<GameObject> Live => Engine.scene.Where(g => g.isActive && g != null);
        public static GameObject Find(string name) => Live.FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Live.FirstOrDefault(g => g.tag == tag);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(g => g.tag == tag).ToArray();

        /// <summary>Host-facing: calls the named message on this object's scripts, as the engine delivers contacts and clicks.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script has is skipped silently here, whereas Unity's default
            // SendMessage logs an error when there is no receiver.
            if (!isActive) return;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public AudioSource audio => gameObject.audio;
        public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
        public GUITexture guiTexture => gameObject.guiTexture;
        public Renderer renderer => gameObject.renderer;
        public Light light => gameObject.light;

        /// <summary>A field-for-field copy on another object; components that keep lists give the copy its own.</summary>
        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            owner.components.Add(copy);
            return copy;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here calls neither OnEnable nor OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }

        /// <summary>
        /// This returns nothing, unlike Unity, where StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        public void StartCoroutine(string methodName) => Engine.Call(this, methodName, null);

        public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        /// <summary>
        /// Objects have no parents in this stub, so localPosition is the world position; in Unity
        /// it is relative to the parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.FromTo(Vector3.forward, value);
        }

        public void Rotate(Vector3 eulers, Space relativeTo) =>
            rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);
    }
}
