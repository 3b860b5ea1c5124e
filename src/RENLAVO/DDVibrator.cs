using UnityEngine;

namespace RENLAVO
{
    public static class DDVibrator
    {
        /// <summary>
        /// The platform vibrates for its own fixed time; the length is not passed on.
        /// </summary>
        public static void Vibrate毫秒(int aMilliseconds)
        {
            Handheld.Vibrate();
        }
    }
}
