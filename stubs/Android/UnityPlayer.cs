// Stand-in for the Java class com.unity3d.player.UnityPlayer: the current activity, and
// UnitySendMessage, which delivers a string to a method of the named GameObject on the next frame.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity { get; } = new AndroidJavaObject(typeof(UnityPlayerActivity));

        public static void UnitySendMessage(string gameObjectName, string methodName, string message) =>
            Player.QueueMessage(gameObjectName, methodName, message ?? string.Empty);
    }

    /// <summary>The game's activity, handed to Java calls as their context.</summary>
    public static class UnityPlayerActivity { }
}
