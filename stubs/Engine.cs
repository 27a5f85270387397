// Stand-in for the Unity engine's frame loop and services (time, input, screen, levels, saves,
// physics queries, logging, GUI), written from what the game's scripts call; not Unity's own code.
// Engine is the host-facing part: the example and the tests play the engine's role through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Host-facing: the scene, the frame loop, messages and coroutines.</summary>
    public static class Engine
    {
        /// <summary>The physics step that AddForce applies, in seconds.</summary>
        internal const float PhysicsStep = 0.02f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt, int frame)> coroutines = new();
        static readonly List<(Object target, double due)> doomed = new();
        static object levelAsked;
        static double now;
        static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new();

        /// <summary>Empties the scene and sets time, devices, saves and levels back to their start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in scene) Mark(g);
            scene.Clear(); coroutines.Clear(); doomed.Clear();
            levelAsked = null; now = 0; frame = 0;
            Time.deltaTime = 0; Time.timeScale = 1;
            Input.Clear(); Input.mousePosition = Vector3.zero; Input.acceleration = Vector3.zero;
            Screen.SetResolution(1024, 768, true);
            Physics2D.gravity = new Vector2(0, -9.81f);
            PlayerPrefs.DeleteAll();
            Application.Reset();
            GUI.NewFrame(); GUI.matrix = Matrix4x4.identity;
        }

        /// <summary>Runs one frame of dt seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour s in Scripts(enabledOnly: true).Where(s => !s.started).ToList())
            {
                s.started = true;
                Call(s, "Start", null);
            }
            foreach (Component c in scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList())
            {
                if (c is Rigidbody2D body2D) c.transform.position += (Vector3)(body2D.velocity * Time.deltaTime);
                if (c is Rigidbody body) c.transform.position += body.velocity * Time.deltaTime;
            }
            Broadcast("Update");
            foreach (var co in coroutines.ToList())
                if (co.frame < frame && now >= co.resumeAt - 1e-6 && coroutines.Remove(co) && Alive(co.owner))
                    Step(co.owner, co.routine);
            Broadcast("LateUpdate");
            foreach (Camera cam in scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToList())
                foreach (MonoBehaviour s in cam.gameObject.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
                    Call(s, "OnPreCull", null);
            GUI.NewFrame();
            Broadcast("OnGUI");
            foreach (var d in doomed.Where(d => now >= d.due - 1e-6).ToList())
            {
                doomed.Remove(d);
                Remove(d.target);
            }
            if (levelAsked != null) Load();
            Input.Clear();
        }

        /// <summary>Runs frames of dt seconds (30 fps by default) for the given seconds of host time.</summary>
        public static void Run(float seconds, float dt = 1 / 30f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Frame(dt);
        }

        static IEnumerable<MonoBehaviour> Scripts(bool enabledOnly) =>
            scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(s => !enabledOnly || s.enabled);

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour s in Scripts(enabledOnly: true).Where(s => s.started).ToList())
                if (Alive(s)) Call(s, message, null);
        }

        static bool Alive(MonoBehaviour s) => s != null && s.gameObject != null && s.gameObject.activeSelf;

        /// <summary>Brings an object into the scene: Awake, then Main, on each of its scripts.</summary>
        internal static void Enter(GameObject g)
        {
            scene.Add(g);
            foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().ToList()) Awaken(s);
        }

        internal static void Awaken(MonoBehaviour s)
        {
            Call(s, "Awake", null);
            Call(s, "Main", null);
        }

        /// <summary>
        /// Calls a script's method by its exact name, whatever its access; one that returns
        /// IEnumerator runs as a coroutine. What it throws is written to standard error.
        /// </summary>
        internal static void Call(MonoBehaviour s, string name, object value)
        {
            Type type = s.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo method))
                messages[(type, name)] = method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            if (method == null) return;
            try
            {
                object result = method.Invoke(s, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine) Step(s, routine);
            }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its seconds.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e) { Console.Error.WriteLine(e); return; }
            double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            coroutines.Add((owner, routine, now + wait, frame));
        }

        /// <summary>
        /// Drops the waiting runs of the owner's coroutine method of that name (an iterator's type
        /// is named after its method).
        /// </summary>
        internal static void Stop(MonoBehaviour owner, string name) =>
            coroutines.RemoveAll(c => c.owner == owner && c.routine.GetType().Name.StartsWith("<" + name + ">"));

        internal static void Destroy(Object target, float t) => doomed.Add((target, now + t));

        static void Remove(Object target)
        {
            if (target is GameObject g)
            {
                Mark(g);
                scene.Remove(g);
            }
            else if (target is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void Mark(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        internal static void AskLevel(object level) => levelAsked = level;

        /// <summary>Destroys every scene object not kept by DontDestroyOnLoad and records the level.</summary>
        static void Load()
        {
            foreach (GameObject g in scene.Where(g => !g.keptOnLoad).ToList()) Remove(g);
            Application.Loaded(levelAsked);
            levelAsked = null;
        }

        internal static double Now => now;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.Now;
        public static float timeScale { get; set; } = 1;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Devices for the coming frame, fed by the host; presses and releases last one frame.</summary>
    public static class Input
    {
        static readonly bool[] down = new bool[3], up = new bool[3];
        static bool keyDown;

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool anyKeyDown => keyDown || down.Any(d => d);

        /// <summary>Host-facing: a left press at this screen point in the coming frame.</summary>
        public static void Press(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            down[0] = true;
        }

        /// <summary>Host-facing: a left release in the coming frame.</summary>
        public static void Release() => up[0] = true;

        /// <summary>Host-facing: a key press in the coming frame.</summary>
        public static void PressKey() => keyDown = true;

        internal static void Clear()
        {
            Array.Clear(down); Array.Clear(up);
            keyDown = false;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>Levels are named by the host in build order; loading takes effect at the end of the frame.</summary>
    public static class Application
    {
        /// <summary>Host-facing: the levels' names in build order.</summary>
        public static string[] levels = new string[0];
        /// <summary>Host-facing: what Quit and OpenURL asked for.</summary>
        public static bool quitAsked;
        public static string urlOpened;

        public static int targetFrameRate { get; set; }
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(int index) => Engine.AskLevel(index);
        public static void LoadLevel(string name) => Engine.AskLevel(name);
        public static void Quit() => quitAsked = true;
        public static void OpenURL(string url) => urlOpened = url;

        internal static void Loaded(object level)
        {
            loadedLevel = level is int index ? index : Array.IndexOf(levels, level);
            loadedLevelName = level as string ?? (loadedLevel < levels.Length ? levels[loadedLevel] : null);
        }

        internal static void Reset()
        {
            levels = new string[0];
            quitAsked = false; urlOpened = null; targetFrameRate = 0;
            loadedLevel = 0; loadedLevelName = null;
        }
    }

    /// <summary>An in-memory store.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; }
    }

    public static class Physics
    {
        /// <summary>Whether the ray meets the bounds of an active 3D collider.</summary>
        public static bool Raycast(Ray ray) => Engine.scene.Where(g => g.activeSelf)
            .Select(g => g.GetComponent<Collider>()).Any(c => c != null && c.bounds.IntersectRay(ray));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Draws nothing: keeps each texture with its screen rectangle, and each window's title, for the frame.</summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        /// <summary>Host-facing: what this frame drew.</summary>
        public static readonly List<(Texture texture, Rect rect)> drawn = new();
        public static readonly List<string> windows = new();
        static readonly Stack<Rect> groups = new Stack<Rect>();

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        /// <summary>A group offsets what is drawn inside it and clips it to its own rectangle.</summary>
        public static void BeginGroup(Rect position) => groups.Push(Clip(position));
        public static void EndGroup() => groups.Pop();

        public static void DrawTexture(Rect position, Texture image)
        {
            Rect r = Clip(position);
            Vector3 min = matrix.MultiplyPoint(new Vector3(r.x, r.y)), max = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height));
            drawn.Add((image, new Rect(min.x, min.y, max.x - min.x, max.y - min.y)));
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            windows.Add(text);
            func(id);
            return clientRect;
        }

        internal static void NewFrame()
        {
            drawn.Clear(); windows.Clear(); groups.Clear();
        }

        /// <summary>The rectangle moved into the open group and cut to it.</summary>
        static Rect Clip(Rect r)
        {
            if (groups.Count == 0) return r;
            Rect g = groups.Peek();
            float x = g.x + r.x, y = g.y + r.y;
            float right = Math.Min(x + r.width, g.x + g.width), bottom = Math.Min(y + r.height, g.y + g.height);
            float left = Math.Max(x, g.x), top = Math.Max(y, g.y);
            return new Rect(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
