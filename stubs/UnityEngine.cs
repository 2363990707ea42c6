// Stand-in for the Unity engine (UnityEngine): only the members that the game scripts, the host and
// the tests call. There is no renderer, audio device or touch screen: the host builds each scene's
// objects, runs frames through Engine on simulated time and sets the pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        public string name;
        internal bool destroyed;

        public int GetInstanceID () { return id; }

        /// <summary>Marks an object that is not a scene object (a texture) as gone.</summary>
        public static void Destroy (Object obj) { obj.destroyed = true; }

        public static void DontDestroyOnLoad (Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component> ();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        /// <summary>Naming typeof(RectTransform) gives the object a RectTransform, as a UI object has.</summary>
        public GameObject (string name, params Type[] components)
        {
            this.name = name;
            transform = Attach (components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ());
            Engine.objects.Add (this);
        }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        T Attach<T> (T component) where T : Component
        {
            component.gameObject = this;
            components.Add (component);
            return component;
        }

        /// <summary>Awake comes before the next frame, once the object is active.</summary>
        public T AddComponent<T> () where T : Component, new()
        {
            // Unlike the engine, which runs Awake inside AddComponent when the object is active,
            // this only attaches the script. Awake waits for Engine.Wake, reached from a scene
            // load, SetActive or the next Step.
            return Attach (new T ());
        }

        public T GetComponent<T> ()
        {
            return components.OfType<T> ().FirstOrDefault ();
        }

        /// <summary>
        /// The engine also sends OnEnable on activation. This stub sends no OnEnable: it sends
        /// Awake only to scripts that have not had it, and OnDisable to awake scripts when the
        /// object stops being active in the hierarchy.
        /// </summary>
        public void SetActive (bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was && !activeInHierarchy) {
                foreach (var b in Engine.BehavioursUnder (this).Where (b => b.awake))
                    Engine.Call (b, "OnDisable");
            } else if (!was && activeInHierarchy) {
                Engine.Wake ();
            }
        }

        /// <summary>Active objects only, as in the engine.</summary>
        public static GameObject Find (string name)
        {
            // This matches the whole name only. The engine's Find also accepts a path such as a/b,
            // which here finds nothing unless some object carries that exact name.
            return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: the engine sends OnEnable and OnDisable when it changes, but here it only
        /// gates Start and Update in Engine.Step.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void Invoke (string methodName, float time)
        {
            Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, at = Time.time + time });
        }

        public Coroutine StartCoroutine (string methodName)
        {
            return StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
        }

        /// <summary>Runs to its first yield at once, as in the engine.</summary>
        public Coroutine StartCoroutine (IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Advance (c);
            return c;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3 (1, 1, 1);
        public Vector3 eulerAngles;

        /// <summary>Setting the parent keeps the world position, as the engine does.</summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }

        /// <summary>
        /// The world position is the parent's position plus the local one. Unlike the engine,
        /// parent rotation and scale are not applied, so localScale and eulerAngles move nothing.
        /// </summary>
        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera on an object tagged "MainCamera".</summary>
        public static Camera main {
            // The engine also skips disabled cameras; here the Camera's enabled flag is never
            // read, only whether its object is active.
            get { return Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
        }

        // The screen maps to the world 1:1 in x and y; z passes through.
        public Vector3 WorldToScreenPoint (Vector3 position) { return position; }
        public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>No audio device: a source only keeps its volume and counts its plays.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public int plays;

        public void Play () { plays++; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2 (float x, float y) { this.x = x; this.y = y; }

        public static float Distance (Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

        /// <summary>Approximate, as in the engine: equal when less than 1e-5 apart.</summary>
        public static bool operator == (Vector3 a, Vector3 b) { return Distance (a, b) < 1e-5f; }
        public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals (object other) { return other is Vector3 v && v == this; }
        public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }

        public static float Distance (Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
        }

        /// <summary>t is clamped to 0..1.</summary>
        public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp (t, 0f, 1f);
            return a + (b - a) * t;
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
        public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
        public static float Abs (float f) { return Math.Abs (f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random ();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range (int min, int max) { return random.Next (min, max); }
    }

    public static class Debug
    {
        public static void Log (object message) { Console.WriteLine (message); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at one thirtieth of a second, so every simulated frame has the same length, where
        /// the engine measures each real frame.
        /// </summary>
        public static readonly float deltaTime = 1f / 30;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values, where the engine reports the real screen or window size.
        /// </summary>
        public static readonly int width = 480;
        public static readonly int height = 800;
    }

    public static class Input
    {
        /// <summary>Set by the host: the pointer, in screen (= world) units.</summary>
        public static Vector3 mousePosition;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel (string name) { Engine.pendingLevel = name; }

        // No browser here: the address is printed.
        public static void OpenURL (string url) { Console.WriteLine ("OpenURL: " + url); }
    }

    /// <summary>Kept in memory; Load and Save keep them in a file between runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
        static string file;

        public static bool HasKey (string key) { return values.ContainsKey (key); }
        public static int GetInt (string key) { return values.TryGetValue (key, out var v) && v is int i ? i : 0; }
        public static float GetFloat (string key) { return values.TryGetValue (key, out var v) && v is float f ? f : 0; }
        public static string GetString (string key) { return values.TryGetValue (key, out var v) && v is string s ? s : ""; }
        public static void SetInt (string key, int value) { values [key] = value; }
        public static void SetFloat (string key, float value) { values [key] = value; }
        public static void SetString (string key, string value) { values [key] = value; }
        public static void DeleteAll () { values.Clear (); }

        /// <summary>Lines of type, key and value, tab-separated.</summary>
        public static void Load (string path)
        {
            file = path;
            values.Clear ();
            if (!File.Exists (path))
                return;
            foreach (var line in File.ReadAllLines (path)) {
                var p = line.Split ('\t');
                values [p [1]] = p [0] == "int" ? int.Parse (p [2], CultureInfo.InvariantCulture)
                    : p [0] == "float" ? float.Parse (p [2], CultureInfo.InvariantCulture) : (object)p [2];
            }
        }

        /// <summary>
        /// Writes only after Load has named a file, and only when called (Engine.Quit calls it);
        /// the engine keeps prefs in its own platform store.
        /// </summary>
        public static void Save ()
        {
            if (file != null)
                File.WriteAllLines (file, values.Select (kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
                    + "\t" + kv.Key + "\t" + Convert.ToString (kv.Value, CultureInfo.InvariantCulture)));
        }
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] pixels;

        /// <summary>
        /// format and mipmap are ignored: the pixels always take three bytes each, start black and
        /// have no mip chain.
        /// </summary>
        public Texture2D (int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>There is no renderer: the screen reads as blank (black) pixels, which the texture already holds.</summary>
        public void ReadPixels (Rect source, int destX, int destY) { }

        /// <summary>
        /// Empty here, where the engine uploads the pixels to the graphics device.
        /// </summary>
        public void Apply () { }

        /// <summary>A real PNG: 8-bit RGB, rows unfiltered, zlib-compressed.</summary>
        public byte[] EncodeToPNG ()
        {
            var png = new MemoryStream ();
            png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream ();
            header.Write (BigEndian (width));
            header.Write (BigEndian (height));
            header.Write (new byte[] { 8, 2, 0, 0, 0 });
            Chunk (png, "IHDR", header.ToArray ());
            var data = new MemoryStream ();
            using (var z = new ZLibStream (data, CompressionLevel.Optimal, true)) {
                for (int y = height - 1; y >= 0; y--) { // the engine's rows start at the bottom
                    z.WriteByte (0);
                    z.Write (pixels, y * width * 3, width * 3);
                }
            }
            Chunk (png, "IDAT", data.ToArray ());
            Chunk (png, "IEND", new byte[0]);
            return png.ToArray ();
        }

        static byte[] BigEndian (int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

        static void Chunk (Stream png, string type, byte[] data)
        {
            png.Write (BigEndian (data.Length));
            byte[] body = System.Text.Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
            png.Write (body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body) {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            png.Write (BigEndian ((int)~crc));
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds (float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float at;
        internal bool endOfFrame;
    }

    /// <summary>
    /// The engine's part that the host drives: the objects of the open scene, scene loading, and
    /// frames (Awake, Start, Update, Invoke, coroutines) on simulated time.
    /// </summary>
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject> ();
        internal static readonly List<Pending> invokes = new List<Pending> ();
        static readonly List<Coroutine> routines = new List<Coroutine> ();
        internal static string pendingLevel;
        static int frame;

        /// <summary>Builds the objects of the named scene, as the scene file would hold them.</summary>
        public static Action<string> SceneBuilder;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static IEnumerable<MonoBehaviour> Behaviours {
            get { return objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ()); }
        }

        internal static IEnumerable<MonoBehaviour> BehavioursUnder (GameObject root)
        {
            return Behaviours.Where (b => IsUnder (b.gameObject, root));
        }

        static bool IsUnder (GameObject o, GameObject root)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
                if (t.gameObject == root)
                    return true;
            return false;
        }

        /// <summary>Loads a scene at once: the objects not kept by DontDestroyOnLoad go, the new ones wake.</summary>
        public static void LoadLevel (string name)
        {
            pendingLevel = null;
            foreach (var o in objects.Where (o => !o.kept).ToList ())
                Destroy (o);
            Application.loadedLevelName = name;
            SceneBuilder (name);
            Wake ();
        }

        /// <summary>
        /// The engine would also send OnDestroy to these scripts; only OnDisable is sent here.
        /// </summary>
        static void Destroy (GameObject o)
        {
            if (o.activeInHierarchy)
                foreach (var b in o.components.OfType<MonoBehaviour> ().Where (b => b.awake))
                    Call (b, "OnDisable");
            o.destroyed = true;
            objects.Remove (o);
        }

        /// <summary>Clears everything, kept objects too: a fresh start for a test.</summary>
        public static void Reset ()
        {
            Network.Close ();
            objects.ForEach (o => o.destroyed = true);
            objects.Clear ();
            invokes.Clear ();
            routines.Clear ();
            pendingLevel = null;
        }

        /// <summary>Awake for every script on an active object that has not had it.</summary>
        internal static void Wake ()
        {
            foreach (var b in Behaviours.Where (b => !b.awake && b.gameObject.activeInHierarchy)) {
                b.awake = true;
                Call (b, "Awake");
            }
        }

        /// <summary>Sends an engine message to every awake script of the open scene.</summary>
        internal static void Broadcast (string message)
        {
            foreach (var b in Behaviours.Where (b => b.awake && b.gameObject.activeInHierarchy))
                Call (b, message);
        }

        /// <summary>Calls the named method of a script, if it has one.</summary>
        public static object Call (MonoBehaviour b, string method, params object[] args)
        {
            var m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                args.Select (a => a.GetType ()).ToArray (), null);
            return m == null ? null : m.Invoke (b, args);
        }

        static bool Alive (MonoBehaviour b) { return !b.gameObject.destroyed; }

        internal static void Advance (Coroutine c)
        {
            routines.Remove (c);
            if (!c.routine.MoveNext ())
                return;
            object current = c.routine.Current;
            c.frame = frame + 1;
            c.endOfFrame = current is WaitForEndOfFrame;
            c.at = current is WaitForSeconds w ? Time.time + w.seconds : 0;
            if (current is WWW www)
                www.Wait ();
            routines.Add (c);
        }

        /// <summary>One frame.</summary>
        public static void Step ()
        {
            Network.Poll ();
            frame++;
            Time.time += Time.deltaTime;
            Wake ();
            foreach (var b in Behaviours.Where (b => b.awake && !b.started && b.enabled && b.gameObject.activeInHierarchy)) {
                b.started = true;
                Call (b, "Start");
            }
            // Each frame sends only Start and Update. LateUpdate, FixedUpdate and OnGUI, which the
            // engine also sends, are never called here.
            foreach (var b in Behaviours.Where (b => b.started && b.enabled && b.gameObject.activeInHierarchy && Alive (b)))
                Call (b, "Update");
            foreach (var p in invokes.Where (p => p.at <= Time.time).ToList ()) {
                invokes.Remove (p);
                if (Alive (p.owner))
                    Call (p.owner, p.method);
            }
            foreach (var c in routines.Where (c => !c.endOfFrame && c.frame <= frame && c.at <= Time.time).ToList ())
                if (Alive (c.owner))
                    Advance (c);
            foreach (var c in routines.Where (c => c.endOfFrame).ToList ())
                if (Alive (c.owner))
                    Advance (c);
            routines.RemoveAll (c => !Alive (c.owner));
            if (pendingLevel != null)
                LoadLevel (pendingLevel);
        }

        /// <summary>Lets simulated time pass.</summary>
        public static void Run (float seconds)
        {
            for (float t = 0; t < seconds; t += Time.deltaTime)
                Step ();
        }

        public static void Quit ()
        {
            Broadcast ("OnApplicationQuit");
            PlayerPrefs.Save ();
            Network.Close ();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The scripts name this namespace but use nothing in it.
    internal class Unused
    {
    }
}
