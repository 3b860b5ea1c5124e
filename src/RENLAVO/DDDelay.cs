using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// The one registry of delayed calls, run once a frame by this component on a persistent
    /// object. A call never runs inside DelayCall: a zero delay runs on the next frame, and due
    /// calls run in order of their due time. Names are one global space; a name may be pending
    /// more than once. A delay whose owner has been destroyed is dropped.
    /// </summary>
    public class DDDelay : MonoBehaviour
    {
        class DelayItem
        {
            public string mName;
            public UnityEngine.Object mOwner;
            public bool mHasOwner;
            public bool mRealTime;
            public float mDueTime;
            public int mFrame;
            public long mOrder;
            public Action mAction;
        }

        static List<DelayItem> sItems = new List<DelayItem>();
        static long sOrder;
        static DDDelay sRunner;

        /// <summary>
        /// A global named delay with no owner, in scaled game time.
        /// </summary>
        public static void DelayCall(string aName, float aSeconds, Action aAction)
        {
            Add(aName, null, aSeconds, false, aAction);
        }

        /// <summary>
        /// True only while a delay of that name is pending.
        /// </summary>
        public static bool DelayContains(string aName)
        {
            return sItems.Exists(item => item.mName == aName);
        }

        internal static void Add(string aName, UnityEngine.Object aOwner, float aSeconds, bool aRealTime, Action aAction)
        {
            if (!sRunner)
            {
                sRunner = DDDontDestroy.NewDontDestroyGO("__DDDelay").AddComponent<DDDelay>();
            }
            sItems.Add(new DelayItem
            {
                mName = aName,
                mOwner = aOwner,
                mHasOwner = aOwner != null,
                mRealTime = aRealTime,
                mDueTime = (aRealTime ? Time.realtimeSinceStartup : Time.time) + aSeconds,
                mFrame = Time.frameCount,
                mOrder = ++sOrder,
                mAction = aAction,
            });
        }

        /// <summary>
        /// Cancels every pending delay of that name; an unknown or fired name does nothing.
        /// </summary>
        internal static void Kill(string aName)
        {
            sItems.RemoveAll(item => item.mName == aName);
        }

        void Update()
        {
            var sDue = sItems.FindAll(item => item.mFrame < Time.frameCount &&
                (item.mRealTime ? Time.realtimeSinceStartup : Time.time) >= item.mDueTime);
            // Calls due at the same time keep the order they were made in.
            sDue.Sort((a, b) => a.mDueTime != b.mDueTime ? a.mDueTime.CompareTo(b.mDueTime) : a.mOrder.CompareTo(b.mOrder));
            foreach (var item in sDue)
            {
                // A call run earlier in this pass may have killed this one.
                if (!sItems.Remove(item))
                {
                    continue;
                }
                if (item.mHasOwner && item.mOwner == null)
                {
                    continue;
                }
                item.mAction();
            }
        }

        /// <summary>
        /// The registry goes with its object, so a new player starts with no pending delays.
        /// </summary>
        void OnDestroy()
        {
            sItems.Clear();
        }
    }
}
