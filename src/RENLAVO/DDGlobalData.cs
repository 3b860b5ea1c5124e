/*
 * Keeps the settings as plain static fields for any service to read; nothing here checks them or
 * gives defaults.
 */
namespace RENLAVO
{
    /// <summary>
    /// Publisher settings and the ad and analytics IDs, set once by GameGlobalInit before the
    /// services that read them are created.
    /// </summary>
    public static class DDGlobalData
    {
        public enum enumPUBLISHER_TYPE
        {
            /// <summary>
            /// GT7 is the only value, so PUBLISHER_TYPE is GT7 even before it is set.
            /// </summary>
            GT7,
        }

        public static enumPUBLISHER_TYPE PUBLISHER_TYPE;

        /// <summary>
        /// Null until set, like every string field here.
        /// </summary>
        public static string APPSTORE_URL;

        /// <summary>
        /// The Android and iOS groups each hold an app ID and banner, page and reward video IDs.
        /// </summary>
        public static string ANDROID_ADMOB_APPID;
        public static string ANDROID_ADMOB_BANNER;
        public static string ANDROID_ADMOB_PAGE;
        public static string ANDROID_ADMOB_REWARD_VIDEO;

        public static string IOS_ADMOB_APPID;
        public static string IOS_ADMOB_BANNER;
        public static string IOS_ADMOB_PAGE;
        public static string IOS_ADMOB_REWARD_VIDEO;

        public static string ANDROID_FACEBOOK_BANNER_KEY;
        public static string ANDROID_FACEBOOK_PAGE_KEY;
        public static string IOS_FACEBOOK_BANNER_KEY;
        public static string IOS_FACEBOOK_PAGE_KEY;

        public static string HX_XD_SPLASH_AD_ID;
        public static string HX_XD_BANNER_AD_ID;
        public static string HX_XD_PAGE_AD_ID;
        public static string HX_XD_VIDEO_AD_ID;

        public static string XQ_YOUMENG_ID;
        /// <summary>
        /// The DDAd constructor passes this and the channel on to start analytics, so both must be
        /// set before DDAd.sInstance is first used.
        /// </summary>
        public static string XQ_BAIDU_MTJ_ID;
        public static string XQ_BAIDU_MTJ_CHANNEL;
    }
}
