// Stand-in for the game engine's GameObject, Component, Behaviour and MonoBehaviour: components,
// tags, the active flags, Invoke and coroutines. The life cycle itself is run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        internal bool activeSelfFlag = true;

        internal bool keep;

        internal bool prefab;

        Transform transformRef;

        /// <summary>
        /// Any string is accepted as a tag in this stub, whereas Unity throws when code sets a tag
        /// that is not defined in the tag manager.
        /// </summary>
        public string tag = "Untagged";

        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transformRef = new Transform();
            Attach(transformRef);
            Host.objects.Add(this);
            foreach (Type t in components)
                AddComponent(t);
        }

        public Transform transform
        {
            get { return transformRef; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        internal GameObject Root
        {
            get { return transformRef.parentT == null ? this : transformRef.parentT.gameObject.Root; }
        }

        internal bool IsPrefab
        {
            get { return Root.prefab; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        /// <summary>Active itself and all its parents; a prefab's objects never are.</summary>
        public bool activeInHierarchy
        {
            get
            {
                if (dead || !activeSelfFlag)
                    return false;
                Transform p = transformRef.parentT;
                return p == null ? !prefab : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || dead)
                return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            Host.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null)
                    AddComponent(r.m_Type0);
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transformRef is RectTransform))
                    ReplaceTransform();
                return transformRef;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            Behaviour b = c as Behaviour;
            if (b != null && Host.deferDepth == 0 && activeInHierarchy)
                Host.Wake(b);
            return c;
        }

        // Joins the component to this object; while a build is deferred its Awake waits in line.
        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                b.life = Host.LifeOf(b.GetType());
                Host.behaviours.Add(b);
                if (Host.deferDepth > 0)
                    Host.pending.Enqueue(b);
            }
        }

        // A UI object: its Transform becomes a RectTransform with the same place in the hierarchy.
        void ReplaceTransform()
        {
            Transform old = transformRef;
            var rt = new RectTransform();
            rt.go = this;
            rt.CopyLocal(old);
            rt.parentT = old.parentT;
            if (rt.parentT != null)
                rt.parentT.children[rt.parentT.children.IndexOf(old)] = rt;
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children)
                child.parentT = rt;
            components[components.IndexOf(old)] = rt;
            transformRef = rt;
            old.dead = true;
        }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
            c.dead = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T)
                    return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == type)
                        return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
                if (c is T)
                    found.Add((T)(object)c);
            foreach (Transform child in go.transformRef.children)
                Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>Every active object with this tag, in creation order.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined gives an empty array here, unlike Unity, which throws
            // for an undefined tag.
            var found = new List<GameObject>();
            foreach (GameObject go in Host.objects.ToArray())
                if (go.activeInHierarchy && go.tag == tag)
                    found.Add(go);
            return found.ToArray();
        }

        /// <summary>For the world stand-in: calls the method (any access level) on every enabled
        /// MonoBehaviour here; one that returns IEnumerator runs as a coroutine.</summary>
        internal void SendMessageInternal(string method, object arg)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.dead && mb.on)
                    Host.Call(mb, method, arg);
            }
        }

        internal void Kill()
        {
            if (dead)
                return;
            foreach (Transform child in transformRef.children.ToArray())
                child.gameObject.Kill();
            if (transformRef.parentT != null)
                transformRef.parentT.children.Remove(transformRef);
            transformRef.parentT = null;
            dead = true;
            foreach (Component c in components)
                c.dead = true;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return go.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return go.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }
    }

    /// <summary>A component that can be enabled; enabled ones on active objects get the life-cycle
    /// messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable).</summary>
    public class Behaviour : Component
    {
        internal bool on = true;

        internal bool awoken;

        internal bool started;

        internal MethodInfo[] life;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                if (awoken && !dead && go.activeInHierarchy)
                    Host.Call(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now, then on from Host.Frame; it ends
        /// with this object (destroyed or deactivated).</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            Host.coroutines.Add(c);
            Host.Step(c);
            return c;
        }

        /// <summary>Calls the named method of this component after the given game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Host.coroutines.Add(new Coroutine { owner = this, invoke = methodName, frame = Host.frame, until = Host.now + time });
        }
    }
}
