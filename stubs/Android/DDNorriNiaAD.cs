// Stand-in for the Java class com.dd.DDNorriNiaAD of the Android ad plug-in. No ad network here:
// the banner is shown or not, page and reward ads are always ready, and a show finishes at once
// and reports back by UnitySendMessage to the "__DDNorriniaAD" object on the next frame. The
// counts let a host or test see what was shown.
using UnityEngine;

namespace com.dd
{
    public static class DDNorriNiaAD
    {
        const string Receiver = "__DDNorriniaAD";

        public static bool bannerShown { get; private set; }
        public static int pageAdsShown { get; private set; }
        public static int rewardAdsShown { get; private set; }

        public static void CreateAdFromJava(string splashId, string bannerId, string pageId, string videoId,
            string umengId, string mtjId) =>
            Debug.Log("DDNorriNiaAD.CreateAdFromJava " + bannerId + " " + pageId + " " + videoId);

        public static void BannerAdShow() => bannerShown = true;
        public static void BannerAdDestroy() => bannerShown = false;

        public static bool PageAdIsReady() => true;
        public static bool PageAdIsShowing() => false;
        public static bool RewardAdIsReady() => true;
        public static bool RewardAdIsShowing() => false;

        public static void PageAdShow()
        {
            pageAdsShown++;
            com.unity3d.player.UnityPlayer.UnitySendMessage(Receiver, "OnPageAdShowDone", "true");
        }

        public static void RewardAdShow()
        {
            rewardAdsShown++;
            com.unity3d.player.UnityPlayer.UnitySendMessage(Receiver, "OnRewardAdShowDone", "true");
        }

        internal static void Reset()
        {
            bannerShown = false;
            pageAdsShown = rewardAdsShown = 0;
        }
    }
}
