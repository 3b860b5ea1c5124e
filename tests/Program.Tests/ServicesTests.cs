/*
 * Checks the ad, billing and analytics services on their own, with "main" loaded by the
 * constructor before every test. PaidStore supplies the static methods of a billing plug-in that
 * sells. Its Buy answers by sending OnBuyComplete to the __DDNorriniaIAP object, as the plug-in
 * would.
 */
using System;
using System.Collections.Generic;
using com.baidu.mobstat;
using com.dd;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>A store that accepts every purchase; it stands for the paid billing plug-in.</summary>
public static class PaidStore
{
    public static void RegComsumable(string itemId) { }
    public static void RegFindBoughtDelay() { }
    public static void Init() { }
    /// <summary>
    /// Completion is a message carrying the item id with a fixed suffix.
    /// </summary>
    public static void Buy(string itemId) =>
        com.unity3d.player.UnityPlayer.UnitySendMessage("__DDNorriniaIAP", "OnBuyComplete", itemId + "*/*");
}

public class ServicesTests : GameTest
{
    public ServicesTests() => SceneManager.LoadScene("main");

    [Fact]
    public void NorriniaAdsShowOnceASecondAndCallBackWhenTheJavaSideIsDone()
    {
        var ad = (DDNorriniaAD)DDInterface.sInstance.ad;
        var results = new List<string>();
        // Straight after loading, a reward ad is refused and the callback runs at once with false.
        ad.RewardAdShow(ok => results.Add("early " + ok));
        Assert.Equal(new[] { "early False" }, results);

        Run(1.1f);
        // After 1.1 s a reward ad is accepted, with its true answer coming on the next frame. A
        // page ad asked for in the same moment is refused at once with false.
        ad.RewardAdShow(ok => results.Add("reward " + ok));
        ad.PageAdShowNow立刻无条件显示(ok => results.Add("page " + ok));
        Assert.Equal(new[] { "early False", "page False" }, results);
        Player.Frame();
        Assert.Equal(new[] { "early False", "page False", "reward True" }, results);
        Assert.Equal(1, DDNorriNiaAD.rewardAdsShown);
        Assert.Equal(0, DDNorriNiaAD.pageAdsShown);
    }

    [Fact]
    public void PageAdsArePacedAndRemovedAdsStayRemovedAfterARestart()
    {
        var results = new List<bool>();
        Run(1.1f);
        // Worked pacing: the first page ad at 1.1 s is shown, one 20 s later is refused, and one
        // asked for 41 s after the first is shown, for two in all.
        DDAd.sInstance.PageAdShow40Sec间隔上次显示40秒(results.Add);
        Run(20);
        DDAd.sInstance.PageAdShow40Sec间隔上次显示40秒(results.Add);
        Assert.Equal(new[] { true, false }, results);
        Run(21);
        DDAd.sInstance.PageAdShow40Sec间隔上次显示40秒();
        Player.Frame();
        Assert.Equal(2, DDNorriNiaAD.pageAdsShown);

        // The no-ads purchase is stored, and after a restart the banner and page ads are refused.
        DDAd.sInstance.SetBuyNoADSuccess(true);
        Run(1.1f);
        Restart();
        SceneManager.LoadScene("main");
        Run(1.1f);
        Assert.True(DDAd.IsNoAd());
        DDAd.sInstance.BannerAdShow(true);
        DDAd.sInstance.PageAdShowNow立刻无条件显示(results.Add);
        Assert.Equal(new[] { true, false, false }, results);
        Player.Frame();
        Assert.False(DDNorriNiaAD.bannerShown);
        Assert.Equal(0, DDNorriNiaAD.pageAdsShown);
    }

    [Fact]
    public void AnalyticsEventsReachStatServiceOnceTheAdFacadeHasStartedIt()
    {
        // An event logged before the ad facade starts StatService never reaches it.
        DDAnalytics.LogEvent("Before.Start()");
        DDGlobalData.XQ_BAIDU_MTJ_ID = "mtj-key";
        DDGlobalData.XQ_BAIDU_MTJ_CHANNEL = string.Empty;
        Assert.NotNull(DDAd.sInstance);
        DDAnalytics.LogEvent("Shop.Buy(Gem)");

        Assert.True(StatService.started);
        Assert.Equal("mtj-key", StatService.appKey);
        Assert.Equal(new[] { "UMENG_CHANNEL" }, com.dd.DDHXUtil.keysAsked);
        // Only the event after the start arrives, with its name changed: "Shop.Buy(Gem)" becomes
        // "Shop BuyGem", the dot turned into a space and the brackets dropped.
        Assert.Equal(new[] { "任意事件: Shop BuyGem" }, StatService.events);
    }
}
