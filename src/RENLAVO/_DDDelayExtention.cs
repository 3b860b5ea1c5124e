using System;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Delayed calls owned by a script, in scaled game time, through the DDDelay registry. The
    /// generic forms hand their argument to the callback. Names are global, so a DelayKill on one
    /// script cancels a delay of that name made on another.
    /// </summary>
    public static class _DDDelayExtention
    {
        public static void DelayCall(this MonoBehaviour aOwner, float aSeconds, Action aAction)
        {
            DDDelay.Add(null, aOwner, aSeconds, false, aAction);
        }

        public static void DelayCall<T>(this MonoBehaviour aOwner, float aSeconds, Action<T> aAction, T aArg)
        {
            DDDelay.Add(null, aOwner, aSeconds, false, () => aAction(aArg));
        }

        public static void DelayCall(this MonoBehaviour aOwner, string aName, float aSeconds, Action aAction)
        {
            DDDelay.Add(aName, aOwner, aSeconds, false, aAction);
        }

        public static void DelayCall<T>(this MonoBehaviour aOwner, string aName, float aSeconds, Action<T> aAction, T aArg)
        {
            DDDelay.Add(aName, aOwner, aSeconds, false, () => aAction(aArg));
        }

        public static void DelayKill(this MonoBehaviour aOwner, string aName)
        {
            DDDelay.Kill(aName);
        }
    }
}
