using System;

namespace RENLAVO
{
    /// <summary>
    /// Delayed calls in real time, which go on while Time.timeScale is 0, through the DDDelay
    /// registry. Like every delay, the call never runs inside DelayCall.
    /// </summary>
    public class DDRealTimeDelayCall
    {
        static DDRealTimeDelayCall _sInstance;
        public static DDRealTimeDelayCall sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    _sInstance = new DDRealTimeDelayCall();
                }
                return _sInstance;
            }
        }

        public void DelayCall(float aSeconds, Action aAction)
        {
            DDDelay.Add(null, null, aSeconds, true, aAction);
        }
    }
}
