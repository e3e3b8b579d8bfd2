// A stand-in for the Unity engine, which can't be had here: only the members that src/ calls,
// plus the few that the host (example/ and tests/) uses to build levels, step frames and give
// input. What a player would see or hear is written to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unity's Destroy accepts any Object, components included; this stub casts to GameObject,
        /// so passing a component throws.
        /// </summary>
        public static void Destroy(Object obj, float t) { Engine.doomed.Add((Time.time + t, (GameObject)obj)); }
    }

    public class GameObject : Object
    {
        public List<Component> components = new List<Component>();
        bool on = true;

        public GameObject(string name) { this.name = name; AddComponent<Transform>(); Engine.objects.Add(this); }

        public Transform transform => (Transform)components[0];
        public bool active { get => on; set { if (on != value) Engine.Show(this, value ? "shown" : "hidden"); on = value; } }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component[] GetComponentsInChildren(Type type) =>
            components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren(type))).ToArray();
        /// <summary>
        /// Unity's Find returns only active objects; this stub also returns inactive ones.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Transform up;

        /// <summary>
        /// Unity keeps the world position when the parent is set and takes the child out of its old
        /// parent. This stub keeps localPosition, so the world position moves, and it leaves the
        /// old parent's list as it was; a null parent throws here.
        /// </summary>
        public Transform parent { get => up; set { up = value; value.children.Add(this); } }
        public Vector3 position { get => up == null ? localPosition : up.position + localPosition; set => localPosition = up == null ? value : value - up.position; }
        public void Translate(Vector3 v) { position = position + v; }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled { get => on; set { if (on != value) Engine.Show(gameObject, GetType().Name + (value ? " shown" : " hidden")); on = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// Unity waits on what a coroutine yields, such as WaitForSeconds. This stub ignores the
        /// yielded value and advances the routine once per Step.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) Engine.routines.Add(routine); }
    }

    /// <summary>The host's part of the engine: levels and frames.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        public static Action<string> Build;
        public static string level;
        internal static List<IEnumerator> routines = new List<IEnumerator>();
        internal static List<(float, GameObject)> doomed = new List<(float, GameObject)>();
        internal static string next;
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

        internal static void Show(GameObject o, string what) { Console.WriteLine(o.name + ": " + what); }

        public static void Load(string name)
        {
            objects.Clear(); routines.Clear(); doomed.Clear(); touching.Clear();
            Console.WriteLine("level " + name);
            level = name;
            Build(name);
        }

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            var fresh = scripts.Where(m => !m.started).ToList();
            fresh.ForEach(m => Call(m, "Awake"));
            fresh.ForEach(m => { m.started = true; Call(m, "Start"); });
            foreach (var m in scripts) if (m.enabled && m.gameObject.active) Call(m, "Update");
            foreach (var r in routines.ToList()) if (!r.MoveNext()) routines.Remove(r);
            var boxes = Colliders().ToList();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (Overlap(boxes[i].transform.position - boxes[j].transform.position, boxes[i].size + boxes[j].size, true)) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Except(touching).ToList()) { Touch(a, b); Touch(b, a); }
            touching = now;
            foreach (var d in doomed.Where(d => d.Item1 <= Time.time).ToList())
            {
                doomed.Remove(d);
                var gone = d.Item2.GetComponentsInChildren(typeof(Transform));
                objects.RemoveAll(o => gone.Contains(o.transform));
                Show(d.Item2, "destroyed");
            }
            Input.touches = new Touch[0];
            Input.key = null;
            if (next != null) { var n = next; next = null; Load(n); }
        }

        internal static IEnumerable<Collider> Colliders() =>
            objects.Where(o => o.active).Select(o => o.GetComponent<Collider>()).Where(c => c != null && c.enabled);

        /// <summary>Whether boxes of summed size s, with centres d apart, overlap (in depth too, or not).</summary>
        internal static bool Overlap(Vector3 d, Vector3 s, bool depth) =>
            Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && (!depth || Math.Abs(d.z) * 2 < s.z);

        static void Touch(Collider a, Collider b) { foreach (var m in a.gameObject.components.OfType<MonoBehaviour>()) Call(m, "OnTriggerEnter", b); }

        static void Call(MonoBehaviour m, string method, params object[] args) { m.GetType().GetMethod(method)?.Invoke(m, args); }
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static KeyCode? key;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int i) => touches[i];
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Ended }

    public enum KeyCode { Escape }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public struct Color
    {
        public float r, g, b, a;
        public override string ToString() => FormattableString.Invariant($"({r}, {g}, {b}, {a})");
    }

    public class Material : Object
    {
        Color c = new Color { r = 1, g = 1, b = 1, a = 1 };
        public Color color { get => c; set { if (!c.Equals(value)) Console.WriteLine(name + ": colour " + value); c = value; } }
    }

    public class Renderer : Behaviour
    {
        Material m;
        public Material material => m ??= new Material { name = name };
    }

    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Animation : Behaviour
    {
        string clip;
        public bool IsPlaying(string name) => clip == name;
        public void Play(string name) { if (clip != name) Engine.Show(gameObject, "animation " + name); clip = name; }
        /// <summary>
        /// The fade length is ignored and the clip switches at once, where Unity blends over that
        /// time.
        /// </summary>
        public void CrossFade(string name, float fade) { Play(name); }
        public void Stop(string name) { if (clip == name) clip = null; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public void PlayOneShot(AudioClip sound) { Engine.Show(gameObject, $"sound {sound.name} ({volume})"); }
        public void Play() { PlayOneShot(clip); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class GUIText : Behaviour
    {
        string t;
        public string text { get => t; set { if (t != value) Engine.Show(gameObject, "text " + value); t = value; } }
    }

    public class GUITexture : Behaviour { }

    public class TextMesh : Component
    {
        string t;
        public string text { get => t; set { if (t != value) Engine.Show(gameObject, "text " + value); t = value; } }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>An orthographic camera looking along +z: one world unit a pixel.</summary>
    public class Camera
    {
        public static Camera main = new Camera();
        public Ray ScreenPointToRay(Vector3 pixel) => new Ray { origin = pixel };
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var c = Engine.Colliders().Where(b => Engine.Overlap(b.transform.position - ray.origin, b.size, false)).OrderBy(b => b.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = c?.transform };
            return c != null;
        }
    }

    public static class Application
    {
        public static bool ended;
        public static void LoadLevel(string name) { Engine.next = name; }
        public static void Quit() { Console.WriteLine("quit"); ended = true; }
        public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process, where Unity keeps them
        /// between runs.
        /// </summary>
        static Dictionary<string, int> saved = new Dictionary<string, int>();
        public static int GetInt(string key, int otherwise = 0) => saved.TryGetValue(key, out var v) ? v : otherwise;
        public static void SetInt(string key, int value) { saved[key] = value; }
        public static void DeleteAll() { saved.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
