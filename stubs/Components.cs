// Stand-in for the Unity engine's built-in components and assets, written from what the game's
// scripts call; not Unity's own code. Nothing is drawn, heard or collided: each keeps what it was
// asked to do, for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Moved by its velocity in the frame's physics step; no gravity or collisions.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public Vector2 position => transform.position;

        /// <summary>One physics step of a body of mass 1.</summary>
        public void AddForce(Vector2 force) => velocity += force * Engine.PhysicsStep;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public void AddForce(Vector3 force) => velocity += force * Engine.PhysicsStep;
    }

    public class Collider2D : Behaviour { }

    public class Collider : Component
    {
        /// <summary>Host-facing: the size of the box around the object's position.</summary>
        public Vector3 size = Vector3.one;
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class CharacterController : Collider { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        /// <summary>Host-facing: a contact with other.</summary>
        public Collision2D(GameObject other) => gameObject = other;
    }

    /// <summary>Keeps the state played, the triggers set and the floats.</summary>
    public class Animator : Behaviour
    {
        public string state;
        public List<string> triggers = new List<string>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void Play(string stateName) => state = stateName;
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Animator)base.CopyTo(owner);
            copy.triggers = new List<string>();
            copy.floats = new Dictionary<string, float>();
            return copy;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }
        /// <summary>Host-facing: a clip of length seconds.</summary>
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    /// <summary>Plays for clip.length seconds of game time; keeps every one-shot clip.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public List<AudioClip> oneShots = new List<AudioClip>();
        bool playing;
        float startedAt;

        public bool isPlaying => playing && clip != null && Time.time - startedAt < clip.length;
        public void Play() { playing = true; startedAt = Time.time; }
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (AudioSource)base.CopyTo(owner);
            copy.oneShots = new List<AudioClip>();
            return copy;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>Host-facing: a blank texture.</summary>
        public Texture2D(string name) => this.name = name;
    }

    public class GUITexture : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public Rect pixelInset { get; set; }
    }

    public class Material
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        public Material material { get; private set; } = new Material();

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Renderer)base.CopyTo(owner);
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    /// <summary>
    /// An orthographic 2D camera: orthographicSize is half the view's height in world units, the
    /// view centred on the camera's position.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public float aspect => (float)Screen.width / Screen.height;
        float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
            (p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x / UnitsPerPixel + Screen.width / 2f, d.y / UnitsPerPixel + Screen.height / 2f, d.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);

        /// <summary>World to camera space, where the camera looks down -z.</summary>
        public Matrix4x4 worldToCameraMatrix =>
            Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, -1)) *
            Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
    }
}
