// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): only the
// members that the game's scripts, the example and the tests call. Engine, at the bottom, is Unity's
// player loop: it makes the registered scenes, runs frames of 1/60 s and hands the scripts the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved }

    public enum KeyCode { Mouse0 }

    public class Transform
    {
        public GameObject gameObject;
        public Vector3 position;
        /// <summary>Degrees, each kept in [0, 360); applied about z, then x, then y as Unity does.</summary>
        public Vector3 eulerAngles;

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers)
        {
            Vector3 e = eulerAngles + eulers;
            eulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) { position = position + TransformDirection(new Vector3(x, y, z)); }

        public Vector3 TransformDirection(Vector3 v)
        {
            double rx = eulerAngles.x * Math.PI / 180, ry = eulerAngles.y * Math.PI / 180, rz = eulerAngles.z * Math.PI / 180;
            double x1 = v.x * Math.Cos(rz) - v.y * Math.Sin(rz), y1 = v.x * Math.Sin(rz) + v.y * Math.Cos(rz);
            double y2 = y1 * Math.Cos(rx) - v.z * Math.Sin(rx), z2 = y1 * Math.Sin(rx) + v.z * Math.Cos(rx);
            return new Vector3((float)(x1 * Math.Cos(ry) + z2 * Math.Sin(ry)), (float)y2, (float)(z2 * Math.Cos(ry) - x1 * Math.Sin(ry)));
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        public readonly List<Component> components = new List<Component>();

        /// <summary>Like Unity, a new object belongs to the scene that is loaded.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes: unlike Unity, no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Unity runs Awake inside AddComponent on an active object; here Awake and Start wait for
        /// the next Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that no object carries gives null here, unlike Unity, which throws for a tag not
        /// defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        internal Component CloneTo(GameObject target)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = target;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add((Time.time + time, this, methodName)); }

        public static void print(object message) { Debug.Log(message); }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            // The components are shallow copies, so fields pointing at the original's objects or
            // components still point there, whereas Unity remaps such references inside the copied
            // object to the clone; Awake also waits for the next Frame instead of running during
            // Instantiate.
            copy.components.AddRange(original.components.Select(c => c.CloneTo(copy)));
            return copy;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box of this size, centred on its object's position (rotation is not applied).</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>An orthographic camera looking along its own +z.</summary>
    public class Camera : MonoBehaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 offset = new Vector3((pos.x - Screen.width / 2f) * unit, (pos.y - Screen.height / 2f) * unit, 0);
            return new Ray(transform.position + transform.TransformDirection(offset), transform.TransformDirection(new Vector3(0, 0, 1)));
        }
    }

    public static class Physics
    {
        /// <summary>The nearest box of an active object that the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.PositiveInfinity;
            foreach (BoxCollider box in Engine.Colliders())
            {
                // near starts at 0, so a ray that begins inside a box hits it, unlike Unity's
                // Raycast, which does not report a collider containing the ray's origin; only
                // BoxColliders are tested.
                float near = 0, far = float.PositiveInfinity;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float min = box.transform.position[i] - box.size[i] / 2, max = min + box.size[i], o = ray.origin[i], d = ray.direction[i];
                    if (d == 0)
                    {
                        if (o < min || o > max) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hit.collider = box;
                }
            }
            return hit.collider != null;
        }
    }

    public static class Input
    {
        internal static bool mouse0Down;
        internal static Touch? touch;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// The key is ignored: any key reads as the mouse click given for this frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => mouse0Down;
        public static int touchCount => touch == null ? 0 : 1;
        /// <summary>
        /// The index is ignored; the one touch is returned.
        /// </summary>
        public static Touch GetTouch(int index) => touch.Value;
    }

    public static class Time
    {
        internal static double time;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 600;
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static event Action quitting;
        public static void Quit() { quitting?.Invoke(); }
        public static void LoadLevel(int index) { Engine.Request(index); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Ints by key, written beside the program by Save and read back at the next start.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> ints = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) { ints[key] = value; }
        /// <summary>
        /// Written only here; Unity also saves PlayerPrefs by itself when the application quits,
        /// which quitting here does not do.
        /// </summary>
        public static void Save() { File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value)); }
    }

    /// <summary>Unity's player loop: the build's scenes, the loaded scene's objects, frames and input.</summary>
    public static class Engine
    {
        public const float frame = 1 / 60f;
        /// <summary>The build's scenes, in build order.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int? pending;
        /// <summary>SDK callbacks, which reach the scripts on the next frame.</summary>
        internal static Action later;

        internal static void Request(object scene)
        {
            int index = scene is int i ? i : scenes.FindIndex(s => s.name == (string)scene);
            if (index < 0 || index >= scenes.Count)
                Debug.Log("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
            else
                pending = index;
        }

        /// <summary>Every object goes and the scene is made anew, as at the end of a frame that asked for it.</summary>
        public static void Load(string name)
        {
            Request(name);
            if (pending is int index)
                Load(index);
        }

        static void Load(int index)
        {
            pending = null;
            objects.Clear();
            invokes.Clear();
            touching.Clear();
            Time.timeSinceLevelLoad = 0;
            scenes[index].build();
        }

        internal static IEnumerable<BoxCollider> Colliders() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider>());

        static IEnumerable<Component> Live() => objects.ToList().SelectMany(o => o.components.ToList()).Where(c => c.gameObject.activeSelf);

        static void Call(Component target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            try
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                // As Unity's console shows it; the frame goes on.
                Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + target.GetType().Name + "." + method + " ()");
            }
        }

        public static void Frame()
        {
            // Every frame lasts exactly 1/60 s times timeScale, where Unity's deltaTime is the
            // measured frame time.
            Time.deltaTime = frame * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (Component c in Live().Where(c => !c.awoken))
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (Component c in Live().Where(c => !c.started))
            {
                c.started = true;
                Call(c, "Start");
            }
            List<BoxCollider> boxes = Colliders().ToList();
            foreach (BoxCollider trigger in boxes.Where(b => b.isTrigger))
                foreach (BoxCollider other in boxes.Where(b => b.gameObject != trigger.gameObject))
                {
                    // Unity sends OnTriggerEnter to both objects and only when one of them has a
                    // Rigidbody; here only the trigger's own object is told, and no Rigidbody is
                    // needed.
                    bool overlap = Enumerable.Range(0, 3).All(i => Math.Abs(trigger.transform.position[i] - other.transform.position[i]) < (trigger.size[i] + other.size[i]) / 2);
                    if (!overlap)
                        touching.Remove((trigger, other));
                    else if (touching.Add((trigger, other)))
                        foreach (Component c in trigger.gameObject.components.ToList())
                            Call(c, "OnTriggerEnter", other);
                }
            foreach (Component c in Live())
                Call(c, "Update");
            Action callbacks = later;
            later = null;
            callbacks?.Invoke();
            foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(due);
                Call(due.target, due.method);
            }
            Input.mouse0Down = false;
            if (pending is int index)
                Load(index);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frame); i++)
                Frame();
        }

        /// <summary>A mouse click or tap at a screen pixel, seen by the next frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouse0Down = true;
        }

        /// <summary>A finger down, or moved, at a screen pixel; null lifts it.</summary>
        public static void Touch(Vector2? position)
        {
            Input.touch = position == null ? null : new Touch { position = position.Value, phase = Input.touch == null ? TouchPhase.Began : TouchPhase.Moved };
            if (position != null)
                Input.mousePosition = position.Value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.Request(sceneName); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
