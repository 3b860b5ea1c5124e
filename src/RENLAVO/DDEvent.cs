using System;
using System.Collections.Generic;

namespace RENLAVO
{
    /// <summary>
    /// Game event bus. Events are delivered synchronously, inside SendEvent, in registration order,
    /// over a copy of the list, so a handler may send events or register listeners. No caller
    /// removes a listener: one whose owner has been destroyed is skipped and dropped.
    /// </summary>
    public static class DDEvent
    {
        class Listener
        {
            public UnityEngine.Object mOwner;
            public Enum mKey;
            public DDEventCallback mCallback;
        }

        static List<Listener> sListeners = new List<Listener>();

        public static void AddListener(UnityEngine.Object aOwner, Enum aKey, DDEventCallback aCallback)
        {
            sListeners.Add(new Listener { mOwner = aOwner, mKey = aKey, mCallback = aCallback });
        }

        public static void SendEvent(Enum aKey, object aData = null)
        {
            foreach (var item in sListeners.ToArray())
            {
                // Unity's null check: true once the owner is destroyed.
                if (item.mOwner == null)
                {
                    sListeners.Remove(item);
                    continue;
                }
                if (item.mKey.Equals(aKey))
                {
                    item.mCallback(aData);
                }
            }
        }
    }
}
