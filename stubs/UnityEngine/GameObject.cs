// Stand-in for the Unity engine's GameObject: name, tag, layer, active state, the scene it lives
// in, its components, and Find by name or path across the loaded scenes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each object's components in a list whose first entry is read as its Transform, and
    /// records the scene the object belongs to; a root object also sits in that scene's root list.
    /// Components are woken through Player.Awaken once the object is live in a loaded scene. Find
    /// walks the roots of the searched scenes depth first and matches a path by climbing parents
    /// from the last name.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        /// <summary>Null for an asset (a Resources placeholder): outside every scene.</summary>
        internal SceneData mScene;
        internal bool mActiveSelf = true;
        string mTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false, SceneManager.SceneForNewObjects()) { }

        public GameObject(string name, params Type[] components)
            : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, SceneManager.SceneForNewObjects())
        {
            foreach (Type t in components)
            {
                if (!typeof(Transform).IsAssignableFrom(t))
                {
                    AddComponent(t);
                }
            }
        }

        internal GameObject(string name, bool rectTransform, SceneData scene)
        {
            this.name = name;
            Transform t = rectTransform ? new RectTransform() : new Transform();
            t.mGameObject = this;
            mComponents.Add(t);
            if (scene != null)
            {
                mScene = scene;
                scene.roots.Add(this);
            }
        }

        public Transform transform => (Transform)mComponents[0];
        public GameObject gameObject => this;
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag { get => mTag; set => mTag = value; }
        public bool activeSelf => mActiveSelf;
        public bool activeInHierarchy =>
            mActiveSelf && (transform.mParent == null || transform.mParent.gameObject.activeInHierarchy);
        public Scene scene => new Scene(mScene);

        /// <summary>In a loaded scene, not destroyed and active with all its parents.</summary>
        internal bool IsLive => mScene != null && mScene.isLoaded && !mDestroyed && activeInHierarchy;

        /// <summary>
        /// Deactivating sends no message, and reactivating calls nothing on components that are
        /// already awoken, where Unity calls OnDisable and OnEnable on them.
        /// </summary>
        public void SetActive(bool value)
        {
            if (mActiveSelf == value)
            {
                return;
            }
            mActiveSelf = value;
            RefreshActivation();
        }

        /// <summary>Awakes every component of this tree that has just become live.</summary>
        internal void RefreshActivation()
        {
            if (!IsLive)
            {
                return;
            }
            foreach (Component c in mComponents.ToArray())
            {
                if (!c.mAwoken && !c.mDestroyed)
                {
                    Player.Awaken(c);
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject.RefreshActivation();
            }
        }

        internal void MoveToScene(SceneData scene)
        {
            if (transform.mParent == null)
            {
                mScene?.roots.Remove(this);
                scene?.roots.Add(this);
            }
            SetSceneRecursive(scene);
        }

        internal void SetSceneRecursive(SceneData scene)
        {
            mScene = scene;
            foreach (Transform child in transform.mChildren)
            {
                child.gameObject.SetSceneRecursive(scene);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(req.m_Type0) == null)
                {
                    AddComponent(req.m_Type0);
                }
            }
            if (type == typeof(RectTransform) || typeof(EventSystems.UIBehaviour).IsAssignableFrom(type))
            {
                if (!(transform is RectTransform))
                {
                    transform.ReplaceWith(new RectTransform());
                }
                if (type == typeof(RectTransform))
                {
                    return transform;
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.mGameObject = this;
            mComponents.Add(c);
            if (IsLive)
            {
                Player.Awaken(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in mComponents)
            {
                if (c is T t && !c.mDestroyed)
                {
                    return t;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c) && !c.mDestroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in mComponents)
            {
                if (c is T t && !c.mDestroyed)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        /// <summary>Depth first, this object first; only active objects count.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.mChildren)
            {
                Collect(child.gameObject, includeInactive, list);
            }
        }

        /// <summary>
        /// "A/B/C" finds an active C whose parent is B and grandparent A; a leading "/" makes A a
        /// root. Searches every loaded scene and the DontDestroyOnLoad scene.
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] path = name.TrimStart('/').Split('/');
            foreach (SceneData scene in SceneManager.SearchedScenes())
            {
                foreach (GameObject root in scene.roots.ToArray())
                {
                    GameObject found = FindIn(root, path, rooted);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        static GameObject FindIn(GameObject go, string[] path, bool rooted)
        {
            if (go.mDestroyed || !go.mActiveSelf)
            {
                return null;
            }
            if (go.name == path[path.Length - 1] && Matches(go.transform, path, rooted))
            {
                return go;
            }
            foreach (Transform child in go.transform.mChildren)
            {
                GameObject found = FindIn(child.gameObject, path, rooted);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static bool Matches(Transform t, string[] path, bool rooted)
        {
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != path[i])
                {
                    return false;
                }
                t = t.mParent;
            }
            return !rooted || t == null;
        }
    }
}
