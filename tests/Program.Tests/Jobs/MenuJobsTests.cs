using System.Globalization;
using com.dd;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuJobsTests : GameTest
{
    static MainAI Main => GameObject.Find("MainSceneCanvas/MainAI").GetComponent<MainAI>();

    [Fact]
    public void Job01_BootShowsTheMenuAndOffersAnAffordableSkin()
    {
        CultureInfo ui = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        try
        {
            GamePref.sInstance.mCoin = 150;
            Host.LoadMain();
            Player.Frame();

            Assert.True(GamePref.sInstance.mIsShowChinese);
            Assert.Contains("item01", DDNorriNiaIAP.registered);
            Assert.True(DDNorriNiaIAP.initialised);
            Assert.True(DDNorriNiaAD.bannerShown);
            Assert.Equal("150", Get<Text>(Main, "mCoinnumber").text);
            GameObject[] skins = Get<GameObject[]>(Main, "mSnakeType");
            Assert.True(skins[0].activeSelf);
            Assert.False(skins[1].activeSelf);
            GameObject[] buttons = Get<GameObject[]>(Main, "mButtonGameObjects");
            Assert.Same(Get<Sprite[]>(Main, "mChineseAudioImages")[0], buttons[9].GetComponent<Image>().sprite);
            Assert.True(Get<GameObject>(Main, "mCanBuySkinTipe").activeSelf);

            Run(2);
            Assert.Equal(1, SceneManager.sceneCount);
            Run(0.2f);
            Assert.Equal("ShowSkinTipeScene", SceneManager.GetSceneAt(1).name);
            Assert.Empty(Exceptions);
        }
        finally
        {
            CultureInfo.CurrentUICulture = ui;
        }
    }
}
