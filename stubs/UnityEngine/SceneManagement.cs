// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement). Scene files are
// not in the repository, so a loaded scene starts empty: a host or test that needs its objects
// creates them in a sceneLoaded handler, and objects made during that handler belong to it.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    /// <summary>One loaded scene and its root objects, in creation order.</summary>
    internal sealed class SceneData
    {
        static int sNextHandle;
        public readonly int handle = ++sNextHandle;
        public readonly string name;
        public readonly List<GameObject> roots = new List<GameObject>();
        public bool isLoaded = true;

        public SceneData(string name) { this.name = name; }
    }

    public struct Scene
    {
        internal readonly SceneData mData;

        internal Scene(SceneData data) { mData = data; }

        public string name => mData?.name;
        public int handle => mData?.handle ?? 0;
        public bool isLoaded => mData != null && mData.isLoaded;

        public static bool operator ==(Scene a, Scene b) => a.mData == b.mData;
        public static bool operator !=(Scene a, Scene b) => a.mData != b.mData;
        public override bool Equals(object o) => o is Scene s && s.mData == mData;
        public override int GetHashCode() => handle;
    }

    public class AsyncOperation
    {
        public bool isDone => true;
    }

    public static class SceneManager
    {
        static readonly List<SceneData> sLoaded = new List<SceneData>();
        static SceneData sActive;
        static SceneData sLoading;
        internal static SceneData sDontDestroy = new SceneData("DontDestroyOnLoad");

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static int sceneCount => sLoaded.Count;
        public static Scene GetSceneAt(int index) => new Scene(sLoaded[index]);
        public static Scene GetActiveScene() => new Scene(sActive);

        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData s in sLoaded)
            {
                if (s.name == name)
                {
                    return new Scene(s);
                }
            }
            return default;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            go.MoveToScene(scene.mData);
            go.RefreshActivation();
        }

        /// <summary>
        /// Single unloads every loaded scene (their objects are destroyed at the end of the frame)
        /// and makes the new one active; Additive loads on top and keeps the active scene.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData s in sLoaded.ToArray())
                {
                    Unload(s);
                }
            }
            var scene = new SceneData(sceneName);
            sLoaded.Add(scene);
            if (mode == LoadSceneMode.Single || sActive == null)
            {
                sActive = scene;
            }
            SceneData outer = sLoading;
            sLoading = scene;
            try
            {
                sceneLoaded?.Invoke(new Scene(scene), mode);
            }
            finally
            {
                sLoading = outer;
            }
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            SceneData s = GetSceneByName(sceneName).mData;
            if (s != null)
            {
                Unload(s);
            }
            return new AsyncOperation();
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (sLoaded.Contains(scene.mData))
            {
                Unload(scene.mData);
            }
            return new AsyncOperation();
        }

        static void Unload(SceneData s)
        {
            sLoaded.Remove(s);
            s.isLoaded = false;
            foreach (GameObject go in s.roots.ToArray())
            {
                Object.Destroy(go);
            }
            if (sActive == s)
            {
                sActive = sLoaded.Count > 0 ? sLoaded[0] : null;
            }
        }

        /// <summary>The scene a new root object goes to: the one loading, else the active one.</summary>
        internal static SceneData SceneForNewObjects()
        {
            if (sLoading != null)
            {
                return sLoading;
            }
            if (sActive == null)
            {
                // Before any scene is loaded the player still has its first, untitled scene.
                sActive = new SceneData(string.Empty);
                sLoaded.Add(sActive);
            }
            return sActive;
        }

        internal static IEnumerable<SceneData> SearchedScenes()
        {
            foreach (SceneData s in sLoaded.ToArray())
            {
                yield return s;
            }
            yield return sDontDestroy;
        }

        internal static void Reset()
        {
            sLoaded.Clear();
            sActive = null;
            sLoading = null;
            sDontDestroy = new SceneData("DontDestroyOnLoad");
            sceneLoaded = null;
        }
    }
}
