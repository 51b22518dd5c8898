// Stand-in for the Unity engine's runtime: the frame loop, time, input, screen, scenes, stored
// preferences and Resources, written from the scripts' calls and Unity's documented behaviour.
// Engine is the host's side: it adds the members a host needs to run frames, tap, press keys and
// read what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, rate;
            internal bool cancelled;
        }

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal float wake;
            internal int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static KeyCode pendingKey;
        static (float x, float y)? pendingTap;
        internal static (float x, float y)? tap;

        /// <summary>The last frame's draws: screen rect and texture name or text.</summary>
        public static readonly List<(Rect rect, string what)> draws = new List<(Rect, string)>();
        public static int frameCount { get; private set; }

        /// <summary>Every object not destroyed.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) => pendingKey = key;

        /// <summary>A tap at a screen point (origin top left), taken in the next frame.</summary>
        public static void Tap(float x, float y) => pendingTap = (x, y);

        /// <summary>
        /// One frame of the given length: Start, physics, Update, animation, due invokes and
        /// coroutines, OnGUI's input and repaint passes, then destroys and a pending scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Input.down = pendingKey;
            pendingKey = KeyCode.None;
            tap = pendingTap;
            pendingTap = null;

            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Physics();
            foreach (var b in Live()) Send(b, "Update");
            foreach (var a in Active<Animation>()) a.Sample();
            foreach (var i in invokes.ToArray())
            {
                if (i.cancelled || i.due > Time.time) continue;
                if (i.rate < 0) i.cancelled = true;
                else i.due += i.rate;
                Send(i.owner, i.method);
            }
            invokes.RemoveAll(i => i.cancelled);
            foreach (var r in routines.ToArray())
            {
                if (r.frame == frameCount || r.wake > Time.time) continue;
                routines.Remove(r);
                Step(r);
            }
            // As in Unity, OnGUI runs once for the frame's input, then again to repaint; the repaint's draws are kept.
            foreach (var b in Live()) Send(b, "OnGUI");
            tap = null;
            draws.Clear();
            foreach (var b in Live()) Send(b, "OnGUI");
            foreach (var d in destroys.ToArray())
            {
                if (d.at > Time.time) continue;
                destroys.Remove(d);
                Remove(d.obj);
            }
            Input.down = KeyCode.None;
            SceneManager.LoadPending();
        }

        static IEnumerable<MonoBehaviour> Live() => behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToArray();

        static IEnumerable<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        /// <summary>
        /// Rigidbodies move by their velocity; two colliders, one with a rigidbody, that first
        /// overlap send OnCollisionEnter to the behaviours of both objects.
        /// </summary>
        static void Physics()
        {
            foreach (var body in Active<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
            var colliders = Active<Collider>().ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.reach + b.reach) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        Collide(a, b);
                        Collide(b, a);
                    }
                }
        }

        static void Collide(Collider self, Collider other)
        {
            var collision = new Collision { gameObject = other.gameObject, other = other };
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(b, "OnCollisionEnter", collision);
        }

        internal static void Add(MonoBehaviour b)
        {
            // Unity's serializer gives a behaviour's serializable fields an instance.
            foreach (var f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(b) == null && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(b, Activator.CreateInstance(f.FieldType));
            behaviours.Add(b);
            if (b.gameObject.activeInHierarchy) Send(b, "Awake");
        }

        /// <summary>Cancels the owner's invokes of that method, or all of them for null.</summary>
        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (var i in invokes)
                if (i.owner == owner && (method == null || i.method == method)) i.cancelled = true;
        }

        internal static void Step(Routine r)
        {
            if (r.owner.destroyed || !r.steps.MoveNext()) return;
            r.wake = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frameCount;
            routines.Add(r);
        }

        /// <summary>Calls a script's method by name, as Unity's messages do; an error is logged and play goes on.</summary>
        static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        /// <summary>Destroys an object, its components, and a game object's children.</summary>
        internal static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var child in objects.Where(o => o.transform.parent == go.transform).ToArray()) Remove(child);
                foreach (var c in go.components) Remove(c);
                objects.Remove(go);
            }
            obj.destroyed = true;
            if (obj is MonoBehaviour b)
            {
                behaviours.Remove(b);
                Cancel(b, null);
                routines.RemoveAll(r => r.owner == b);
            }
        }

        /// <summary>Destroys every object, as a scene load does.</summary>
        internal static void Clear()
        {
            foreach (var o in objects.ToArray()) Remove(o);
            destroys.Clear();
            touching.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        internal static KeyCode down;

        /// <summary>The device tilt; the host sets it.</summary>
        public static Vector3 acceleration { get; set; }

        /// <summary>True in the one frame after the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Screen
    {
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 480;
    }

    public enum AndroidActivityIndicatorStyle { DontShow, Large }

    public static class Handheld
    {
        public static AndroidActivityIndicatorStyle activityIndicatorStyle { get; private set; }
        /// <summary>Set by StartActivityIndicator; the host reads and may clear it.</summary>
        public static bool activityIndicatorStarted { get; set; }

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => activityIndicatorStyle = style;
        public static void StartActivityIndicator() => activityIndicatorStarted = true;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        /// <summary>Set by Quit; the host reads and may clear it.</summary>
        public static bool quitRequested { get; set; }

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => SceneManager.pending = index;
        public static void LoadLevel(string name) => SceneManager.pending = SceneManager.IndexOf(name);
        public static void Quit() => quitRequested = true;
    }

    /// <summary>Kept for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;

        public static void Save()
        {
            // Nothing to write: the values live in memory for the life of the process.
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The file under the Resources folder beside the program whose path without extension
        /// is path: a Texture2D for an image, an AudioClip for a sound, a Font for a font; else null.
        /// </summary>
        public static Object Load(string path)
        {
            var root = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = Directory.Exists(root) ? Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories)
                .FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/') == path) : null;
            var name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file)?.ToLowerInvariant())
            {
                case ".png": case ".jpg": return new Texture2D { name = name };
                case ".wav": case ".ogg": case ".mp3": return new AudioClip { name = name };
                case ".ttf": case ".otf": return new Font { name = name };
                default: return null;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scenes the host registers, as the build settings list them.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int? pending;

        public static void Register(int index, string name, Action build) => scenes[index] = (name, build);

        internal static int IndexOf(string name) => scenes.First(s => s.Value.name == name).Key;

        /// <summary>Destroys every object and builds the scene now.</summary>
        public static void Load(int index)
        {
            pending = null;
            Engine.Clear();
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
        }

        internal static void LoadPending()
        {
            if (pending is int index) Load(index);
        }
    }
}
