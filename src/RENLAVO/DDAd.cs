using System;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// The game's ad facade over the ad service. The first use creates the service, starts
    /// analytics and sends the startup report, so every ID in DDGlobalData must be set before.
    /// Once ads are removed, banner and page ads are no longer shown. A refused show still calls
    /// back at once, with false.
    /// </summary>
    public class DDAd : IDDAdBanner, IDDAdReward, IDDAdPage, IDDAdPage40Secs
    {
        const string NO_AD_KEY = "_DD_NO_AD_";
        const float PAGE_AD_INTERVAL = 40f;

        static DDAd _sInstance;
        public static DDAd sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    _sInstance = new DDAd();
                }
                return _sInstance;
            }
        }

        IDDAD mAd;
        float mLastPageAdTime = -PAGE_AD_INTERVAL;
        bool mSkipNextBGSelfAd;

        DDAd()
        {
            mAd = DDInterface.sInstance.ad;
            DDBaiduMTJ.StartMTJ(DDGlobalData.XQ_BAIDU_MTJ_ID, DDGlobalData.XQ_BAIDU_MTJ_CHANNEL);
            _DDUploadInfo.UploadStartupEvent();
        }

        /// <summary>
        /// Remembered in PlayerPrefs, so it holds after a restart.
        /// </summary>
        public static bool IsNoAd()
        {
            return PlayerPrefs.GetInt(NO_AD_KEY, 0) == 1;
        }

        public void SetBuyNoADSuccess(bool aSuccess)
        {
            PlayerPrefs.SetInt(NO_AD_KEY, aSuccess ? 1 : 0);
            GamePref.sInstance.Save();
        }

        public void BannerAdShow(bool aBottom = true)
        {
            if (IsNoAd())
            {
                return;
            }
            mAd.BannerAdShow(aBottom);
        }

        public void BannerAdDestroy()
        {
            mAd.BannerAdDestroy();
        }

        public bool RewardAdIsReady()
        {
            return mAd.RewardAdIsReady();
        }

        public bool RewardAdIsShowing()
        {
            return mAd.RewardAdIsShowing();
        }

        public void RewardAdShow(Action<bool> aBonusAction = null)
        {
            mAd.RewardAdShow(aBonusAction);
        }

        public bool PageAdIsReady()
        {
            return mAd.PageAdIsReady();
        }

        public bool PageAdIsShowing()
        {
            return mAd.PageAdIsShowing();
        }

        public void PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null)
        {
            if (IsNoAd())
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }
            mAd.PageAdShowNow立刻无条件显示((bool aShown) =>
            {
                if (aShown)
                {
                    mLastPageAdTime = Time.realtimeSinceStartup;
                }
                if (aBonusAction != null)
                {
                    aBonusAction(aShown);
                }
            });
        }

        /// <summary>
        /// Shows a page ad only when 40 seconds have passed since the last one shown.
        /// </summary>
        public void PageAdShow40Sec间隔上次显示40秒(Action<bool> aBonusAction = null)
        {
            if (Time.realtimeSinceStartup - mLastPageAdTime < PAGE_AD_INTERVAL)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }
            PageAdShowNow立刻无条件显示(aBonusAction);
        }

        /// <summary>
        /// The next self ad on return from the background is skipped.
        /// </summary>
        public void SkipNextBGSelfAd()
        {
            mSkipNextBGSelfAd = true;
        }
    }
}
