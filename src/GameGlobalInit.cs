/*
 * Sets up app-wide settings once per process: video ads on, Chinese display from language
 * detection, publisher type, purchase registration, and the ad and analytics identifiers held in
 * DDGlobalData. A static flag makes repeated calls return at once. The consumable item, the
 * bought-items callback and the app number are all set before DDIap.Init() runs, and a foreground
 * callback that only logs is installed last.
 */
using System.Collections.Generic;
using UnityEngine;
using RENLAVO;

public class GameGlobalInit
{
    /// <summary>
    /// Static, so the guard holds for the whole process and not per instance.
    /// </summary>
    static bool sIsInited = false;
    public static void Init()
    {
        if (sIsInited)
            return;

        // Chinese display starts off and is switched on only when the CN-or-TW check, made after
        // the language type is set to auto, succeeds.
        GamePref.sInstance.UsingVideoAd = true;
        GamePref.sInstance.mIsShowChinese = false;
        DDLang.SetLangType(DDLang.LangType.auto);

        if (DDLang.IsCN_OR_TW())
        {
            GamePref.sInstance.mIsShowChinese = true;
        }

        // The flag is raised here, before the purchase and ad setup below, so a later call returns
        // early even if that setup did not finish.
        sIsInited = true;

        DDGlobalData.PUBLISHER_TYPE = DDGlobalData.enumPUBLISHER_TYPE.GT7;

        DDIap.sInstance.RegComsumable可消耗("item01"); 

        DDIap.sInstance.RegFindBoughtDelay((HashSet<string> aBoughtItems) => 
        {
        });

        DDIap.sInstance.pGlobalAppNum = 1014;
        DDIap.sInstance.Init();

        DDGlobalData.APPSTORE_URL = "https://itunes.apple.com/app/idYOUR_APPSTORE_APP_ID";

        DDGlobalData.ANDROID_ADMOB_APPID = "YOUR_ANDROID_ADMOB_APP_ID";
        DDGlobalData.ANDROID_ADMOB_BANNER = "YOUR_ANDROID_ADMOB_BANNER_ID";
        DDGlobalData.ANDROID_ADMOB_PAGE = "YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";
        DDGlobalData.ANDROID_ADMOB_REWARD_VIDEO = "YOUR_ANDROID_ADMOB_REWARD_VIDEO_ID";

        DDGlobalData.IOS_ADMOB_APPID = "YOUR_IOS_ADMOB_APP_ID";
        DDGlobalData.IOS_ADMOB_BANNER = "YOUR_IOS_ADMOB_BANNER_ID";
        DDGlobalData.IOS_ADMOB_PAGE = "YOUR_IOS_ADMOB_INTERSTITIAL_ID";
        DDGlobalData.IOS_ADMOB_REWARD_VIDEO = "YOUR_IOS_ADMOB_REWARD_VIDEO_ID";

        DDGlobalData.ANDROID_FACEBOOK_BANNER_KEY = "YOUR_ANDROID_FACEBOOK_BANNER_KEY";
        DDGlobalData.ANDROID_FACEBOOK_PAGE_KEY = "YOUR_ANDROID_FACEBOOK_PAGE_KEY";

        DDGlobalData.IOS_FACEBOOK_BANNER_KEY = "YOUR_IOS_FACEBOOK_BANNER_KEY";
        DDGlobalData.IOS_FACEBOOK_PAGE_KEY = "YOUR_IOS_FACEBOOK_PAGE_KEY";


        DDGlobalData.HX_XD_SPLASH_AD_ID = "YOUR_SPLASH_AD_ID";
        DDGlobalData.HX_XD_BANNER_AD_ID = "YOUR_BANNER_AD_ID";
        DDGlobalData.HX_XD_PAGE_AD_ID = "YOUR_PAGE_AD_ID";
        DDGlobalData.HX_XD_VIDEO_AD_ID = "YOUR_VIDEO_AD_ID";

        DDGlobalData.XQ_YOUMENG_ID = "YOUR_UMENG_APP_KEY";

        DDGlobalData.XQ_BAIDU_MTJ_ID = "YOUR_BAIDU_MTJ_ID";
        DDGlobalData.XQ_BAIDU_MTJ_CHANNEL = string.Empty;

        DDAd ad = DDAd.sInstance;

        DDForegroundEvent.SetFGEventCallback(() => { DDLog.Log("后台到前台事件"); });
    }
}
