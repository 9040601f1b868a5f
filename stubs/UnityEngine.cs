// Stand-in for the Unity engine (UnityEngine), the host that loads the game's scripts and can't run
// here: only the members the scripts call, run the way Unity runs them (life cycle, frames,
// coroutines, triggers, raycasts). Nothing is drawn or heard. Engine, at the end, is the host's
// side of it and no part of Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }
        internal virtual bool dead => false;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.dead;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
        /// <summary>
        /// Gives only the name in this stub; Unity's Object.ToString appends the type in
        /// parentheses, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal bool self = true, kept, destroyed;
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when a tag that is not
        /// defined in the project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal override bool dead => destroyed;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour m) Engine.Wake(m);
            return c;
        }

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (was != activeInHierarchy) Engine.Switched(this, !was);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool dead => gameObject.dead;
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            // Scale is not modeled in this stub, whereas Unity's world position also applies the
            // parents' scale.
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public int childCount => children.Count;
        public Transform root => parent is null ? this : parent.root;
        public Transform GetChild(int i) => children[i];
        public Vector3 TransformDirection(Vector3 v) => rotation * v;
        public void LookAt(Vector3 target) => rotation = Quaternion.LookRotation(target - position, Vector3.up);

        public void SetParent(Transform p)
        {
            Vector3 at = position;
            Quaternion turn = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = at;
            rotation = turn;
        }
    }

    /// <summary>
    /// Setting enabled sends no OnEnable or OnDisable in this stub, unlike Unity, which sends them
    /// when the component's object is active.
    /// </summary>
    public class Behaviour : Component { public bool enabled { get; set; } = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        /// <summary>
        /// Runs the coroutine even on an inactive object in this stub, whereas Unity refuses to
        /// start it there and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Begin(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.routines.FindAll(c => c.routine == routine).ForEach(c => c.stopped = true);
    }

    public class Collider : Behaviour { public bool isTrigger; }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public class Renderer : Behaviour { public Material material; }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class Texture : Object { }
    /// <summary>
    /// Here these assets are made with new, while Unity's Sprite and AudioClip are made through
    /// Sprite.Create and AudioClip.Create, and its Material needs a shader.
    /// </summary>
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AudioListener : Behaviour { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Texture GetTexture(string n) => textures.TryGetValue(n, out var t) ? t : null;
        public void SetTexture(string n, Texture t) => textures[n] = t;
    }

    /// <summary>No sound device: playing only marks the source as playing until Stop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>No animation runs: the animator keeps the parameters it is given.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string n, bool v) => bools[n] = v;
        public bool GetBool(string n) => bools.TryGetValue(n, out var v) && v;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components in this stub, while Unity's normalized returns the
        /// zero vector when the magnitude is tiny.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator *(float f, Vector3 a) => a * f;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            return 2 * Vector3.Dot(u, v) * u + (q.w * q.w - Vector3.Dot(u, u)) * v + 2 * q.w * Vector3.Cross(u, v);
        }

        /// <summary>The rotation whose forward is <paramref name="forward"/> and whose up leans to <paramref name="up"/>.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized, u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z, s;
            if (trace > 0)
            {
                s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class ColorUtility
    {
        /// <summary>Reads "#RRGGBB" and "#RRGGBBAA".</summary>
        public static bool TryParseHtmlString(string html, out Color color)
        {
            color = default;
            // Unity also accepts "#RGB", "#RGBA" and color names such as "red", all of which give
            // false in this stub.
            if (html.Length != 7 && html.Length != 9 || html[0] != '#'
                || !uint.TryParse(html.Substring(1), NumberStyles.HexNumber, null, out uint v)) return false;
            if (html.Length == 7) v = v << 8 | 0xFF;
            color = new Color((v >> 24) / 255f, (v >> 16 & 255) / 255f, (v >> 8 & 255) / 255f, (v & 255) / 255f);
            return true;
        }
    }

    public static class Mathf { public static float Floor(float f) => (float)Math.Floor(f); }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>Nothing is drawn here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Time { public static float timeScale = 1; }

    public enum KeyCode { None, Escape }

    public static class Input { public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == Engine.key; }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int fallback = 0) => Engine.prefs.TryGetValue(key, out var v) && v is int i ? i : fallback;
        public static void SetInt(string key, int value) => Engine.prefs[key] = value;
        public static string GetString(string key, string fallback = "") => Engine.prefs.TryGetValue(key, out var v) && v is string s ? s : fallback;
        public static void SetString(string key, string value) => Engine.prefs[key] = value;
        public static void DeleteAll() => Engine.prefs.Clear();
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor;
    }

    /// <summary>No device: vibrating only logs.</summary>
    public static class Handheld { public static void Vibrate() => Debug.Log("Handheld.Vibrate: no device here"); }

    public struct RaycastHit { public Collider collider { get; internal set; } }

    public static class Physics
    {
        /// <summary>The nearest enabled box on an active object along the ray within maxDistance, leaving out boxes that hold its origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance / direction.magnitude;
            foreach (var box in Engine.Boxes())
            {
                Vector3 min = box.min, max = box.max;
                float near = 0, far = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    inside &= origin[i] > min[i] && origin[i] < max[i];
                    if (Math.Abs(direction[i]) < 1e-9f)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near < best)
                {
                    best = near;
                    hit.collider = box;
                }
            }
            return hit.collider is object;
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double due;
        internal bool stopped;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>
    /// The host's side of this stand-in, no part of Unity: the objects of the loaded scenes, the
    /// stored preferences, the frame loop and the key presses.
    /// </summary>
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        internal static KeyCode key;
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static double time;

        public static IReadOnlyList<GameObject> Objects => objects;
        public static IReadOnlyDictionary<string, object> Prefs => prefs;
        /// <summary>Called by SceneManager.LoadScene with the index of the scene that the host must build.</summary>
        public static Action<int> BuildScene;

        /// <summary>Runs frames of FrameSeconds of real time for the given span.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameSeconds); n > 0; n--) Frame();
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void PressKey(KeyCode k) => key = k;

        static void Frame()
        {
            time += FrameSeconds * Time.timeScale;
            foreach (var b in Running().Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            Triggers();
            foreach (var b in Running().ToList()) Send(b, "Update");
            routines.RemoveAll(c => c.stopped);
            foreach (var c in routines.ToList())
                if (!c.stopped && c.due <= time + 1e-6) Step(c);
            foreach (var b in Running().ToList()) Send(b, "LateUpdate");
            key = KeyCode.None;
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled);

        internal static IEnumerable<BoxCollider> Boxes() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<BoxCollider>()).Where(c => c.enabled);

        static void Triggers()
        {
            var boxes = Boxes().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    // This stub fires for any overlapping pair with a trigger and sends only
                    // OnTriggerEnter. Unity needs a Rigidbody on at least one of the pair and also
                    // sends OnTriggerStay and OnTriggerExit.
                    if (!a.isTrigger && !b.isTrigger || !Overlap(a, b) || !now.Add((a, b)) || touching.Contains((a, b))) continue;
                    foreach (var m in a.gameObject.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter", b);
                    foreach (var m in b.gameObject.GetComponents<MonoBehaviour>()) Send(m, "OnTriggerEnter", a);
                }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            for (int i = 0; i < 3; i++)
                if (amax[i] <= bmin[i] || bmax[i] <= amin[i]) return false;
            return true;
        }

        /// <summary>Calls a message by name, public or not; an exception is logged as Unity logs it, and the frame goes on.</summary>
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { if (m?.GetParameters().Length == args.Length) m.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException); }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b.enabled) Send(b, "OnEnable");
        }

        internal static void Switched(GameObject o, bool on)
        {
            foreach (var b in o.GetComponents<MonoBehaviour>())
            {
                if (on) Wake(b);
                else
                {
                    if (b.enabled) Send(b, "OnDisable");
                    routines.FindAll(c => c.owner == b).ForEach(c => c.stopped = true);
                }
            }
            for (int i = 0; i < o.transform.childCount; i++)
                if (o.transform.GetChild(i).gameObject.activeSelf) Switched(o.transform.GetChild(i).gameObject, on);
        }

        internal static Coroutine Begin(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                Console.WriteLine("Exception in a coroutine of " + c.owner.GetType().Name + ": " + e);
                more = false;
            }
            // A yielded Coroutine or nested IEnumerator waits only one frame in this stub, while
            // Unity waits until it finishes.
            if (!more || c.stopped) routines.Remove(c);
            else c.due = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Drops the objects of the current scene, but for those kept by DontDestroyOnLoad, and their coroutines.</summary>
        internal static void Unload()
        {
            // Dropped objects are only marked destroyed in this stub, while Unity sends OnDisable
            // and OnDestroy to objects removed by a scene load.
            foreach (var o in objects.Where(o => !o.transform.root.gameObject.kept).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
            routines.ForEach(c => c.stopped |= c.owner.dead);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex { get; internal set; } }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;

        /// <summary>Drops the current scene and makes the index the active scene, for the host to build.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            // In this stub the old scene is dropped and the new one built before LoadScene
            // returns, while Unity's LoadScene completes on the next frame.
            Engine.Unload();
            active = new Scene { buildIndex = sceneBuildIndex };
            Engine.BuildScene?.Invoke(sceneBuildIndex);
        }
    }
}
