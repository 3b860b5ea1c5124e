/*
 * Reads an Android application meta-data string through a Java helper class cached on first use;
 * if the call throws, the text "null" is returned instead.
 */
namespace RENLAVO {
    using UnityEngine;
    using System;

    public class DDHXUtil {
        static AndroidJavaClass sClz = null;
        public static string GetApplicationMeta(string key) {
            try {
                if (sClz == null) {
                    sClz = new AndroidJavaClass("com.dd.DDHXUtil");
                }
                return sClz.CallStatic<string>("getAppMetaData", null, key);
            }
            catch (Exception e) {
                Debug.Log("出错了KKKKK, ex=" + e);
            }
            return "null";
        }
    }
}
