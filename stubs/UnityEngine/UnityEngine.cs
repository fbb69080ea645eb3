// A plain stand-in for the Unity engine, so that the game's scripts build and run here.
// Only the members the scripts call, plus Engine: the engine's own part (frames, scene, messages).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Unity destroys at the end of the current frame and also destroys components; this stub
        /// takes a GameObject out of the scene at once and does nothing for any other Object.
        /// </summary>
        public static void Destroy(Object o) => Engine.objects.Remove(o as GameObject);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new();

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T c) return c;
            return default;
        }
        public bool CompareTag(string t) => tag == t;
        /// <summary>
        /// Unity also sends OnDisable or OnEnable to the object's behaviours; this stub only flips
        /// the flag.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string t) => Engine.objects.Where(o => o.activeSelf && o.tag == t).ToArray();
        internal List<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();
        // Physics and the UI deliver their events this way: every behaviour of a live object that has the method gets it.
        public void SendMessage(string method, object arg = null)
        {
            // With no behaviour that has the method, nothing happens here; Unity's default
            // SendMessage logs an error for a missing receiver.
            if (activeSelf && Engine.objects.Contains(this)) foreach (var b in Behaviours()) Engine.Call(b, method, arg);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string method, float delay) => Engine.invokes.Add((this, method, Engine.now + delay));
        public bool IsInvoking(string method) => Engine.invokes.Any(i => i.b == this && i.method == method);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        public Vector3 right => rotation * Vector3.right;
        public void Rotate(Vector3 eulers) => rotation.eulerAngles = rotation.eulerAngles + eulers;
        public void Translate(Vector3 v) => position = position + rotation * v;
    }

    // The stand-in turns about y only: the game turns nothing else.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double a = q.eulerAngles.y * Math.PI / 180;
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            return new Vector3(c * v.x + s * v.z, v.y, c * v.z - s * v.x);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 back => new(0, 0, -1);
        public static Vector3 right => new(1, 0, 0);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return Mathf.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float maxDelta)
        {
            float d = Distance(from, to);
            return d <= maxDelta ? to : from + (to - from) * (maxDelta / d);
        }
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static float Clamp(float v, float min, float max) => Math.Max(min, Math.Min(max, v));
    }

    public static class Random
    {
        static readonly System.Random rng = new(0);
        /// <summary>
        /// The fixed seed gives the same numbers on every run.
        /// </summary>
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1, fixedDeltaTime = 0.02f;
        /// <summary>
        /// Unity measures real frame time; here every frame lasts exactly fixedDeltaTime scaled by
        /// timeScale.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public enum KeyCode { Return, Escape }

    public static class Input
    {
        // Set by the engine's part: held axes, keys held, and keys pressed in this frame only.
        public static Dictionary<string, float> axes = new();
        public static HashSet<KeyCode> keys = new();
        public static HashSet<string> keysDown = new();
        public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(string key) => keysDown.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key.ToString().ToLower());
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Application
    {
        public static bool quitCalled;
        public static void Quit() => quitCalled = true;
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => velocity = velocity + (mode == ForceMode.Impulse ? f : f * Time.fixedDeltaTime);
        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * f, mode);
    }

    public class Collider : Component { }
    public class Collision { public GameObject gameObject; }

    // Sounds and pictures are blank placeholders: a clip or a sprite is a name.
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Light : Behaviour { public float intensity = 1; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public List<AudioClip> played = new();
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => played.Add(c);
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new();
        public void SetFloat(string n, float v) => parameters[n] = v;
        public void SetBool(string n, bool v) => parameters[n] = v;
        public void SetInteger(string n, int v) => parameters[n] = v;
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new();
        internal static List<(MonoBehaviour b, string method, double due)> invokes = new();
        internal static double now;

        internal static void Call(MonoBehaviour b, string method, object arg = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        // One frame: Start, then (unless time is frozen) FixedUpdate and a physics step, Update, due Invokes.
        public static void Frame()
        {
            var all = objects.Where(o => o.activeSelf).SelectMany(o => o.Behaviours()).ToList();
            bool Runs(MonoBehaviour b) => b.enabled && b.gameObject.activeSelf && objects.Contains(b.gameObject);
            foreach (var b in all.Where(b => !b.started && Runs(b))) { b.started = true; Call(b, "Start"); }
            if (Time.timeScale != 0)
            {
                foreach (var b in all.Where(b => b.started && Runs(b))) Call(b, "FixedUpdate");
                // Bodies only move by velocity times fixedDeltaTime: no gravity, drag or
                // collisions, whereas a Unity Rigidbody falls under gravity by default.
                foreach (var r in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null))
                    r.transform.position = r.transform.position + r.velocity * Time.fixedDeltaTime;
            }
            foreach (var b in all.Where(b => b.started && Runs(b))) Call(b, "Update");
            now += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.due <= now + 1e-5).ToList())
            {
                invokes.Remove(i);
                if (objects.Contains(i.b.gameObject)) Call(i.b, i.method);
            }
            Input.keysDown.Clear();
        }

        public static void Clear()
        {
            objects.Clear(); invokes.Clear(); now = 0; Time.timeScale = 1;
            Input.axes.Clear(); Input.keys.Clear(); Input.keysDown.Clear();
            SceneManagement.SceneManager.loadedScene = null; Application.quitCalled = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        /// <summary>
        /// Only records the name; unlike Unity, no scene is unloaded or loaded.
        /// </summary>
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}
