// Stand-in for the Java class com.dd.DDNorriNiaIAP of the Android billing plug-in. This device
// has no paid store: every purchase completes with an error, and nothing is ever bought or
// restored. Results reach the game as the plug-in sends them, by UnitySendMessage to the
// "__DDNorriniaIAP" object. A test that needs a paid store registers its own class under this
// name (AndroidJavaObject.Register).
using System.Collections.Generic;
using UnityEngine;

namespace com.dd
{
    public static class DDNorriNiaIAP
    {
        const string Receiver = "__DDNorriniaIAP";

        /// <summary>The items the game registered, for a host or test to read.</summary>
        public static readonly HashSet<string> registered = new HashSet<string>();
        public static bool initialised { get; private set; }

        public static void RegComsumable(string itemId) => registered.Add(itemId);
        public static void RegNonComsumable(string itemId) => registered.Add(itemId);
        public static void RegSubscription(string itemId) => registered.Add(itemId);

        /// <summary>Nothing was ever bought, so no bought list is sent.</summary>
        public static void RegFindBoughtDelay() { }

        public static void Init() => initialised = true;

        public static void Buy(string itemId) =>
            com.unity3d.player.UnityPlayer.UnitySendMessage(Receiver, "OnBuyComplete", itemId + "*/*" + "Billing is unavailable on this device");

        /// <summary>Nothing to restore, so no message is sent.</summary>
        public static void RestoreImmediately() { }

        public static bool HasProductInfo() => false;
        public static string GetProductName(string itemId) => string.Empty;
        public static string GetProductPrice(string itemId) => string.Empty;

        internal static void Reset()
        {
            registered.Clear();
            initialised = false;
        }
    }
}
