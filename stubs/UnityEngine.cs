// Stand-in for the parts of the Unity engine (UnityEngine) that the game's scripts call. It keeps
// object state, texts and sounds only; nothing is rendered. Scene loading, frames and coroutines
// are run by StandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool _Destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a._Destroyed;
            bool bNull = b is null || b._Destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : false;

        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => Host.FindObjectOfType<T>();
    }

    public sealed class GameObject : Object
    {
        private bool _Active = true;
        internal readonly List<Component> _Components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Host.Register(this);
            AddComponent(typeof(Transform));
        }

        public Transform transform { get; internal set; }

        public GameObject gameObject => this;

        public bool activeSelf => _Active;

        public bool activeInHierarchy => _Active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            _Active = value;
            if (!wasActive && activeInHierarchy) Host.OnActivated(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) is null) AddComponent(require.m_Type0);
            }

            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;

            if (component is Transform newTransform)
            {
                // A RectTransform takes the place of the plain Transform, keeping its links.
                Transform old = transform;
                transform = newTransform;
                if (!(old is null))
                {
                    _Components.Remove(old);
                    old._Destroyed = true;
                    newTransform.position = old.position;
                    newTransform.SetParent(old.parent, false);
                    old.SetParent(null, false);
                    foreach (Transform child in old._Children.ToArray()) child.SetParent(newTransform, false);
                }
            }

            _Components.Add(component);
            Host.OnComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _Components)
                if (component is T found) return found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in _Components)
                if (type.IsInstanceOfType(component)) return component;
            return null;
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
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> _Children = new List<Transform>();

        public Vector3 position { get; set; }

        public Transform parent { get; private set; }

        /// <summary>
        /// worldPositionStays is ignored and position is one stored value that reparenting never
        /// changes, whereas Unity recomputes the local transform.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (!(parent is null)) parent._Children.Remove(this);
            parent = newParent;
            if (!(newParent is null)) newParent._Children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// aspect starts at a fixed 0.5625 and changes only when set, whereas Unity derives it from
        /// the screen or target size.
        /// </summary>
        public float aspect { get; set; } = 0.5625f;

        public static Camera main => Host.FindObjectOfType<Camera>();
    }

    public class LineRenderer : Component
    {
        private Vector3[] _Positions = new Vector3[0];

        public bool enabled { get; set; } = true;

        public int positionCount
        {
            get => _Positions.Length;
            set => Array.Resize(ref _Positions, value);
        }

        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, _Positions, Math.Min(positions.Length, _Positions.Length));
        }

        public Vector3 GetPosition(int index) => _Positions[index];
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets isPlaying and prints the name, and nothing clears isPlaying except Stop,
        /// whereas Unity plays the clip and clears isPlaying when a non-looping clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Host.Print("♪ " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, float> _Floats = new Dictionary<string, float>();

        public void SetFloat(string propertyName, float value) => _Floats[propertyName] = value;

        public float GetFloat(string propertyName) => _Floats.TryGetValue(propertyName, out float value) ? value : 0f;
    }

    public static class Resources
    {
        /// <summary>
        /// Finds Resources/&lt;path&gt;.png beside the program; only sprites are served.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Any type other than Sprite gives null, and only a file at Resources/<path>.png
            // beside the program is found, whereas Unity loads an asset of any type from its built
            // Resources.
            if (systemTypeInstance != typeof(Sprite) || !File.Exists(file)) return null;
            return new Sprite { name = Path.GetFileNameWithoutExtension(file) };
        }
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }

        /// <summary>
        /// PERSISTENT_DATA_PATH, when set, points the save folder elsewhere.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                // The folder comes from PERSISTENT_DATA_PATH or the user profile, and each read
                // creates it, whereas Unity gives a fixed platform folder.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cointycoon");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Quit only sets Host.QuitRequested, which ends Host.Wait early, whereas a built Unity
        /// player shuts down.
        /// </summary>
        public static void Quit() => Host.QuitRequested = true;

        public static void OpenURL(string url) => Host.Print("[OpenURL] " + url);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.KeyDown == key && key != KeyCode.None;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString());

        public static void LogError(object message) => Host.Error(message?.ToString());
    }

    public static class Random
    {
        private static System.Random _Random = new System.Random();

        public static float value => (float)_Random.NextDouble();

        public static int Range(int minInclusive, int maxExclusive) =>
            minInclusive >= maxExclusive ? minInclusive : _Random.Next(minInclusive, maxExclusive);

        public static void InitState(int seed) => _Random = new System.Random(seed);
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) => (float)Math.Sin(f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _Seconds;

        public WaitForSeconds(float seconds) { _Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _Owner;
        internal IEnumerator _Routine;
        internal long _ResumeFrame;
        internal long _ResumeTimeMs;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
