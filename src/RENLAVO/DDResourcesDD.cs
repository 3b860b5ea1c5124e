using UnityEngine;

namespace RENLAVO
{
    public static class DDResourcesDD
    {
        /// <summary>
        /// The framework's own prefabs, by name, from the DD folder under Resources.
        /// </summary>
        public static Object Load(string aName)
        {
            return Resources.Load<GameObject>("DD/" + aName);
        }
    }
}
