// Stand-in for the Unity engine's player loop: the object lifecycle (Awake, OnEnable, Start,
// FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke and the end-of-frame
// Destroy, at 60 frames a second (or Application.targetFrameRate). Step, Reset and Report are the
// stand-in's own hooks for the start and the tests; Unity has no API for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>One frame: Application.targetFrameRate's, else 60 a second.</summary>
        public static float FrameTime
        {
            get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
        }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        /// <summary>Every object that has not been destroyed.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>The names from the root down to the object, joined by '/'.</summary>
        public static string PathOf(GameObject g)
        {
            return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
        }

        /// <summary>Destroys everything without callbacks and sets time, input and quitting back.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            toDestroy.Clear();
            Errors.Clear();
            Time.Reset();
            Input.Reset();
            Application.quitRequested = false;
            Application.targetFrameRate = -1;
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.Advance();
            Input.NextFrame();
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (!mb.started && mb.live)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine)
                        mb.StartCoroutine(routine);
                }
            }
            // FixedUpdate and the physics step run once per frame with that frame's deltaTime,
            // whereas Unity runs them zero or more times a frame at fixedDeltaTime; this loop
            // never reads the fixedDeltaTime field.
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            Each("Update");
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner)
                    Call(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.done && c.Ready)
                    c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            Each("LateUpdate");
            FlushDestroyed();
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.started && mb.live)
                    Call(mb, method);
            }
        }

        /// <summary>Carries out the Destroy calls made so far, as at the end of a frame.</summary>
        public static void FlushDestroyed()
        {
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (!o)
                return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy)
                    Activate(g, false);
                foreach (Transform child in g.transform.children.ToList())
                    DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToList())
                    DestroyComponent(c);
                g.transform.SetParent(null, false);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c)
                DestroyComponent(c);
            else
                o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.live)
                {
                    mb.live = false;
                    Call(mb, "OnDisable");
                }
                if (mb.awoken)
                    Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
                behaviours.Remove(mb);
            }
            if (!(c is Transform))
                c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        /// <summary>Runs Awake and OnEnable, or OnDisable, through an object tree that became active or inactive.</summary>
        internal static void Activate(GameObject g, bool on)
        {
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (on)
                    Wake(mb);
                else if (mb.live)
                {
                    mb.live = false;
                    mb.StopAllCoroutines();
                    Call(mb, "OnDisable");
                }
                else
                    mb.StopAllCoroutines();
            }
            foreach (Transform child in g.transform.children.ToList())
            {
                if (child.gameObject.activeSelf && !child.destroyed)
                    Activate(child.gameObject, on);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy)
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            Refresh(mb);
        }

        internal static void Refresh(MonoBehaviour mb)
        {
            if (!mb.awoken || mb.destroyed)
                return;
            bool on = mb.enabled && mb.gameObject.activeInHierarchy;
            if (on && !mb.live)
            {
                mb.live = true;
                Call(mb, "OnEnable");
            }
            else if (!on && mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable");
            }
        }

        /// <summary>Calls a method of that name, of any visibility, with no argument or the one given.</summary>
        public static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null)
                return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null)
                    break;
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Logs an exception thrown by a script, as the engine does, and goes on.</summary>
        public static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }

        /// <summary>The exceptions scripts have thrown since the start or the last Reset.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        internal static void Advance()
        {
            frameCount++;
            // Frame time is fixed by the frame rate rather than measured, so every frame advances
            // time by the same amount; in Unity, deltaTime is the real time the last frame took.
            unscaledDeltaTime = PlayerLoop.FrameTime;
            deltaTime = PlayerLoop.FrameTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = 0;
            frameCount = 0;
            timeScale = 1;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode
    {
        Backspace = 8,
        Escape = 27,
        X = 120,
        Menu = 319,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        /// <summary>The stand-in's own: the key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
        }
    }

    public static class Application
    {
        internal static bool quitRequested;
        /// <summary>Frames a second; -1, the device's own, is 60 here.</summary>
        public static int targetFrameRate = -1;

        /// <summary>The stand-in's own: true once Quit was called.</summary>
        public static bool QuitRequested
        {
            get { return quitRequested; }
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Errors go to the console just as Log output does, with nothing marking them as errors,
        /// whereas Unity logs them at error level.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/PATH.txt beside the program as a TextAsset.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!System.IO.File.Exists(file))
                return null;
            // Only Resources/PATH.txt files are read, and any T that TextAsset is not gives null;
            // Unity loads assets of every kind from its Resources folders.
            return new TextAsset { name = path, text = System.IO.File.ReadAllText(file) } as T;
        }
    }
}
