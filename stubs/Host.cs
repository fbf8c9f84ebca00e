// Stand-in for the Unity player loop: what the engine does around the scripts. It registers and
// loads scenes (Awake, then Start, in creation order), runs frames on a simulated clock (Update and
// coroutines), presses keys, delivers clicks and finds the loaded objects. The example and the
// tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.UI;

namespace StandIn
{
    public static class Host
    {
        /// <summary>
        /// One frame advances the clock by this much game time.
        /// </summary>
        public const long FrameMs = 100;

        private static readonly Dictionary<string, Action> _Scenes = new Dictionary<string, Action>();
        private static readonly List<GameObject> _Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _Behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> _Awoken = new HashSet<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> _Started = new HashSet<MonoBehaviour>();
        private static readonly List<Coroutine> _Coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> _Messages = new Dictionary<(Type, string), MethodInfo>();
        private static bool _Building;
        private static string _PendingScene;

        /// <summary>
        /// Where the game's log, sounds and links are printed; the console when null.
        /// </summary>
        public static TextWriter Output;

        /// <summary>
        /// Every error logged and every exception thrown by a script.
        /// </summary>
        public static readonly List<string> Errors = new List<string>();

        public static long TimeMs { get; private set; }
        public static long Frame { get; private set; }
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; set; }
        internal static KeyCode KeyDown { get; private set; }

        public static IReadOnlyList<GameObject> Objects => _Objects;

        public static void Print(string line) => (Output ?? Console.Out).WriteLine(line);

        internal static void Error(string line)
        {
            Errors.Add(line);
            Print("[Error] " + line);
        }

        public static void RegisterScene(string name, Action builder) => _Scenes[name] = builder;

        internal static void RequestLoad(string name) => _PendingScene = name;

        /// <summary>
        /// Destroys the loaded scene, builds the named one, then calls Awake and Start.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in _Objects)
            {
                gameObject._Destroyed = true;
                foreach (Component component in gameObject._Components) component._Destroyed = true;
            }
            _Objects.Clear();
            _Behaviours.Clear();
            _Awoken.Clear();
            _Started.Clear();
            _Coroutines.Clear();
            _PendingScene = null;
            SceneName = name;

            _Building = true;
            try { _Scenes[name](); }
            finally { _Building = false; }

            foreach (MonoBehaviour behaviour in _Behaviours.ToArray()) TryAwake(behaviour);
            foreach (MonoBehaviour behaviour in _Behaviours.ToArray()) TryStart(behaviour);
        }

        /// <summary>
        /// Advances the clock one step, then runs Start, Update and the coroutines that are due.
        /// </summary>
        public static void RunFrame()
        {
            TimeMs += FrameMs;
            Frame++;

            foreach (MonoBehaviour behaviour in _Behaviours.ToArray()) TryStart(behaviour);
            foreach (MonoBehaviour behaviour in _Behaviours.ToArray())
            {
                if (IsLive(behaviour) && _Started.Contains(behaviour)) Send(behaviour, "Update");
            }

            foreach (Coroutine coroutine in _Coroutines.ToArray())
            {
                if (!_Coroutines.Contains(coroutine)) continue;
                if (coroutine._Owner == null || !coroutine._Owner.gameObject.activeInHierarchy)
                    _Coroutines.Remove(coroutine);
                else if (coroutine._ResumeFrame <= Frame && coroutine._ResumeTimeMs <= TimeMs)
                    Step(coroutine);
            }

            KeyDown = KeyCode.None;
            if (_PendingScene != null) LoadScene(_PendingScene);
        }

        /// <summary>
        /// Runs frames for that much game time.
        /// </summary>
        public static void Wait(double seconds)
        {
            long frames = (long)Math.Ceiling(seconds * 1000 / FrameMs - 1e-9);
            for (long i = 0; i < frames && !QuitRequested; i++) RunFrame();
        }

        /// <summary>
        /// Holds the key down for the next frame and runs it.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            KeyDown = key;
            RunFrame();
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in _Objects)
                if (gameObject.name == name && gameObject.activeInHierarchy) return gameObject;
            foreach (GameObject gameObject in _Objects)
                if (gameObject.name == name) return gameObject;
            return null;
        }

        /// <summary>
        /// Clicks the named Button or Toggle (a toggle turns on). Returns why it was refused, or
        /// null once the click went through.
        /// </summary>
        public static string Click(string name)
        {
            GameObject target = Find(name);
            Selectable selectable = target == null ? null : target.GetComponent<Selectable>();
            if (selectable == null) return name + ": no such button";
            if (!target.activeInHierarchy) return name + ": hidden";
            if (!selectable.interactable) return name + ": not interactable";

            Guard(() =>
            {
                if (selectable is Button button) button.onClick.Invoke();
                else if (selectable is Toggle toggle) toggle.isOn = true;
            });
            return null;
        }

        internal static void Register(GameObject gameObject) => _Objects.Add(gameObject);

        internal static void OnComponentAdded(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) return;
            _Behaviours.Add(behaviour);
            if (!_Building) TryAwake(behaviour);
        }

        internal static void OnActivated(GameObject gameObject)
        {
            if (_Building) return;
            foreach (MonoBehaviour behaviour in _Behaviours.ToArray()) TryAwake(behaviour);
        }

        internal static T FindObjectOfType<T>() where T : UnityEngine.Object
        {
            foreach (GameObject gameObject in _Objects)
            {
                if (gameObject._Destroyed || !gameObject.activeInHierarchy) continue;
                T found = gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { _Owner = owner, _Routine = routine };
            _Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        private static void Step(Coroutine coroutine)
        {
            bool more = false;
            Guard(() => more = coroutine._Routine.MoveNext());
            if (!more)
            {
                _Coroutines.Remove(coroutine);
                return;
            }

            coroutine._ResumeFrame = Frame + 1;
            coroutine._ResumeTimeMs = coroutine._Routine.Current is WaitForSeconds wait
                ? TimeMs + (long)Math.Round(wait._Seconds * 1000)
                : 0;
        }

        private static bool IsLive(MonoBehaviour behaviour) =>
            behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        private static void TryAwake(MonoBehaviour behaviour)
        {
            if (behaviour == null || !behaviour.gameObject.activeInHierarchy || !_Awoken.Add(behaviour)) return;
            Send(behaviour, "Awake");
        }

        private static void TryStart(MonoBehaviour behaviour)
        {
            if (!IsLive(behaviour) || !_Awoken.Contains(behaviour) || !_Started.Add(behaviour)) return;
            Send(behaviour, "Start");
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!_Messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                _Messages[(type, message)] = method;
            }
            if (method != null) Guard(() => method.Invoke(behaviour, null));
        }

        /// <summary>
        /// Like the engine, an exception in a script is logged and play goes on.
        /// </summary>
        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Exception inner = exception is TargetInvocationException target ? target.InnerException : exception;
                Error(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
            }
        }
    }
}
