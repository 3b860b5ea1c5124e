// Stand-in for the Java class com.dd.DDHXUtil: the app's manifest meta-data. This build has
// none, so every key answers null; the keys asked for are recorded.
using System.Collections.Generic;

namespace com.dd
{
    public static class DDHXUtil
    {
        public static readonly List<string> keysAsked = new List<string>();

        public static string getAppMetaData(object context, string key)
        {
            keysAsked.Add(key);
            return null;
        }

        internal static void Reset() => keysAsked.Clear();
    }
}
