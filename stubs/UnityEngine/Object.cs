// Stand-in for the Unity engine's object model (UnityEngine.Object, Component, Behaviour,
// MonoBehaviour): lifetime, Unity's null check for destroyed objects, Destroy at the end of the
// frame, DontDestroyOnLoad and Instantiate as a deep copy of the object tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object base classes: an object that has been destroyed compares equal to
    /// null, Destroy is queued for the player loop, and Instantiate copies a GameObject tree,
    /// pointing references inside the tree at the new copies. HideFlags here has only the DontSave
    /// member.
    /// </summary>
    public enum HideFlags { DontSave = 52 }

    public class Object
    {
        static int sNextID;
        internal int mInstanceID = ++sNextID;
        internal bool mDestroyed;
        string mName = string.Empty;

        public virtual string name { get => mName; set => mName = value; }
        public HideFlags hideFlags { get; set; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.mDestroyed;

        public static implicit operator bool(Object o) => Alive(o);
        /// <summary>
        /// Two distinct destroyed objects compare equal here, while Unity compares their instance
        /// IDs and so gives false.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (!Alive(a) && !Alive(b))
            {
                return true;
            }
            return false;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !Alive(this);
        public override int GetHashCode() => mInstanceID;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Takes effect at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t) => Player.ScheduleDestroy(obj, t);
        public static void Destroy(Object obj) => Player.ScheduleDestroy(obj, 0);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.MoveToScene(SceneManagement.SceneManager.sDontDestroy);
            }
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent);

        /// <summary>Assets other than object trees (materials, sprites, clips) copy their fields.</summary>
        internal virtual Object CloneAsset()
        {
            var copy = (Object)MemberwiseClone();
            copy.mInstanceID = ++sNextID;
            copy.name = name + "(Clone)";
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mAwoken;

        public GameObject gameObject => mGameObject;
        public Transform transform => mGameObject?.transform;
        public override string name { get => mGameObject.name; set => mGameObject.name = value; }
        public string tag { get => mGameObject.tag; set => mGameObject.tag = value; }

        public T GetComponent<T>() => mGameObject.GetComponent<T>();
        public Component GetComponent(Type type) => mGameObject.GetComponent(type);
        public T GetComponentInChildren<T>() => mGameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => mGameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => mGameObject.GetComponentsInChildren<T>(includeInactive);
        public T[] GetComponents<T>() => mGameObject.GetComponents<T>();

        /// <summary>The engine's own work when the component first becomes live.</summary>
        internal virtual void OnAwake() { }

        internal virtual void OnEngineDestroy() { }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;

        public bool enabled { get => mEnabled; set => mEnabled = value; }
        public bool isActiveAndEnabled => mEnabled && mGameObject != null && mGameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mStarted;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only one required type can be given, while Unity's attribute also has constructors that
        /// take two or three types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    /// <summary>
    /// Instantiate: copies a GameObject tree with its components. Serialized fields (public or
    /// [SerializeField]) of scripts are copied, and the engine components copy their state; a
    /// reference to an object inside the copied tree points at its copy.
    /// </summary>
    static class Cloner
    {
        public static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject go)
            {
                return CloneTree(go, parent);
            }
            if (original is Component c)
            {
                GameObject copy = CloneTree(c.gameObject, parent);
                return copy.mComponents[c.gameObject.mComponents.IndexOf(c)];
            }
            return original.CloneAsset();
        }

        static GameObject CloneTree(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyObjects(original, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component src && !(pair.Key is Transform))
                {
                    CopyFields(src, (Component)pair.Value, map);
                }
            }
            root.name = original.name + "(Clone)";
            var scene = parent != null ? parent.gameObject.mScene : SceneManagement.SceneManager.SceneForNewObjects();
            root.MoveToScene(scene);
            if (parent != null)
            {
                root.transform.SetParent(parent, false);
            }
            root.RefreshActivation();
            return root;
        }

        static GameObject CopyObjects(GameObject src, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(src.name, src.transform is RectTransform, null);
            copy.tag = src.tag;
            copy.layer = src.layer;
            copy.mActiveSelf = src.mActiveSelf;
            map[src] = copy;
            Transform t = copy.transform;
            t.CopyLocal(src.transform);
            map[src.transform] = t;
            for (int i = 1; i < src.mComponents.Count; i++)
            {
                Component sc = src.mComponents[i];
                var cc = (Component)Activator.CreateInstance(sc.GetType(), true);
                cc.mGameObject = copy;
                cc.name = copy.name;
                copy.mComponents.Add(cc);
                map[sc] = cc;
            }
            foreach (Transform child in src.transform)
            {
                GameObject childCopy = CopyObjects(child.gameObject, map);
                childCopy.transform.SetParent(t, false);
            }
            return copy;
        }

        static readonly Dictionary<Type, List<FieldInfo>> sFields = new Dictionary<Type, List<FieldInfo>>();

        static List<FieldInfo> FieldsOf(Type type)
        {
            if (sFields.TryGetValue(type, out var list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            bool engine = type.Assembly == typeof(Object).Assembly;
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    {
                        if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        {
                            list.Add(f);
                        }
                    }
                }
            }
            sFields[type] = list;
            return list;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (dst is Behaviour b)
            {
                b.enabled = ((Behaviour)src).enabled;
            }
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                f.SetValue(dst, CopyValue(f.GetValue(src), map));
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Events.UnityEventBase e:
                    // Listeners added from code are not part of the copy.
                    return Activator.CreateInstance(e.GetType());
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    }
                    return arr;
                case IList l when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in l)
                    {
                        copy.Add(CopyValue(item, map));
                    }
                    return copy;
                // An instance of a plain serializable class is shared with the original here,
                // while Unity's Instantiate gives the copy its own instance.
                default:
                    return value;
            }
        }
    }
}
