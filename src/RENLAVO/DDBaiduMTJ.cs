/*
 * Starts a Java statistics service through JNI and sends named events to it. StartMTJ must run
 * first: it looks up the Unity activity and the service class once, sets the key, channel and MAC
 * option, then starts the service. LogEvent does nothing while the class is missing.
 */
namespace RENLAVO {
    using UnityEngine;
    using System;

    public class DDBaiduMTJ {
        private static AndroidJavaClass sBaiduMTjClazz;
        private static AndroidJavaObject sUnityPlayerActivityContext = null;
        private static bool sIsGotJavaClass;

        public static void StartMTJ(string appKey, string channel) {//null时从Manifest.xml读取字符串
            DDLog.Log("appKey", appKey, "channel", channel);
            // A null key returns before any Java lookup, so later LogEvent calls are dropped.
            if (appKey == null) {
                return;
            }
            GetJavaClass();//初始化java类
            if (sBaiduMTjClazz == null) {
                DDLog.Log("StartMTJ Failed");
                return;
            }
            sBaiduMTjClazz.CallStatic("setDebugOn", false);
            sBaiduMTjClazz.CallStatic("setAppKey", appKey);
            // A null or empty channel falls back to the UMENG_CHANNEL meta-data, which becomes the
            // text "null" if that lookup throws.
            if (channel != null && !channel.Equals(string.Empty)) {
                sBaiduMTjClazz.CallStatic("setAppChannel", sUnityPlayerActivityContext, channel, true);
            }
            else {
                channel = DDHXUtil.GetApplicationMeta("UMENG_CHANNEL");
                sBaiduMTjClazz.CallStatic("setAppChannel", sUnityPlayerActivityContext, channel, true);
            }

            sBaiduMTjClazz.CallStatic("enableDeviceMac", sUnityPlayerActivityContext, false);
            sBaiduMTjClazz.CallStatic("start", sUnityPlayerActivityContext);//初始化统计接口并开始统计
            DDLog.Log("StartMTJ Done");
        }

        /**
         * 百度统计上传自定义应用事件
         * @param	name
         */
        public static void LogEvent(string name) {
            DDLog.Log("LogEvent", "sBaiduMTjClazz", sBaiduMTjClazz, "name", name);
            if (sBaiduMTjClazz == null) {
                return;
            }

            // Every event uses the same fixed second argument, with the name as the third.
            sBaiduMTjClazz.CallStatic("onEvent", sUnityPlayerActivityContext, "任意事件", name);
        }

        private static void GetJavaClass() {
            if (sIsGotJavaClass) {
                return;
            }
            try {
                // The flag is set before the lookup, so a failed lookup is never retried and the
                // class handle stays null.
                sIsGotJavaClass = true;
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                sUnityPlayerActivityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
                sBaiduMTjClazz = new AndroidJavaClass("com.baidu.mobstat.StatService");
            }
            catch (Exception e) {
                DDLog.Log(e);
            }
        }
    }
}
