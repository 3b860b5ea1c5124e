using System;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Watches, from a persistent object, for the app coming back from the background; then calls
    /// the callback and sends the resume report.
    /// </summary>
    public class DDForegroundEvent : MonoBehaviour
    {
        static Action sCallback;
        static DDForegroundEvent sInstance;

        /// <summary>
        /// Replaces any earlier callback.
        /// </summary>
        public static void SetFGEventCallback(Action aCallback)
        {
            sCallback = aCallback;
            if (!sInstance)
            {
                sInstance = DDDontDestroy.NewDontDestroyGO("__DDForegroundEvent").AddComponent<DDForegroundEvent>();
            }
        }

        void OnApplicationPause(bool aPaused)
        {
            if (aPaused)
            {
                return;
            }
            if (sCallback != null)
            {
                sCallback();
            }
            _DDUploadInfo.UploadResumeEvent内部时间限制了频率();
        }
    }
}
