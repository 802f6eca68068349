// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.SocialPlatforms):
// the objects, components and engine services that src/ calls, and Engine, a plain player loop on
// simulated time that the example host drives. It is not Unity; shared/standin.md says what it does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the parts of Unity that the game scripts call, driven by Engine, a static loop on
    /// fixed simulated time. Constructing a GameObject registers it in Engine.objects, and
    /// AddComponent and Copy pass each new script to Engine.Created for Awake. Each Engine.Frame
    /// runs Start, the host's input, Update, invokes, coroutines, tweens and trigger checks, then
    /// applies queued destroys and any pending scene load. The host sets buildList and sceneBuilder
    /// before loading a scene, and Reset clears the static state between runs.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object target)
        {
            if (!Gone(target)) Engine.destroyQueue.Add(target);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be passed: a component throws InvalidCastException here,
            // whereas Unity clones the component's object and returns the copy's matching
            // component.
            GameObject copy = ((GameObject)(Object)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent and no pending Awake runs,
        /// unlike Unity's SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Created(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        /// <summary>Active objects only, as in Unity.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls the method on every script of this object that has it.</summary>
        public void SendMessage(string methodName) => Engine.Send(this, methodName, null);

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                Engine.Created(clone);
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Clone()
        {
            var clone = (Component)MemberwiseClone();
            clone.started = false;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// The parent's world position is simply added: parent rotation and scale are ignored,
        /// unlike Unity's transform hierarchy.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 right
        {
            get
            {
                double z = rotation.eulerAngles.z * Math.PI / 180;
                return new Vector3((float)Math.Cos(z), (float)Math.Sin(z), 0);
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Camera : Behaviour
    {
        public float aspect;
        /// <summary>
        /// Takes the first active object that has a Camera, whereas Unity's Camera.main looks for
        /// the camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        // World x, y map one to one onto screen x, y.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public int sortingOrder;
        public Sprite sprite;
        public bool flipX;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Print("particles: " + name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake;
        public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }

        public void Play()
        {
            if (clip != null) Engine.Print("sound: " + clip.name);
        }

        public void Stop()
        {
            if (clip != null) Engine.Print("sound stopped: " + clip.name);
        }
    }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// The rect and pivot are ignored, unlike Unity, which cuts the sprite from that area of
        /// the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are dropped, whereas Unity's Rect keeps x, y, width and height.
        /// </summary>
        public Rect(float x, float y, float width, float height) { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>Kept as Euler angles in degrees, each from 0 to 360.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = new Vector3(Mathf.Repeat(euler.x, 360), Mathf.Repeat(euler.y, 360), Mathf.Repeat(euler.z, 360)) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
        public static float PingPong(float t, float length) => length - Math.Abs(Repeat(t, length * 2) - length);

        /// <summary>The shortest signed difference from current to target, from -180 to 180.</summary>
        public static float DeltaAngle(float current, float target)
        {
            float delta = Repeat(target - current, 360);
            return delta > 180 ? delta - 360 : delta;
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.pointer;
        public static bool GetKeyUp(KeyCode key) => Engine.keyUp == key;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed step of FrameLength scaled by timeScale, whereas Unity measures the real time of
        /// the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameLength * timeScale;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string identifier = "com.example.atmvending";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName => Engine.scene;
        public static void LoadLevel(string name) => Engine.Load(name);
        public static void OpenURL(string url) => Engine.Print("url: " + url);

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : string.Empty;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
        public static IEnumerable<KeyValuePair<string, object>> All => values;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    /// <summary>
    /// The stand-in's player loop. The host registers the build list and a builder for each scene,
    /// then runs frames of FrameLength simulated seconds.
    /// </summary>
    public static class Engine
    {
        public const float FrameLength = 0.02f;
        public static TextWriter output = Console.Out;
        public static string[] buildList = new string[0];
        /// <summary>Creates the named scene's objects; the host sets it.</summary>
        public static Action<string> sceneBuilder;
        public static Vector3 pointer;
        public static KeyCode? keyUp;
        public static bool quit;
        public static string scene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static List<Component> toWake;
        static string pendingScene, lastLog;
        internal static double time;
        static int frame;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Clears the run: the scene, time, input, PlayerPrefs and the stand-ins' own state.</summary>
        public static void Reset()
        {
            objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); touching.Clear();
            DG.Tweening.Tween.running.Clear();
            PlayerPrefs.DeleteAll();
            UnityEngine.Advertisements.Advertisement.initialized = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Time.timeScale = 1;
            time = 0; frame = 0; quit = false; keyUp = null; scene = pendingScene = lastLog = null;
        }

        public static void Print(string line) => output.WriteLine(line);

        /// <summary>A message equal to the one just before is not printed again.</summary>
        internal static void Log(string message)
        {
            if (message == lastLog) return;
            lastLog = message;
            Print("log: " + message);
        }

        /// <summary>Runs game code as Unity does: an exception is printed and the frame goes on.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException { InnerException: not null } t) e = t.InnerException;
                Print("exception: " + e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Load(string name)
        {
            if (buildList.Contains(name)) pendingScene = name;
            else Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        static void Call(Component target, string name, object argument = null)
        {
            var method = Method(target.GetType(), name);
            if (method != null) Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument }));
        }

        internal static void Send(GameObject target, string name, object argument)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                if (!script.destroyed) Call(script, name, argument);
        }

        /// <summary>Awake at once, or once the scene being built has all its objects.</summary>
        internal static void Created(Component component)
        {
            if (!(component is MonoBehaviour)) return;
            if (toWake != null) toWake.Add(component);
            else Call(component, "Awake");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            coroutine.frame = frame;
            bool more = false;
            Guard(() => more = coroutine.routine.MoveNext());
            if (!more) coroutines.Remove(coroutine);
            else coroutine.resumeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => !s.destroyed && s.enabled).ToList();

        static void RunStarts()
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        /// <summary>
        /// One frame: Start for new scripts, the host's input, Update, then time moves on for
        /// invokes, coroutines and tweens, triggers are found, and destroys and a scene load take
        /// effect.
        /// </summary>
        public static void Frame(Action input = null)
        {
            frame++;
            RunStarts();
            if (input != null) Guard(input);
            foreach (var script in Scripts().Where(s => s.started)) Call(script, "Update");
            keyUp = null;
            float delta = Time.deltaTime;
            time += delta;
            foreach (var due in invokes.Where(i => time + 1e-6 >= i.at).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.destroyed) Call(due.owner, due.method);
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.owner.destroyed) coroutines.Remove(coroutine);
                else if (coroutine.frame != frame && time + 1e-6 >= coroutine.resumeAt) Step(coroutine);
            }
            DG.Tweening.Tween.StepAll(delta);
            Triggers();
            foreach (var target in destroyQueue.ToList()) Remove(target);
            destroyQueue.Clear();
            if (pendingScene != null) Switch();
        }

        static void Remove(Object target)
        {
            if (target is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)target;
            gameObject.transform.parent = null;
            foreach (var o in Tree(gameObject).ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject root) => new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        static void Switch()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) Remove(root);
            invokes.Clear(); coroutines.Clear(); touching.Clear();
            scene = name;
            Print("scene: " + name);
            toWake = new List<Component>();
            sceneBuilder?.Invoke(name);
            var waking = toWake;
            toWake = null;
            foreach (var script in waking) Call(script, "Awake");
            RunStarts();
        }

        /// <summary>Sends trigger messages when two enabled boxes of one kind start to overlap.</summary>
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .Where(c => c is Collider { enabled: true } || c is Collider2D { enabled: true }).ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Component a = colliders[i], b = colliders[j];
                    // Any two enabled boxes of one kind count here, whereas Unity also needs one
                    // of them marked isTrigger and a Rigidbody on one. OnTriggerStay and
                    // OnTriggerExit are never sent.
                    if (a is Collider != b is Collider || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    string message = a is Collider ? "OnTriggerEnter" : "OnTriggerEnter2D";
                    Send(a.gameObject, message, b);
                    Send(b.gameObject, message, a);
                }
            touching = now;
        }

        static Vector2 Size(Component c) => c is BoxCollider box ? new Vector2(box.size.x, box.size.y) : ((BoxCollider2D)c).size;

        static bool Overlap(Component a, Component b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            Vector2 sa = Size(a), sb = Size(b);
            // Box sizes are used unscaled and centred on the transform, whereas Unity scales a
            // collider by its transform.
            return Math.Abs(pa.x - pb.x) < (sa.x + sb.x) / 2 && Math.Abs(pa.y - pb.y) < (sa.y + sb.y) / 2;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(Engine.buildList[sceneBuildIndex]);
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Only here so that the namespace exists; src/ names it and uses nothing in it.</summary>
    public interface ISocialPlatform { }
}
