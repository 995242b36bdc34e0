// Stand-in for the Unity engine's core (namespace UnityEngine): objects and components, the frame
// life cycle, time, input, scenes, resources and saved preferences. It is not an engine: it holds
// only what the game's scripts call, plus the few members that the runner in example/ needs to
// drive it (Engine, Resources.Register, Application.levelToLoad, PlayerPrefs.saved, the Input
// fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        // Copies a game object with its children and components; references among them point at
        // the copies. Other assets are shared, as the engine shares them.
        public static Object Instantiate(Object original) =>
            original is GameObject g ? Engine.Copy(g) : original;

        // Only components are destroyed here (the tween stand-in removes its own).
        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here: the component leaves the object's list
            // immediately, while Unity defers destroying it until after the current update loop.
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public GUITexture guiTexture => GetComponent<GUITexture>();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            Engine.Wake(this);
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Calls the named method, private ones included, on every behaviour of this object.
        public void SendMessage(string methodName, object value)
        {
            // An object with no matching method gets no error here, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (var b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
        }

        /// <summary>
        /// Only an exact name matches, and the first match in creation order wins; Unity also
        /// accepts a path such as "parent/child".
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Camera camera => gameObject.GetComponent<Camera>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal List<(double due, IEnumerator routine)> routines = new List<(double, IEnumerator)>();
        internal List<(double due, string method)> invokes = new List<(double, string)>();

        // Runs the routine at once up to its first yield; WaitForSeconds resumes it after that much
        // scaled time, anything else on the next frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // Nothing is returned here, unlike Unity, whose StartCoroutine returns a Coroutine
            // handle.
            if (!routine.MoveNext()) return;
            double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((Time.now + wait, routine));
        }

        public void Invoke(string methodName, float time) => invokes.Add((Time.now + time, methodName));

        /// <summary>
        /// Writes to standard error here; Unity's print sends the message to the Debug.Log console.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = Vector3.one;

        // Scale is not applied down the hierarchy: a child sits at its parent's position plus its
        // rotated local offset.
        public Vector3 position
        {
            get => parent == null ? localPos : parent.position + parent.rotation * localPos;
            set => localPos = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }

        public Quaternion rotation
        {
            get => parent == null ? localRot : parent.rotation * localRot;
            set => localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 up => rotation * Vector3.up;

        // A new parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here at 1280 by 720 unless set, while Unity reports the real screen's
        /// size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// Only the four arrow keys exist here; Unity's KeyCode has a value for every key and button.
    /// </summary>
    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    // The runner sets the fields each frame; the queries answer from them as the engine would.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool mouseHeldBefore;
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool multiTouchEnabled;

        public static int touchCount => touches.Length;
        /// <summary>
        /// Only button 0 is ever held here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseHeldBefore;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseHeldBefore;
        public static bool GetKey(KeyCode key) => keys.Contains(key);

        /// <summary>
        /// Only Horizontal answers here, jumping straight to -1, 0 or 1 from the arrow keys;
        /// Unity's default axis also reads A and D and eases toward the target. Any other name
        /// gives 0 here, where Unity has a Vertical axis and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName != "Horizontal" ? 0 :
            (keys.Contains(KeyCode.RightArrow) ? 1 : 0) - (keys.Contains(KeyCode.LeftArrow) ? 1 : 0);
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        // The scene that LoadLevel asked for in this frame; the runner opens it at the frame's end.
        public static string levelToLoad;
        /// <summary>
        /// Always false here; Unity gives true when running inside the editor.
        /// </summary>
        public static bool isEditor => false;

        public static void LoadLevel(string name) => levelToLoad = name;
        public static void OpenURL(string url) => Console.WriteLine("open url " + url);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.TryGetValue(path, out var a) ? a : null;

        // A game object registered here leaves the scene and becomes an asset to copy.
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g) Engine.Detach(g);
            assets[path] = asset;
        }
    }

    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static int GetInt(string key) => saved.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => saved.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetString(string key, string value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    // The engine's part that the runner drives: the scene's objects and one frame of the life cycle.
    public static class Engine
    {
        public const double frameTime = 0.02;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Back to a fresh start: no scene, time zero and running, nothing pressed, full volume.
        public static void Reset()
        {
            Clear();
            Time.now = 0;
            Time.timeScale = 1;
            Input.mouseHeld = Input.mouseHeldBefore = false;
            Input.touches = new Touch[0];
            Input.keys.Clear();
            AudioListener.volume = 1;
            Application.levelToLoad = null;
        }

        // Destroys every object of the scene.
        public static void Clear()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
            }
            objects.Clear();
        }

        public static void Frame()
        {
            Time.deltaTime = (float)(frameTime * Time.timeScale);
            Time.now += frameTime * Time.timeScale;
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (var b in Behaviours())
            {
                var invokes = b.invokes;
                b.invokes = invokes.Where(i => !Due(i.due)).ToList();
                foreach (var i in invokes.Where(i => Due(i.due))) Call(b, i.method, null);
                var routines = b.routines;
                b.routines = routines.Where(r => !Due(r.due)).ToList();
                foreach (var r in routines.Where(r => Due(r.due))) b.StartCoroutine(r.routine);
            }
            GUI.BeginFrame();
            Each("OnGUI");
            Input.mouseHeldBefore = Input.mouseHeld;
        }

        static bool Due(double time) => time <= Time.now + 1e-6;

        static void Each(string method)
        {
            Starts();
            foreach (var b in Behaviours()) Call(b, method, null);
        }

        // Start runs before a behaviour's first update, also for those that Start itself makes.
        static void Starts()
        {
            for (var due = Behaviours().Where(b => !b.started).ToList(); due.Count > 0;
                 due = Behaviours().Where(b => !b.started).ToList())
            {
                foreach (var b in due.Where(b => b && b.gameObject.activeInHierarchy))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()
                .Where(b => b && b.gameObject.activeInHierarchy);

        internal static void Call(MonoBehaviour b, string name, object argument)
        {
            if (!b || !b.gameObject.activeInHierarchy) return;
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (argument == null ? 0 : 1));
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                var result = m.Invoke(b, argument == null ? null : new[] { argument });
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
            }
        }

        // Awake, once, for each behaviour of the scene that is active in the hierarchy.
        internal static void Wake(GameObject root)
        {
            if (!root.inScene || !root.activeInHierarchy) return;
            foreach (var b in root.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            foreach (var child in root.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Detach(GameObject root)
        {
            root.inScene = false;
            objects.Remove(root);
            foreach (var child in root.transform.children) Detach(child.gameObject);
        }

        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(original, null, map);
            foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
            Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            map[original] = copy;
            if (!original.activeSelf) copy.SetActive(false);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Skip(1))
            {
                var clone = (Component)c.ShallowCopy();
                if (clone is MonoBehaviour b)
                {
                    b.awoken = b.started = false;
                    b.routines = new List<(double, IEnumerator)>();
                    b.invokes = new List<(double, string)>();
                }
                map[c] = copy.Attach(clone);
            }
            foreach (var child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Points the copy's references to objects of the copied tree at their copies.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            if (c is Transform) return;
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy))
                        f.SetValue(c, copy);
        }
    }
}
