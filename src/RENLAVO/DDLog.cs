using System.Diagnostics;
using System.Text;

namespace RENLAVO
{
    /// <summary>
    /// Console logger. Each call writes one line through UnityEngine.Debug, the arguments joined by
    /// spaces, a null argument written as "null".
    /// </summary>
    public static class DDLog
    {
        public static void Log(params object[] aArgs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object item in aArgs ?? new object[] { null })
            {
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(item == null ? "null" : item.ToString());
            }
            UnityEngine.Debug.Log(sb.ToString());
        }

        public static void Log1(params object[] aArgs)
        {
            Log(aArgs);
        }

        /// <summary>
        /// Logs the calling method as Class.Method.
        /// </summary>
        public static void LogMethod()
        {
            var sMethod = new StackFrame(1).GetMethod();
            Log(sMethod.DeclaringType.Name + "." + sMethod.Name);
        }
    }
}
