// A plain stand-in for the Unity engine: the members the scripts call, plus the running scene, frames, 2D physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public static readonly Vector2 zero;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public Vector3 normalized
        {
            get { var length = MathF.Sqrt(x * x + y * y + z * z); return length > 0 ? new Vector3(x / length, y / length, z / length) : this; }
        }
    }

    public struct Quaternion { public static readonly Quaternion identity; }

    public class GameObject
    {
        public string name;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new();
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); SceneManager.objects.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Unity names the copy with a (Clone) suffix and applies the rotation; this stub keeps the
        /// original name and ignores rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name);
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy;
        }
    }

    public class MonoBehaviour : Component { internal bool started; }
    public class Transform : Component { public Vector3 position; }
    public class Sprite { public string name; }
    public class AudioClip { public string name; }
    public class SpriteRenderer : Component { public Sprite sprite; public bool flipX; }
    public enum RigidbodyConstraints2D { FreezeRotation }
    public class Collider2D : Component { public bool enabled = true; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class Collision2D { public GameObject gameObject; }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Unity's PlayOneShot leaves the clip property unchanged; this stub stores the played clip
        /// there.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => this.clip = clip;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> contacts = new();

        /// <summary>
        /// Unity casts a ray along direction; this stub ignores direction and returns the first
        /// enabled circle collider whose radius covers origin.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Colliders().FirstOrDefault(c => Distance(c.transform.position, origin) <= c.radius) };

        static CircleCollider2D[] Colliders() => SceneManager.Active<CircleCollider2D>().Where(c => c.enabled).ToArray();
        static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);

        internal static void Step()
        {
            foreach (var body in SceneManager.Active<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * 0.02f;
                body.transform.position.x += body.velocity.x * 0.02f;
                body.transform.position.y += body.velocity.y * 0.02f;
            }
            var colliders = Colliders();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders)
                foreach (var b in colliders)
                    if (a != b && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                        && Distance(a.transform.position, b.transform.position) < a.radius + b.radius
                        && touching.Add((a, b)) && !contacts.Contains((a, b)))
                        foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
                            SceneManager.Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            contacts = touching;
        }
    }

    public class Camera
    {
        public static Camera main = new();
        /// <summary>
        /// This returns the position unchanged, whereas Unity converts screen coordinates into
        /// world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        /// <summary>
        /// Unity's float Range can return max; NextSingle stays below 1, so this stub never returns
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<GameObject> objects = new();
        public static Dictionary<string, Action> scenes = new();
        static Action pending;

        public static void LoadScene(string name) => pending = scenes[name];

        public static void Frame()
        {
            if (pending != null) { objects.Clear(); pending(); pending = null; }
            foreach (var script in Active<MonoBehaviour>().Where(s => !s.started)) { script.started = true; Send(script, "Start"); }
            // Unity may run FixedUpdate zero or several times per frame; this stub runs it exactly
            // once.
            foreach (var script in Active<MonoBehaviour>()) Send(script, "FixedUpdate");
            Physics2D.Step();
            foreach (var script in Active<MonoBehaviour>()) Send(script, "Update");
            Input.buttonDown = false;
        }

        internal static T[] Active<T>() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();

        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (script.gameObject.activeSelf)
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}
