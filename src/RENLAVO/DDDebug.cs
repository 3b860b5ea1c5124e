/*
 * Holds debug helpers, chiefly a recursive dump of a transform hierarchy as an indented tree.
 */
namespace RENLAVO {
    using System.Text;
    using UnityEngine;
    using DDLogDEBUG = System.Diagnostics.Debug;

    public static class DDDebug {
        public static void BreakVCSharp() {
            int a = 0;
            int b = 0;
            if (a + b > 60) {
                return;
            }
        }

        public static bool NeedBreakVCSharp() {
            return false;
        }

        /// <summary>
        /// Only the outer call, passed no builder, creates one and logs; children append to it.
        /// Each line is indented four spaces per level, capped at the pad string's length, then
        /// "level.name": a root R with child C gives "0.R" then "    1.C".
        /// </summary>
        public static void DumpTransform(Transform t, StringBuilder sb = null, int level = 0) {
            bool needlog = sb == null;
            if (sb == null) {
                sb = new StringBuilder();
            }

            string s = "                                                                                                                         ";
            if (level * 4 >= s.Length) {
                sb.Append(s);
            } else {
                sb.Append(s.Substring(0, level * 4));
            }
            sb.Append(level).Append('.').AppendLine(t.name);

            foreach (Transform child in t) {
                DumpTransform(child, sb, level + 1);
            }

            if (needlog) {
                DDLog.Log1("Transform结构", sb);
            }
        }
    }
}
