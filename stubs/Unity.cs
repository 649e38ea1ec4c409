// A plain stand-in for the Unity engine and TextMeshPro: the members the game's scripts call, and a simple scene
// and frame step for the host (example/) to drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { None, UpArrow, DownArrow, RightArrow, LeftArrow, Alpha1 }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static float Angle(Vector2 from, Vector2 to) => MathF.Acos(Math.Clamp(Dot(from, to) / (from.magnitude * to.magnitude), -1f, 1f)) / Mathf.Deg2Rad;
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0);
        public static Vector3 up => new Vector3(0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// A zero vector gives NaN components here; Unity returns the zero vector when the length
        /// is too small.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 delta = target - current;
            float distance = delta.magnitude;
            return distance <= maxDistanceDelta ? target : target - delta * (1 - maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        internal float angle;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { angle = euler.z * Mathf.Deg2Rad };
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public const float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Axis(KeyCode.LeftArrow, KeyCode.RightArrow) : Axis(KeyCode.DownArrow, KeyCode.UpArrow);
        static float Axis(KeyCode negative, KeyCode positive) => (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, unlike Unity, which saves them between runs.
        /// </summary>
        static Dictionary<string, float> values = new Dictionary<string, float>();
        public static int GetInt(string key) => (int)GetFloat(key);
        public static float GetFloat(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class Object
    {
        /// <summary>
        /// Removes a game object at once and ignores anything that is not a game object, unlike
        /// Unity, which also destroys components and does so later in the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
    }

    public class ScriptableObject : Object { }

    public class Sprite : Object { }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag just finds nothing here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.CompareTag(tag)).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        internal virtual void Simulate() { }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 up => new Vector3(-MathF.Sin(rotation.angle), MathF.Cos(rotation.angle));
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector2 position) => this.position = position;
        internal override void Simulate() => position += velocity * Time.deltaTime;
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
        internal bool Overlaps(Vector2 center, float radius) => Vector2.Distance(transform.position, center) < this.radius + radius;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static IEnumerable<Collider2D> OnLayers(int layerMask) => Engine.objects.Where(o => o.activeSelf && (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components.OfType<Collider2D>());
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) => OnLayers(layerMask).Where(c => c.Overlaps(point, radius)).ToArray();
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 unit = direction * (1 / direction.magnitude);
            // Returns the first matching collider in scene order that touches the line, not the
            // nearest one along the ray as Unity does.
            Collider2D hit = OnLayers(layerMask).FirstOrDefault(c => c.Overlaps(origin + unit * Math.Clamp(Vector2.Dot((Vector2)c.transform.position - origin, unit), 0, distance), 0));
            return new RaycastHit2D { collider = hit };
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Wait(routine, 0);
    }

    // The host's part: the scene's live objects and one frame of the player loop.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        static List<(IEnumerator routine, float wait)> routines = new List<(IEnumerator, float)>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D a, Collider2D b)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            started.Clear();
            touching.Clear();
        }

        public static void Step()
        {
            // Each step is one fixed 0.02 s tick scaled by timeScale, with FixedUpdate run exactly
            // once; in Unity the frame time varies.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            List<GameObject> live = objects.Where(o => o.activeSelf).ToList();
            List<MonoBehaviour> scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            scripts.Where(started.Add).ToList().ForEach(s => Call(s, "Start"));
            scripts.ForEach(s => Call(s, "Update"));
            var due = routines;
            routines = new List<(IEnumerator, float)>();
            due.ForEach(r => Wait(r.routine, r.wait - Time.deltaTime));
            if (Time.timeScale == 0)
            {
                return;
            }
            scripts.ForEach(s => Call(s, "FixedUpdate"));
            live.SelectMany(o => o.components).ToList().ForEach(c => c.Simulate());
            List<Collider2D> colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            // Every overlapping pair of colliders on active objects gets trigger enter and exit
            // messages, with no OnTriggerStay2D; Unity sends them only where a rigidbody and a
            // trigger collider are involved.
            var now = colliders.SelectMany(a => colliders.Where(b => a != b && a.Overlaps(b.transform.position, b.radius)).Select(b => (a, b))).ToHashSet();
            var began = now.Except(touching).ToList();
            var ended = touching.Except(now).ToList();
            touching = now;
            began.ForEach(p => Send(p.a, "OnTriggerEnter2D", p.b));
            ended.ForEach(p => Send(p.a, "OnTriggerExit2D", p.b));
        }

        internal static void Wait(IEnumerator routine, float wait)
        {
            if (wait > 0)
            {
                routines.Add((routine, wait));
            }
            else if (routine.MoveNext())
            {
                routines.Add((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
            }
        }

        static void Send(Collider2D self, string message, Collider2D other) => self.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, message, other));

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3 destination;
        public void SetDestination(Vector3 target) => destination = target;
        /// <summary>
        /// Moves in a straight line toward the destination, which is the origin until
        /// SetDestination is called; Unity's agent plans a path over the navmesh and stays put
        /// while it has no destination.
        /// </summary>
        internal override void Simulate() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<Action> scenes = new List<Action>();
        public static void LoadScene(int sceneBuildIndex)
        {
            // Loads at once, within the call, whereas Unity finishes a LoadScene in the next
            // frame.
            Engine.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine.UIElements { }

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
