using UnityEngine;

namespace RENLAVO
{
    public static class DDPositionCenter
    {
        /// <summary>
        /// True on a screen taller than 16:9, or when there is no banner because ads are removed:
        /// the layout then keeps 720 across and its height follows the screen; otherwise it keeps
        /// 1280 high.
        /// </summary>
        public static bool Is720Width_Tall高屏OrNoBannerAd
        {
            get { return Screen.height / (Screen.width * 1f) > 16 / 9f || DDAd.IsNoAd(); }
        }
    }
}
