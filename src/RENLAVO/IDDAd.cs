using System;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// The ad service: banner, reward and page ads together.
    /// </summary>
    public interface IDDAD : IDDAdBanner, IDDAdReward, IDDAdPage
    {
    }

    /// <summary>
    /// 广告
    /// </summary>
    public interface IDDAdBanner
    {
        /// <summary>
        /// aBottom defaults to true, the same as USE_BOTTOM_BANNER.
        /// </summary>
        void BannerAdShow(bool aBottom = true);
        void BannerAdDestroy();
    }

    /// <summary>
    /// 视频广告
    /// </summary>
    public interface IDDAdReward
    {
        bool RewardAdIsReady();
        bool RewardAdIsShowing();
        /// <summary>
        /// aBonusAction is optional and may be null; its bool reports the ad's outcome to the
        /// caller.
        /// </summary>
        void RewardAdShow(Action<bool> aBonusAction = null);
    }

    /// <summary>
    /// 插屏
    /// </summary>
    public interface IDDAdPage
    {
        /// <summary>
        /// Callers can check readiness first, since showing is a separate call.
        /// </summary>
        bool PageAdIsReady();
        bool PageAdIsShowing();
        /// <summary>
        /// 立刻无条件显示一次
        /// </summary>
        void PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null);
    }

    /// <summary>
    /// 插屏
    /// </summary>
    public interface IDDAdPage40Secs
    {
        /// <summary>
        /// 距上次显示间隔40秒后才显示
        /// </summary>
        void PageAdShow40Sec间隔上次显示40秒(Action<bool> aBonusAction = null);
    }
}
