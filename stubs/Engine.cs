// Stand-in for the Unity engine (namespace UnityEngine): objects, components, time, saved settings
// and the frame loop, as far as the game's scripts and the console host call them. Nothing is drawn,
// heard or simulated: the host reports taps, holds and trigger contacts itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>True while the object exists and is not destroyed.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Copies a GameObject, its children and its scripts' field values.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here: the cast throws InvalidCastException for a
            // component, which Unity's Instantiate accepts and copies together with its object.
            // References in the copied fields keep pointing at the original's objects, whereas
            // Unity redirects those that point inside the copied hierarchy.
            var copy = ((GameObject)original).Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf) Engine.Wake(copy, false);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Component =>
            Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool kept;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws for a tag that is not defined in its
        /// tag list.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity, which calls it on the scripts of
        /// every object that goes inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Wake(this, false);
        }

        /// <summary>Calls the method on every script of this object while it is active.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently, whereas Unity's default logs an
            // error for a message with no receiver.
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }

        /// <summary>
        /// Only an exact name matches; Unity's Find also accepts a path through the hierarchy
        /// separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name + (parent == null ? "(Clone)" : "")) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var c in components.Where(c => c is not Transform))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType());
                clone.gameObject = copy;
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    if (t != typeof(MonoBehaviour))
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(clone, f.GetValue(c) is Dictionary<string, bool> d ? new Dictionary<string, bool>(d) : f.GetValue(c));
                copy.components.Add(clone);
            }
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here, while Unity returns a Coroutine handle that can be passed to
        /// StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine(this, routine));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invoke(this, methodName, repeatRate) { next = Engine.time + time });

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new();
        public Vector3 localPosition;
        /// <summary>Rotation is kept per object: a parent's turn does not carry to its children.</summary>
        public Quaternion localRotation;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Transform root => parent == null ? this : parent.root;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, ignoring the parents'
            // rotation and scale, which Unity applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 eulerAngles => rotation.eulerAngles;

        /// <summary>
        /// Adds the angles to the Euler triple, whereas Unity's Rotate turns about the object's own
        /// axes; the two differ when more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
    }

    /// <summary>Holds Euler angles, each kept in 0..360.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        static float Wrap(float a) => (a % 360 + 360) % 360;
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Saved to PlayerPrefs.txt in the working folder on each change.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> saved;

        static Dictionary<string, int> Saved => saved ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new();

        public static int GetInt(string key, int defaultValue = 0) => Saved.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// Every SetInt and DeleteAll rewrites the file at once, whereas Unity writes its store to
        /// disk on quit or on PlayerPrefs.Save.
        /// </summary>
        public static void SetInt(string key, int value) { Saved[key] = value; Save(); }
        public static void DeleteAll() { Saved.Clear(); Save(); }
        static void Save() => File.WriteAllLines(FileName, Saved.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.Load(index);
        /// <summary>
        /// Only prints the address and opens nothing, unlike Unity, which hands it to the system.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public class Camera : Behaviour { }
    public class AudioListener : Behaviour { }
    public class AudioClip : Object { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public void Play() => Console.WriteLine(FormattableString.Invariant($"sound {clip?.name} at volume {volume}"));
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public bool isKinematic;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    /// <summary>The player loop, driven by the host: scene loads, wake-up, frames, invokes, coroutines and trigger contacts.</summary>
    public static class Engine
    {
        /// <summary>Builds scene N; set by the host.</summary>
        public static Action<int> SceneBuilder;
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Invoke> invokes = new();
        static readonly List<Routine> routines = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        internal static double time;
        static long frame;
        static bool inFrame, building;
        static int? pendingLoad;

        public static IReadOnlyList<GameObject> Objects => objects;

        internal sealed record Invoke(MonoBehaviour owner, string method, float rate) { public double next; }

        internal sealed record Routine(MonoBehaviour owner, IEnumerator body) { public double resumeAt; public long frame; }

        /// <summary>Forgets every object, routine and invoke, as a fresh start of the game.</summary>
        public static void Reset()
        {
            foreach (var g in objects) Destroy(g);
            objects.Clear(); invokes.Clear(); routines.Clear();
            time = 0; Time.timeScale = 1; pendingLoad = null; inFrame = false;
        }

        internal static void Load(int index)
        {
            if (inFrame) { pendingLoad = index; return; }
            foreach (var g in objects.Where(g => !g.transform.root.gameObject.kept).ToList())
            {
                Destroy(g);
                objects.Remove(g);
            }
            Application.loadedLevel = index;
            building = true;
            try { SceneBuilder?.Invoke(index); } finally { building = false; }
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList())
                if (g.activeInHierarchy) Wake(g, true);
        }

        static void Destroy(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
        }

        /// <summary>Awake (once) then OnEnable for the scripts of an object that became active, and of its active children.</summary>
        internal static void Wake(GameObject g, bool onlyNew)
        {
            if (building) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!g.activeInHierarchy || onlyNew && b.awoken) continue;
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b.enabled && g.activeInHierarchy) Call(b, "OnEnable");
            }
            foreach (var child in g.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Wake(child.gameObject, onlyNew);
        }

        /// <summary>Calls a script's method by name, public or not; an exception is printed and the game goes on.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.WriteLine($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{name}: {e.InnerException.Message}"); }
        }

        /// <summary>Runs the host's action as part of a frame: a scene load it asks for happens after it.</summary>
        public static void Run(Action action)
        {
            inFrame = true;
            try { action(); }
            finally { inFrame = false; }
            if (pendingLoad is int index) { pendingLoad = null; Load(index); }
        }

        /// <summary>One frame: physics contacts, Start then Update on live scripts, due invokes and coroutines.</summary>
        public static void Frame(float length, Action physics = null) => Run(() =>
        {
            frame++;
            Time.deltaTime = length * Time.timeScale;
            time += Time.deltaTime;
            physics?.Invoke();
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live)
                if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in live)
                if (Live(b)) Call(b, "Update");
            foreach (var i in invokes.ToList())
            {
                if (i.owner.destroyed) invokes.Remove(i);
                while (invokes.Contains(i) && time >= i.next)
                {
                    i.next += i.rate;
                    Call(i.owner, i.method);
                }
            }
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && time >= r.resumeAt) { routines.Remove(r); Step(r); }
            }
        });

        static bool Live(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much scaled time.</summary>
        internal static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine($"{e.GetType().Name} in {r.owner.GetType().Name} coroutine: {e.Message}");
                return;
            }
            r.frame = frame;
            r.resumeAt = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        /// <summary>
        /// Reports that other's collider enters, stays in or exits obj's trigger (message OnTriggerEnter, OnTriggerStay,
        /// OnTriggerExit). Delivered only while physics runs, both objects are active and their colliders, if any, enabled.
        /// </summary>
        public static bool Trigger(GameObject obj, GameObject other, string message)
        {
            bool Touchable(GameObject g) => g.activeInHierarchy && g.GetComponent<Collider>() is not { enabled: false };
            if (Time.timeScale == 0 || !Touchable(obj) || !Touchable(other)) return false;
            foreach (var b in obj.components.OfType<MonoBehaviour>().ToList())
                Call(b, message, other.GetComponent<Collider>());
            return true;
        }
    }
}
