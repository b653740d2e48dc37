// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SocialPlatforms): only the
// members that src/ calls, and the few hooks by which example/ plays the engine's loop. It is the
// screen and the speaker: what a player would see or hear prints one line, and only on a change.
using System.Collections.Generic;
using System.Reflection;

// LevelSelection.cs names this namespace and uses nothing in it; a namespace needs a type to exist.
namespace UnityEngine.SocialPlatforms { class Unused { } }

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        public string name
        {
            get { return this is Component ? ((Component)this).gameObject.ownName : ownName; }
            set { ownName = value; }
        }

        /// <summary>
        /// Only a null reference tests false here; Unity also gives false for an object that has
        /// been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) { return (object)o != null; }
    }

    public class GameObject : Object
    {
        // Hook: the objects of the loaded scene, which the example builds, runs and clears.
        public static readonly List<GameObject> loaded = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            loaded.Add(this);
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf) Debug.Log(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        public Component GetComponent(System.Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>() { return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }

        /// <summary>
        /// The new component gets no Awake or OnEnable call here, unlike Unity, which calls them at
        /// once on an active object.
        /// </summary>
        public Component AddComponent(System.Type type)
        {
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        class Call { public MonoBehaviour target; public string method; public double due; }
        static readonly List<Call> pending = new List<Call>();

        public void Invoke(string methodName, float time)
        {
            pending.Add(new Call { target = this, method = methodName, due = Time.now + time });
        }

        public void CancelInvoke() { pending.RemoveAll(c => c.target == this); }

        public static void print(object message) { Debug.Log(message); }

        // Hook: runs the calls that are due, earliest first; those of objects no longer loaded are dropped.
        public static void RunDueInvokes()
        {
            for (Call next; (next = pending.Find(c => c.due <= Time.now)) != null;)
            {
                foreach (var c in pending) if (c.due < next.due) next = c;
                pending.Remove(next);
                if (!GameObject.loaded.Contains(next.target.gameObject)) continue;
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                next.target.GetType().GetMethod(next.method, flags).Invoke(next.target, null);
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = new Quaternion(Vector3.forward, Vector3.up);
        public Vector3 forward { get { return rotation.forward; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            var to = target.position;
            rotation = new Quaternion(new Vector3(to.x - position.x, to.y - position.y, to.z - position.z).normalized, worldUp);
        }

        // Moves along the transform's own axes, as the engine's default Space.Self does.
        public void Translate(Vector3 translation)
        {
            var r = rotation;
            position = position + r.right * translation.x + r.up * translation.y + r.forward * translation.z;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        internal Vector3 normalized
        {
            get { var m = (float)System.Math.Sqrt(x * x + y * y + z * z); return m == 0 ? this : this * (1 / m); }
        }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    // A rotation, held as the three axes it turns the world's axes into.
    public struct Quaternion
    {
        internal readonly Vector3 right, up, forward;

        internal Quaternion(Vector3 forward, Vector3 worldUp)
        {
            this.forward = forward;
            right = Vector3.Cross(worldUp, forward).normalized;
            up = Vector3.Cross(forward, right);
        }
    }

    public class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; }
        public static float timeScale = 1f;

        // Hook: a frame of realSeconds passes; game time moves by that much times timeScale.
        public static void Advance(float realSeconds)
        {
            deltaTime = realSeconds * timeScale;
            now += deltaTime;
        }
    }

    // Held in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        /// <summary>
        /// An empty body: the prefs live only in memory, while Unity writes them to storage here.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Application
    {
        static string levelAsked;
        // Hook: set while the example builds a scene, which prints nothing.
        public static bool isLoadingLevel;

        // The scene is replaced at the end of the frame, when the example takes it.
        public static void LoadLevel(string name) { levelAsked = name; }

        /// <summary>
        /// Prints the address instead of opening it, as Unity would.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("open " + url); }

        // Hook: the scene asked for since the last call, or null.
        public static string TakeLevelAsked()
        {
            var name = levelAsked;
            levelAsked = null;
            return name;
        }
    }

    /// <summary>
    /// Only Escape is defined, while Unity's KeyCode has a value for every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        // Hook: the key pressed in this frame, set by the example for one frame.
        public static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Unlike Unity, which logs every message, nothing prints while isLoadingLevel is set,
            // and output goes to standard output.
            if (!Application.isLoadingLevel) System.Console.WriteLine(message);
        }
    }

    public class AudioSource : Component
    {
        bool playing;

        public void Play()
        {
            playing = true;
            Debug.Log(name + " plays");
        }

        public void Stop()
        {
            if (playing) Debug.Log(name + " stops");
            playing = false;
        }
    }

    public class AnimationClip : Object { }

    public class AnimationState { public AnimationClip clip; }

    // Plays its clip from the start, as the engine's playAutomatically does.
    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        bool stopped;
        public AnimationClip clip;

        public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { clip = clip };
            if (this.clip == null) this.clip = clip;
        }

        public void Play()
        {
            stopped = false;
            Debug.Log(name + " plays " + clip.name);
        }

        public void Stop()
        {
            if (!stopped && clip != null) Debug.Log(name + " animation stops");
            stopped = true;
        }
    }

    public class Collider : Component { }

    public class Texture : Object { }

    public class Material : Object
    {
        Texture texture;
        public Texture mainTexture
        {
            get { return texture; }
            set
            {
                if (value != texture) Debug.Log(name + " texture " + value.name);
                texture = value;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;
        public string text
        {
            get { return value; }
            set
            {
                if (value != this.value) Debug.Log(name + ": " + value);
                this.value = value;
            }
        }
    }

    /// <summary>
    /// A plain field, so values outside 0 to 1 stay as set; Unity clamps fillAmount to that range.
    /// </summary>
    public class Image : Component { public float fillAmount; }

    public class InputField : Component { public string text; }
}
