using UnityEngine;

namespace RENLAVO
{
    public static class DDDontDestroy
    {
        /// <summary>
        /// Always a new GameObject, named exactly aName, that survives scene loads.
        /// </summary>
        public static GameObject NewDontDestroyGO(string aName)
        {
            GameObject go = new GameObject(aName);
            Object.DontDestroyOnLoad(go);
            return go;
        }
    }
}
