// Stand-in for the game engine's player loop and scene loader, driven by the host (the example and
// the tests): it registers and loads scenes, runs frames and keeps every live object.
//
// For whoever builds scenes with it:
// - Host.RegisterScene(name, index, build); Host.LoadScene(0); then Host.Frame() for each 1/60 s.
//   While build() runs (and while Instantiate copies), Awake waits; afterwards it runs in the order
//   the components were added, on active objects only (an inactive object's components wake when
//   it first becomes active); OnEnable follows each Awake, Start comes in the next Frame before
//   the first Update. So add the components that others need in Awake first (GameContext
//   before SoundManager and the views).
// - UI objects carry a RectTransform: new GameObject(name, typeof(RectTransform)), or just add an
//   Image, Text, Button or Slider (they require a RectTransform, which replaces the Transform).
//   Selectable.image is the Image on the same object unless set.
// - Prefabs: Host.Prefab(root) marks a root object as an asset: it and its children never wake or
//   run, are not in Objects, survive scene loads; Instantiate gives live copies. Build a prefab
//   inside a scene builder (Awake waits there), or mark its root first and put each child under it
//   before adding the child's components.
// - Taps and drags: button.onClick.Invoke(), handler.OnPointerDown/OnDrag/OnPointerUp(new
//   PointerEventData { position = ... }).
// - Lines: Debug.Log and every stand-in's line go to Host.Out through one log that collapses
//   repeated lines; call Host.FlushLog() before writing to Host.Out yourself.
// - Exceptions thrown by a script's message, coroutine or Invoke are printed as "[error] ..." and
//   the frame goes on, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static TextWriter Out = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();

        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();

        internal static readonly Queue<Behaviour> pending = new Queue<Behaviour>();

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal static readonly List<string> labels = new List<string>();

        internal static int deferDepth;

        internal static long frame;

        internal static double now;

        internal static Scene active;

        static double fixedClock;

        static int pendingLoad = -1;

        static bool quit;

        static string lastLine;

        static int repeats;

        class SceneEntry
        {
            public string name;
            public int index;
            public Action build;
        }

        static readonly List<SceneEntry> scenes = new List<SceneEntry>();

        const int Awake = 0, OnEnable = 1, Start = 2, FixedUpdate = 3, Update = 4, LateUpdate = 5, OnGUI = 6;

        static readonly string[] lifeNames = { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnGUI" };

        static readonly Dictionary<Type, MethodInfo[]> lives = new Dictionary<Type, MethodInfo[]>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            scenes.RemoveAll(s => s.index == buildIndex);
            scenes.Add(new SceneEntry { name = name, index = buildIndex, build = build });
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.dead = true;
                foreach (Component c in go.components)
                    c.dead = true;
            }
            objects.Clear();
            behaviours.Clear();
            pending.Clear();
            coroutines.Clear();
            scenes.Clear();
            labels.Clear();
            deferDepth = 0;
            frame = 0;
            now = 0;
            fixedClock = 0;
            pendingLoad = -1;
            quit = false;
            active = default(Scene);
            lastLine = null;
            repeats = 0;
            Time.deltaTime = 1f / 60f;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Input.Reset();
            Resources.Reset();
            Screen.sleepTimeout = 0;
            Physics.touching.Clear();
            Random.InitState(0);
        }

        /// <summary>Loads now: destroys every object but those kept by DontDestroyOnLoad (and the
        /// prefabs), runs the scene's builder, then the Awake that waited.</summary>
        public static void LoadScene(int buildIndex)
        {
            SceneEntry scene = scenes.Find(s => s.index == buildIndex);
            if (scene == null)
            {
                Debug.LogError("[scene] no scene with build index " + buildIndex);
                return;
            }
            pendingLoad = -1;
            foreach (GameObject go in objects.ToArray())
                if (!go.dead && go.transform.parentT == null && !go.keep && !go.prefab)
                    go.Kill();
            objects.RemoveAll(go => go.dead);
            active = new Scene(scene.name, scene.index);
            Print("[scene] " + scene.name);
            deferDepth++;
            try
            {
                scene.build();
            }
            finally
            {
                deferDepth--;
            }
            RunPendingAwake();
        }

        /// <summary>One frame of 1/60 s of real time (scaled by Time.timeScale for the game).</summary>
        public static void Frame()
        {
            frame++;
            float dt = 1f / 60f * Time.timeScale;
            now += dt;
            Time.deltaTime = dt;
            objects.RemoveAll(go => go.dead);
            behaviours.RemoveAll(b => b.dead);
            bool any = true;
            while (any)
            {
                any = false;
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (b.started || !Runs(b))
                        continue;
                    b.started = true;
                    any = true;
                    Invoke(b, b.life[Start], null);
                }
            }
            fixedClock += dt;
            while (fixedClock >= Time.fixedDeltaTime - 1e-6)
            {
                fixedClock -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Pass(FixedUpdate);
                Physics.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt;
            Pass(Update);
            foreach (Coroutine c in coroutines.ToArray())
                Resume(c);
            Pass(LateUpdate);
            labels.Clear();
            Pass(OnGUI);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.invoke == null && c.wait == Coroutine.Wait.EndOfFrame)
                    Step(c);
            coroutines.RemoveAll(c => c.done);
            if (pendingLoad >= 0)
                LoadScene(pendingLoad);
        }

        public static bool QuitRequested
        {
            get { return quit; }
        }

        /// <summary>Every live object of the scene (and the kept ones), in creation order.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.FindAll(go => !go.dead && !go.IsPrefab); }
        }

        /// <summary>The GUI.Label texts drawn in the last frame's OnGUI.</summary>
        public static IReadOnlyList<string> GuiLabels
        {
            get { return labels; }
        }

        public static void FlushLog()
        {
            if (repeats > 0)
                Out.WriteLine("  (repeated " + repeats + " more times)");
            repeats = 0;
            lastLine = null;
        }

        /// <summary>Marks a root object as a prefab asset (see the top of this file).</summary>
        public static GameObject Prefab(GameObject root)
        {
            bool was = root.activeInHierarchy;
            root.prefab = true;
            ActiveChanged(root, was);
            return root;
        }

        /// <summary>For the world stand-in: every live component of type T on an active object
        /// (enabled, where it is a Behaviour), in creation order.</summary>
        internal static IEnumerable<T> Live<T>() where T : Component
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (!go.activeInHierarchy)
                    continue;
                for (int j = 0; j < go.components.Count; j++)
                {
                    T c = go.components[j] as T;
                    Behaviour b = c as Behaviour;
                    if (c != null && (b == null || b.on))
                        yield return c;
                }
            }
        }

        internal static void Print(string line)
        {
            if (line == lastLine)
            {
                repeats++;
                return;
            }
            FlushLog();
            Out.WriteLine(line);
            lastLine = line;
        }

        internal static void RequestLoad(int buildIndex)
        {
            if (scenes.Exists(s => s.index == buildIndex))
                pendingLoad = buildIndex;
            else
                Debug.LogError("[scene] no scene with build index " + buildIndex);
        }

        internal static void RequestLoad(string name)
        {
            SceneEntry scene = scenes.Find(s => s.name == name);
            if (scene != null)
                pendingLoad = scene.index;
            else
                Debug.LogError("[scene] no scene named " + name);
        }

        internal static void Quit()
        {
            quit = true;
            Print("[app] quit");
        }

        internal static MethodInfo[] LifeOf(Type type)
        {
            if (!lives.TryGetValue(type, out MethodInfo[] life))
            {
                life = new MethodInfo[lifeNames.Length];
                for (int i = 0; i < life.Length; i++)
                    life[i] = Method(type, lifeNames[i]);
                lives[type] = life;
            }
            return life;
        }

        // A message method by name at any access level, the most derived first.
        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m))
                return m;
            for (Type t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && x.GetParameters().Length <= 1 && !x.ContainsGenericParameters)
                    {
                        m = x;
                        break;
                    }
            methods[(type, name)] = m;
            return m;
        }

        internal static void Call(Behaviour b, string method, object arg)
        {
            Invoke(b, Method(b.GetType(), method), arg);
        }

        // Calls a message; a result that is an IEnumerator runs as a coroutine of the component.
        static void Invoke(Behaviour b, MethodInfo m, object arg)
        {
            if (m == null)
                return;
            object result;
            try
            {
                result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null && b is MonoBehaviour)
                ((MonoBehaviour)b).StartCoroutine(routine);
        }

        static void Report(Exception e)
        {
            string at = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + at);
        }

        static bool Runs(Behaviour b)
        {
            return b.awoken && b.on && !b.dead && b.go.activeInHierarchy;
        }

        static void Pass(int message)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b.life[message] != null && b.started && Runs(b))
                    Invoke(b, b.life[message], null);
        }

        internal static void Wake(Behaviour b)
        {
            b.awoken = true;
            Invoke(b, b.life[Awake], null);
            if (b.on && !b.dead && b.go.activeInHierarchy)
                Invoke(b, b.life[OnEnable], null);
        }

        internal static void RunPendingAwake()
        {
            if (deferDepth > 0)
                return;
            while (pending.Count > 0)
            {
                Behaviour b = pending.Dequeue();
                if (!b.dead && !b.awoken && b.go.activeInHierarchy)
                    Wake(b);
            }
        }

        // After an object's activeInHierarchy may have changed: a newly active part wakes (or gets
        // OnEnable); a newly inactive part loses its coroutines.
        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (go.activeInHierarchy == was)
                return;
            if (was)
            {
                foreach (Coroutine c in coroutines)
                    if (c.invoke == null && !c.owner.go.activeInHierarchy)
                        c.done = true;
                return;
            }
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>())
            {
                if (b.awoken)
                    Invoke(b, b.on ? b.life[OnEnable] : null, null);
                else if (deferDepth > 0)
                    pending.Enqueue(b);
                else
                    Wake(b);
            }
        }

        static void Resume(Coroutine c)
        {
            if (c.done || c.wait == Coroutine.Wait.EndOfFrame && c.invoke == null)
                return;
            bool due = frame > c.frame && now + 1e-6 >= c.until;
            if (c.invoke != null)
            {
                if (c.owner.dead)
                    c.done = true;
                else if (due)
                {
                    c.done = true;
                    Call(c.owner, c.invoke, null);
                }
            }
            else if (c.wait == Coroutine.Wait.NextFrame ? frame > c.frame : c.wait == Coroutine.Wait.Seconds ? due : c.other.done)
                Step(c);
        }

        /// <summary>Runs the coroutine to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.owner.dead || !c.owner.go.activeInHierarchy)
                {
                    c.done = true;
                    return;
                }
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    c.done = true;
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    c.stack.Push((IEnumerator)y);
                    continue;
                }
                c.frame = frame;
                c.other = y as Coroutine;
                if (y is WaitForSeconds)
                {
                    c.wait = Coroutine.Wait.Seconds;
                    c.until = now + ((WaitForSeconds)y).seconds;
                }
                else if (y is WaitForEndOfFrame)
                    c.wait = Coroutine.Wait.EndOfFrame;
                else
                    c.wait = c.other != null ? Coroutine.Wait.Other : Coroutine.Wait.NextFrame;
                return;
            }
        }
    }
}
