using System.IO;
using UnityEngine;

namespace RENLAVO
{
    public static class DDFile
    {
        /// <summary>
        /// The full path of the file in the app's writable folder, Application.persistentDataPath.
        /// </summary>
        public static string getWritablePath(string aFileName)
        {
            return Path.Combine(Application.persistentDataPath, aFileName);
        }
    }
}
