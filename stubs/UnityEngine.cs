// A plain stand-in of the Unity engine (the host): what the scripts call, and what the example and the
// tests need to do the engine's part. No physics or rendering: the host says when two objects meet.
// TextMesh Pro and DOTween are bare namespaces: the scripts name them only in using lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// The rotation argument is ignored and the clone keeps a default rotation, while Unity
        /// gives the clone that rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Removal is immediate here and only GameObjects are removed; Unity also destroys
        /// components and waits until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal List<Component> components = new();
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        internal bool Live => activeSelf && scene.Contains(this);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(o => o.activeSelf && o.tag == tag).ToArray();

        // Trigger messages are delivered this way.
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray())
                if (Live)
                    Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Step())
                Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        // No rotation is kept.
        public Vector3 right => new Vector3(1, 0, 0);
    }

    public class Collider2D : Component
    {
    }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Velocity is only stored: no physics step moves the position or adds gravity, unlike
        /// Unity.
        /// </summary>
        public Vector2 velocity;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
    }

    public class Animator : Component
    {
        public Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float a;
    }

    // The host sets the next frame's input; buttons are down for that frame only.
    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<string> buttonsDown = new();
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        /// <summary>
        /// An axis never set reads 0 here, whereas Unity throws for an axis not set up in its input
        /// settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        private float resumeAt;

        internal bool Ready => routine.Current is WaitUntil until ? until.predicate() : Engine.time >= resumeAt;

        internal bool Step()
        {
            var going = routine.MoveNext();
            resumeAt = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f);
            return going;
        }
    }

    public class WaitForSeconds(float seconds)
    {
        internal float seconds = seconds;
    }

    public class WaitUntil(Func<bool> predicate)
    {
        internal Func<bool> predicate = predicate;
    }

    // The host's frame: game time, FixedUpdate then Update on the enabled behaviours, then coroutines.
    public static class Engine
    {
        public const float deltaTime = 1f / 64; // a power of two, so game time adds up exactly
        public static float time;
        internal static List<Coroutine> coroutines = new();

        internal static void Call(Component target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
        }

        public static void Frame()
        {
            time += deltaTime;
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var behaviour in GameObject.scene.ToArray().SelectMany(o => o.components).OfType<MonoBehaviour>())
                    if (behaviour.enabled && behaviour.gameObject.Live)
                        Call(behaviour, message);
            foreach (var coroutine in coroutines.ToArray())
                if (!coroutine.owner.gameObject.Live || coroutine.Ready && !coroutine.Step())
                    coroutines.Remove(coroutine);
            Input.buttonsDown.Clear();
        }

        public static void Play(float seconds)
        {
            for (float played = 0; played < seconds; played += deltaTime)
                Frame();
        }

        // Two colliders meet (or part, with OnTriggerExit2D).
        public static void Meet(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
        {
            a.SendMessage(message, b.GetComponent<Collider2D>());
            b.SendMessage(message, a.GetComponent<Collider2D>());
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
    }
}

namespace TMPro
{
}

namespace DG.Tweening
{
}
