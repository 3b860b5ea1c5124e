// Stand-in for the Java class com.baidu.mobstat.StatService, the Baidu analytics SDK. Nothing is
// sent anywhere: the settings and events it is given are recorded, for a host or test to read.
using System.Collections.Generic;
using UnityEngine;

namespace com.baidu.mobstat
{
    public static class StatService
    {
        public static readonly List<string> events = new List<string>();
        public static string appKey { get; private set; }
        public static string appChannel { get; private set; }
        public static bool started { get; private set; }

        public static void setDebugOn(bool debugOn) { }
        public static void setAppKey(string key) => appKey = key;
        public static void setAppChannel(AndroidJavaObject context, string channel, bool saveChannel) => appChannel = channel;
        public static void enableDeviceMac(AndroidJavaObject context, bool enable) { }
        public static void start(AndroidJavaObject context) => started = true;

        /// <summary>Recorded as "eventId: label".</summary>
        public static void onEvent(AndroidJavaObject context, string eventId, string label) => events.Add(eventId + ": " + label);

        internal static void Reset()
        {
            events.Clear();
            appKey = appChannel = null;
            started = false;
        }
    }
}
