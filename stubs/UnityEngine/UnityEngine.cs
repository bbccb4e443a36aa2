// Stands in for the Unity engine: only the members that the game's scripts and the example call.
// Colliders are unit squares; Engine is the engine's running part, the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, Quaternion.identity);
        }

        /// <summary>
        /// Unlike Unity, which copies the whole hierarchy, this stub gives the clone no children
        /// and copies each component member by member.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Unity's Destroy takes any Object, a single component too; this stub casts to GameObject,
        /// so anything else throws. The object leaves the scene at the end of the first Frame whose
        /// time reaches destroyAt.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            var gameObject = (GameObject)obj;
            gameObject.destroyAt = Math.Min(gameObject.destroyAt, Time.time + t);
        }

        // Every component of type T on an active object, in scene order.
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Active().SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal float destroyAt = float.PositiveInfinity;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag: unlike Unity, it calls no OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity also accepts a path of parent and child names joined by slashes; here the string
        /// must equal one active object's name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Time
    {
        public static float deltaTime;
        internal static float time;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Collider2D : Component { }

    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }
    }

    public static class Application
    {
        // Opens nothing: prints the address.
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
        }
    }

    // The engine's running part: one call a frame, in place of Unity's player loop.
    public static class Engine
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Reset()
        {
            GameObject.scene.Clear();
            Physics2D.ignored.Clear();
            touching.Clear();
            Time.time = 0;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }

            var colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders)
            {
                foreach (var b in colliders.Where(b => b != a && Overlap(a, b)))
                {
                    if (now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        foreach (var component in a.gameObject.components.ToList())
                        {
                            Call(component, "OnTriggerEnter2D", b);
                        }
                    }
                }
            }
            touching = now;

            GameObject.scene.RemoveAll(o => o.destroyAt <= Time.time);
        }

        internal static List<GameObject> Active()
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).ToList();
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return !Physics2D.ignored.Contains((a.gameObject.layer, b.gameObject.layer))
                && Math.Abs(p.x - q.x) < 1 && Math.Abs(p.y - q.y) < 1;
        }

        // Scripts declare Start, Update and OnTriggerEnter2D private: the engine calls them by name.
        static void Call(Component component, string method, params object[] args)
        {
            component.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

// Stands in for Unity's scene management: only a `using` needs the namespace.
namespace UnityEngine.SceneManagement
{
    public class SceneManager { }
}
