// Stand-in for the game engine's Object: names, the "destroyed equals null" rule, Destroy,
// DontDestroyOnLoad and Instantiate (a field-by-field clone of a whole hierarchy), plus the
// inspector attributes that the scripts put on their fields and classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;

        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString()
        {
            // Only the short type name is used, whereas Unity's ToString puts the
            // namespace-qualified one in the brackets, as in "Cube (UnityEngine.GameObject)".
            return name + " (" + GetType().Name + ")";
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.dead;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object ? this == (Object)other : other == null && dead;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Destroys at once: a GameObject with its children and components, or one component.</summary>
        public static void Destroy(Object obj)
        {
            // The object turns null at once in this stub, whereas Unity's Destroy takes effect
            // only after the current Update loop, so code that reads the object later in the same
            // frame behaves differently here.
            if (IsNull(obj))
                return;
            if (obj is GameObject)
                ((GameObject)obj).Kill();
            else if (obj is Transform)
                Debug.LogError("Destroying the Transform component is not allowed: " + obj.name);
            else if (obj is Component)
                ((Component)obj).gameObject.RemoveComponent((Component)obj);
            else
                obj.dead = true;
        }

        /// <summary>Keeps the object's root (and so its children) through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // A component or child object here marks its root as kept, whereas Unity's
            // DontDestroyOnLoad works only on root objects (or components on them) and only warns
            // for anything else.
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (!IsNull(go))
                go.Root.keep = true;
        }

        public static Object Instantiate(Object original)
        {
            return Clone(original, false, default(Vector3), default(Quaternion));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, false, default(Vector3), default(Quaternion));
        }

        // Clones the original's whole GameObject hierarchy; Awake of the new components runs after
        // every field is copied. Other objects (assets) are copied member by member.
        static Object Clone(Object original, bool posed, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (source == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var components = new List<Component>();
            Host.deferDepth++;
            try
            {
                GameObject root = CloneTree(source, null, map, components);
                root.name = source.name + "(Clone)";
                root.transform.position = posed ? position : source.transform.position;
                root.transform.rotation = posed ? rotation : source.transform.rotation;
                foreach (Component c in components)
                    CopyFields(c, (Component)map[c], map);
            }
            finally
            {
                Host.deferDepth--;
            }
            Host.RunPendingAwake();
            return map[original];
        }

        static GameObject CloneTree(GameObject source, GameObject parent, Dictionary<Object, Object> map, List<Component> components)
        {
            var go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelfFlag = source.activeSelfFlag;
            if (source.transform is RectTransform)
                go.AddComponent<RectTransform>();
            go.transform.CopyLocal(source.transform);
            if (parent != null)
                go.transform.SetParent(parent.transform, false);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.ToArray())
            {
                if (c is Transform)
                    continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(n);
                map[c] = n;
                components.Add(c);
            }
            foreach (Transform child in source.transform.children.ToArray())
                CloneTree(child.gameObject, go, map, components);
            return go;
        }

        // Every instance field from the component's own class down to (not including) the engine's
        // Component/Behaviour/MonoBehaviour; events, delegates and dictionaries stay the new
        // instance's own. References into the original hierarchy point to the cloned parts.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Private fields without SerializeField are copied too, whereas Unity's Instantiate
            // copies only serialized fields and leaves the others at their field initializers.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    if (v is Delegate || v is Events.UnityEventBase || v is IDictionary)
                        continue;
                    f.SetValue(to, Repoint(v, map));
                }
            }
            if (from is Behaviour)
                ((Behaviour)to).on = ((Behaviour)from).on;
        }

        static object Repoint(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if ((object)o != null)
                return map.TryGetValue(o, out Object clone) ? clone : o;
            Array a = v as Array;
            if (a != null && a.Rank == 1)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Repoint(a.GetValue(i), map), i);
                return copy;
            }
            if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in (IList)v)
                    list.Add(Repoint(e, map));
                return list;
            }
            return v;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped; in Unity it only places the script in the editor's component
        /// menu.
        /// </summary>
        public AddComponentMenu(string menuName)
        {
        }
    }

    /// <summary>AddComponent adds the named component first when the object lacks it.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        /// <summary>
        /// Only the one-type form exists here; Unity's attribute also has constructors taking two
        /// or three required types.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}

namespace UnityScript.Lang
{
    // The second part imports this namespace; nothing in it is used.
    internal static class Placeholder
    {
    }
}
