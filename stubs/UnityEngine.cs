// Stand-in for the Unity engine (UnityEngine and its UI, AI and SceneManagement parts): a plain
// engine with only the members the game's scripts call, so that they run outside Unity. Engine is
// the host's side of it: a scene table, the frame step and what is printed. No physics, renderer or
// navmesh solver is rebuilt: the host sends the physics messages, and facing is not kept.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<string> Output = new List<string>();
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static bool loading;
        static int pendingScene = -1;

        public static void Print(string line) { Output.Add(line); Console.WriteLine(line); }

        /// <summary>Forgets every object, pref, key and printed line, as a fresh start of the game.</summary>
        public static void Reset()
        {
            Objects.Clear(); Output.Clear(); PlayerPrefs.prefs.Clear(); Input.Held.Clear();
            pendingScene = -1; Time.time = 0; Time.timeScale = 1;
        }

        internal static void LoadScene(int index) { pendingScene = index; }

        /// <summary>One frame: a pending scene load, Start of new scripts, Update, then due destroys.</summary>
        public static void Step(float seconds = 1 / 30f)
        {
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                foreach (var go in Objects.ToArray()) if (!go.kept && go.transform.parent == null) go.Remove();
                loading = true;
                Scenes[index]();
                loading = false;
                foreach (var go in Objects.ToArray()) if (go.transform.parent == null) go.Wake();
                RemoveDestroyed();
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours()) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) b.Call("Update");
            RemoveDestroyed();
        }

        static void RemoveDestroyed()
        {
            foreach (var go in Objects.ToArray()) if (go.destroyAt <= Time.time) go.Remove();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in Objects) foreach (var c in go.components) if (c is MonoBehaviour m) list.Add(m);
            return list;
        }
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original) => Instantiate(original, (Transform)null);
        public static GameObject Instantiate(GameObject original, Transform parent) => Spawn(original, original.transform.position, original.transform.rotation, parent);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Spawn(original, position, rotation, null);

        static GameObject Spawn(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var copy = original.Copy(parent);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!Engine.loading) copy.Wake();
            return copy;
        }

        /// <summary>Removes a GameObject at the end of the frame, or once t seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only GameObjects are accepted: passing a component fails the cast here, whereas
            // Unity removes just that component.
            var go = (GameObject)obj;
            go.destroyAt = Math.Min(go.destroyAt, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        /// <summary>The components of type T on active objects, in the order the objects were made.</summary>
        public static T[] FindObjectsOfType<T>()
        {
            var found = new List<T>();
            foreach (var go in Engine.Objects) if (go.activeInHierarchy) foreach (var c in go.components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        internal Object CloneObject() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal float destroyAt = float.PositiveInfinity;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            // Activation only runs Awake on scripts not yet woken. Unity also sends OnEnable here,
            // and OnDisable on hiding, which this stub never calls.
            activeSelf = value;
            if (Engine.loading) return;
            Engine.Print(name + (value ? " shown" : " hidden"));
            if (value) Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!Engine.loading) Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T found) return found;
            return default;
        }

        /// <summary>Calls the named method on every script of this object, disabled ones too.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A name no script defines is dropped silently here, while Unity by default logs an
            // error for a message with no receiver.
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m) m.Call(methodName, value == null ? new object[0] : new[] { value });
        }

        /// <summary>
        /// Compares the whole name only; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.Find(go => go.name == name && go.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag)
        {
            var found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
            => Engine.Objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();

        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; m.Call("Awake"); }
            foreach (var child in transform.children.ToArray()) child.gameObject.Wake();
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var k = (Component)c.CloneObject();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                copy.components.Add(k);
            }
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            if (!Engine.Objects.Remove(this)) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.Remove();
            foreach (var c in components) if (c is MonoBehaviour m && m.awoken) m.Call("OnDestroy");
            transform.SetParent(null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Call(string methodName, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var method in GetType().GetMethods(flags))
                if (method.Name == methodName && method.GetParameters().Length == args.Length)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
        }
    }

    public class Transform : Component
    {
        Vector3 _position;
        public Quaternion rotation;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>World position; moving a transform moves its children with it.</summary>
        public Vector3 position
        {
            get => _position;
            set
            {
                var delta = value - _position;
                _position = value;
                foreach (var child in children) child.position = child.position + delta;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
        public void LookAt(Transform target) { }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            var d = target - current;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + d.x * f, current.y + d.y * f, current.z + d.z * f);
        }
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Quaternion { }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    /// <summary>The editor's scene-view lines, printed instead of drawn.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) => Engine.Print($"Gizmo line {from} -> {to} {color}");
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and cleared by Engine.Reset. Unity writes prefs to disk, so there
        /// they outlast a restart.
        /// </summary>
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) { prefs[key] = value; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message.ToString());
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The keys the host holds down.</summary>
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => Held.Contains(key);
    }

    public static class Application
    {
        /// <summary>
        /// Only prints, and the program keeps running, where a Unity player would close.
        /// </summary>
        public static void Quit() => Engine.Print("Application quit");
        public static void OpenURL(string url) => Engine.Print("Open URL " + url);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    /// <summary>No clip is played here: the animation calls are taken and dropped.</summary>
    public class Animator : Behaviour
    {
        public bool applyRootMotion;
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }
        public void ResetTrigger(string name) { }
        public void Play(string stateName, int layer, float normalizedTime) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public void Play() => Engine.Print("Sound " + gameObject.name + " plays");
        public void Stop() => Engine.Print("Sound " + gameObject.name + " stops");
        public void PlayOneShot(AudioClip clip) => Engine.Print("Sound " + clip?.name + " plays once");
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class Sprite : Object { }
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    /// <summary>Prints each new text, as the player would read it.</summary>
    public class Text : Behaviour
    {
        string value;
        public string text
        {
            get => value;
            set
            {
                if (this.value != value && !Engine.loading) Engine.Print(gameObject.name + ": " + value);
                this.value = value;
            }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Drops every object not kept and builds the scene of that index on the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Print("Loading scene " + sceneBuildIndex);
            Engine.LoadScene(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight toward its destination at its speed; no navmesh is solved.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            // Always true here; Unity returns false for an agent that is not on a navmesh.
            return true;
        }

        void Update()
        {
            if (hasDestination && !isStopped)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
