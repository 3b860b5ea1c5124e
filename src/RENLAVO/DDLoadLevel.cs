using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace RENLAVO
{
    /// <summary>
    /// A stack of scenes over SceneManager. Pushed scenes load additively on top, and the scenes
    /// below stay loaded and findable. LoadRoot replaces every loaded scene and empties the stack.
    /// </summary>
    public static class DDLoadLevel
    {
        static List<Scene> sStack = new List<Scene>();

        public static void PushScene(string aSceneName)
        {
            SceneManager.LoadScene(aSceneName, LoadSceneMode.Additive);
            sStack.Add(SceneManager.GetSceneAt(SceneManager.sceneCount - 1));
        }

        /// <summary>
        /// Unloads the top aCount pushed scenes, fewer if the stack holds fewer.
        /// </summary>
        public static void PopScene(int aCount = 1)
        {
            for (int i = 0; i < aCount && sStack.Count > 0; i++)
            {
                Scene sTop = sStack[sStack.Count - 1];
                sStack.RemoveAt(sStack.Count - 1);
                if (sTop.isLoaded)
                {
                    SceneManager.UnloadSceneAsync(sTop);
                }
            }
        }

        public static void LoadRoot(string aSceneName)
        {
            sStack.Clear();
            SceneManager.LoadScene(aSceneName, LoadSceneMode.Single);
        }
    }
}
