/*
 * Drives the game's menu scenes through the simulated host and checks what each job leaves behind:
 * GamePref fields, PlayerPrefs keys, which scene is on top, which sprites are shown and what the
 * ad, store, analytics and link services recorded. Boot loads "main" under a chosen culture.
 * OnLoad hooks sceneLoaded so that a loaded scene gets its canvas and AI from Build, finished by
 * Ready. Push then finds that AI by path, so OnLoad has to be called before its scene is pushed or
 * loaded. Every test in the class ends by asserting that no exceptions were caught.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using com.baidu.mobstat;
using com.dd;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuJobsTests : GameTest
{
    /// <summary>
    /// Looked up by path on each use rather than kept, so after a Restart or reboot it finds the AI
    /// of whichever main scene is loaded at that point.
    /// </summary>
    static MainAI Main => GameObject.Find("MainSceneCanvas/MainAI").GetComponent<MainAI>();

    /// <summary>
    /// Read from GamePref.sInstance on each use, so code after a Restart sees the instance current
    /// at that point.
    /// </summary>
    static GamePref Pref => GamePref.sInstance;

    /// <summary>
    /// The last scene in SceneManager's list, which is the most recently pushed one because pushed
    /// scenes are added after main.
    /// </summary>
    static string Top => SceneManager.GetSceneAt(SceneManager.sceneCount - 1).name;

    /// <summary>
    /// The music is the AudioSource on the __DDPool object, which Job02 checks for isPlaying.
    /// </summary>
    static AudioSource Music => GameObject.Find("__DDPool").GetComponent<AudioSource>();

    /// <summary>
    /// The tests depend on the button order. In every menu, 1 is cut-ads, 3 is settings, 4 to 8 fan
    /// out from 3, and 8 is sound. In the main menu, 2 opens the skin shop.
    /// </summary>
    static GameObject[] Buttons(MonoBehaviour ai) => Get<GameObject[]>(ai, "mButtonGameObjects");

    static ButtonController Controller(MonoBehaviour ai) => ai.GetComponent<ButtonController>();

    /// <summary>
    /// Art reads the sprite on the Image of the object held in the named field, for Assert.Same
    /// comparisons against Sprite below.
    /// </summary>
    static Sprite Art(MonoBehaviour ai, string image) => Get<GameObject>(ai, image).GetComponent<Image>().sprite;

    /// <summary>
    /// Picks one entry of a sprite array field. The language and sound tests use index 0 and 1 as
    /// the two states.
    /// </summary>
    static Sprite Sprite(MonoBehaviour ai, string sprites, int index) => Get<Sprite[]>(ai, sprites)[index];

    /// <summary>The rate and more-apps services, which do nothing on this channel, as calls.</summary>
    class Calls : IDDRATE, IDDMoreApps
    {
        /// <summary>
        /// Static, so it outlives every instance and every test; Job07 clears it before counting.
        /// </summary>
        public static readonly List<string> Made = new List<string>();
        public void Rate() => Made.Add("Rate");
        public void Open() => Made.Add("MoreApps");
    }

    /// <summary>Boots "main" through the host on a device in that language.</summary>
    static void Boot(string culture)
    {
        // Both cultures are saved first so the finally block can put the device back exactly as it
        // was.
        CultureInfo ui = CultureInfo.CurrentUICulture, region = CultureInfo.CurrentCulture;
        // The chained assignment gives the UI culture and the formatting culture the same value.
        CultureInfo.CurrentUICulture = CultureInfo.CurrentCulture = new CultureInfo(culture);
        try
        {
            // The game settles its language while LoadMain runs, so the culture only has to hold
            // for this call. The finally block restores it even when loading throws, so it cannot
            // leak into later tests.
            Host.LoadMain();
        }
        finally
        {
            CultureInfo.CurrentUICulture = ui;
            CultureInfo.CurrentCulture = region;
        }
        Player.Frame();
    }

    /// <summary>Makes the scene's canvas and AI whenever the scene loads, as its scene file would.</summary>
    static void OnLoad<T>(string scene) where T : MonoBehaviour
    {
        // The handler is never removed, so it builds the canvas again on every later load of a
        // scene with that name, including repeated pushes and loads after a Restart.
        SceneManager.sceneLoaded += (loaded, mode) =>
        {
            if (loaded.name == scene)
            {
                // Build names the canvas "<scene>Canvas" and its child after T, which is the path
                // Push and the tests look up.
                Build<T>(scene + "Canvas", typeof(T).Name, Ready);
            }
        };
    }

    static T Push<T>(string scene) where T : MonoBehaviour
    {
        DDLoadLevel.PushScene(scene);
        // PushScene has to raise sceneLoaded before it returns for this lookup to work. Without an
        // earlier OnLoad for the scene, Find returns null and GetComponent throws.
        return GameObject.Find(scene + "Canvas/" + typeof(T).Name).GetComponent<T>();
    }

    /// <summary>What the scenes hold beyond Fill's blanks: lights, skin models, parent buttons, the coin label.</summary>
    static void Ready(MonoBehaviour ai)
    {
        // The pause, failed and skin menus each get a Light on the PopupBox layer; Job11 later
        // finds its culling mask set by the pause menu.
        if (ai is PauseAI || ai is FailedAI || ai is SkinAI)
        {
            Get<GameObject>(ai, "mLight").AddComponent<Light>();
            Get<GameObject>(ai, "mLight").layer = (int)GameLayerMaskType.PopupBox;
        }
        if (ai is PauseAI)
        {
            // The pause AI's parent object gets a Button component.
            ai.transform.parent.gameObject.AddComponent<Button>();
        }
        if (ai is SkinAI)
        {
            // Each skin model gets a SkinSnake whose mSkinSnake field is an empty array rather
            // than null.
            foreach (GameObject snake in Get<GameObject[]>(ai, "mSnakeGameObjects"))
            {
                Set(snake.AddComponent<SkinSnake>(), "mSkinSnake", new GameObject[0]);
            }
        }
        if (ai is AdsSceneAI)
        {
            // The ads menu gets a "CoinNumber" child with a Text under mCoinEffect.
            Make("CoinNumber", Get<GameObject>(ai, "mCoinEffect").transform, true, typeof(Text));
        }
    }

    [Fact]
    public void Job01_BootShowsTheMenuAndOffersAnAffordableSkin()
    {
        CultureInfo ui = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        try
        {
            // 150 coins is more than skin 2's price of 100 in Job04, and the mCanBuySkinTipe hint
            // shows once boot is done.
            GamePref.sInstance.mCoin = 150;
            Host.LoadMain();
            Player.Frame();

            Assert.True(GamePref.sInstance.mIsShowChinese);
            // The Chinese flag is set from the zh-CN UI culture alone. Booting also registers
            // "item01", initialises the store and shows the banner.
            Assert.Contains("item01", DDNorriNiaIAP.registered);
            Assert.True(DDNorriNiaIAP.initialised);
            Assert.True(DDNorriNiaAD.bannerShown);
            Assert.Equal("150", Get<Text>(Main, "mCoinnumber").text);
            // A new player has only skin 1, which is index 0 of the zero-based mSnakeType.
            GameObject[] skins = Get<GameObject[]>(Main, "mSnakeType");
            Assert.True(skins[0].activeSelf);
            Assert.False(skins[1].activeSelf);
            GameObject[] buttons = Get<GameObject[]>(Main, "mButtonGameObjects");
            // In Chinese, button 9 takes its sprite from mChineseAudioImages.
            Assert.Same(Get<Sprite[]>(Main, "mChineseAudioImages")[0], buttons[9].GetComponent<Image>().sprite);
            Assert.True(Get<GameObject>(Main, "mCanBuySkinTipe").activeSelf);

            // The skin hint scene opens between 2 and 2.2 s after boot, as the second scene on top
            // of main.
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

    [Fact]
    public void Job02_SoundButtonsFlipTheSwitchTheMusicAndTheSceneIcon()
    {
        Boot("en-US");
        OnLoad<PauseAI>("PauseScene");
        OnLoad<FailedAI>("FailedScene");
        void Heard(bool on, MonoBehaviour ai)
        {
            Assert.Equal(on, Pref.mIsPlayAudio);
            // PlayerPrefs stores the switch as 1 for on and -1 for off, never 0.
            Assert.Equal(on ? 1 : -1, PlayerPrefs.GetInt("mIsPlayAudio"));
            Assert.Equal(on, Music.isPlaying);
            // Index 0 of mAudioImages is the on icon and 1 the off icon, checked on the button 8
            // of the menu that was just clicked.
            Assert.Same(Sprite(ai, "mAudioImages", on ? 0 : 1), Buttons(ai)[8].GetComponent<Image>().sprite);
        }
        Assert.True(Music.isPlaying);
        // The main menu switches sound off, the pause menu switches it back on and the failed menu
        // off again, so all three menus share one switch.
        Click(Buttons(Main)[8], Controller(Main).OnMainSceneAudioButtonClick);
        Heard(false, Main);

        PauseAI pause = Push<PauseAI>("PauseScene");
        Player.Frame();
        // The click comes from a freshly made object, yet Heard checks the menu's own button 8, so
        // the handler updates the menu's button array and not the clicked object.
        Click(Make("PauseSceneAudioButton"), Controller(pause).OnPauseSceneAudioButtonClick);
        Heard(true, pause);

        FailedAI failed = Push<FailedAI>("FailedScene");
        Player.Frame();
        Click(Make("FailedSceneAudioButton"), Controller(failed).OnFailedSceneAudioButtonClick);
        Heard(false, failed);
        Assert.Empty(Exceptions);
    }

    /// <summary>Two clicks on button 3: buttons 4 to 8 spread out from it, then fold into it and hide.</summary>
    static void Fan(MonoBehaviour ai, Action click)
    {
        GameObject[] buttons = Buttons(ai);
        // Skip(4).Take(5) selects indices 4 to 8. The query is lazy, but the array never changes,
        // so each Assert.All sees the same five objects.
        IEnumerable<GameObject> fan = buttons.Skip(4).Take(5);
        // Placing button 3 at a known world position lets the next check confirm that every fan
        // button starts exactly on it.
        buttons[3].transform.position = new Vector3(100, 200, 0);
        Click(buttons[3], click);
        Assert.All(fan, b => Assert.Equal(buttons[3].transform.position, b.transform.position));
        // At 1.1 s the spread is still running and button 3 stays disabled. By 1.3 s it has
        // finished and every fan button sits at local zero with unit scale.
        Run(1.1f);
        Assert.False(buttons[3].GetComponent<Button>().enabled);
        Run(0.2f);
        Assert.All(fan, b => Assert.True(b.activeSelf && b.GetComponent<Button>().enabled));
        Assert.All(fan, b => Assert.Equal(Vector3.zero, b.transform.localPosition));
        Assert.All(fan, b => Assert.Equal(Vector3.one, b.transform.localScale));
        Assert.True(buttons[3].GetComponent<Button>().enabled);

        Click(buttons[3], click);
        // Folding disables the fan buttons at once, before any time passes.
        Assert.All(fan, b => Assert.False(b.GetComponent<Button>().enabled));
        Run(0.8f);
        // The fold is shorter than the spread: it is still running at 0.8 s and done by 1.0 s,
        // when the fan is hidden and button 3 is enabled again.
        Assert.False(buttons[3].GetComponent<Button>().enabled);
        Run(0.2f);
        Assert.All(fan, b => Assert.False(b.activeSelf));
        Assert.True(buttons[3].GetComponent<Button>().enabled);
    }

    [Fact]
    public void Job03_SettingsButtonsFanOutAndFoldBackInEveryMenu()
    {
        Boot("en-US");
        OnLoad<PauseAI>("PauseScene");
        OnLoad<FailedAI>("FailedScene");
        PauseAI pause = Push<PauseAI>("PauseScene");
        FailedAI failed = Push<FailedAI>("FailedScene");
        // Both menus are pushed over main, and 0.6 s passes, before any fan is clicked. Main stays
        // loaded underneath, so all three AIs can be driven.
        Run(0.6f);

        Fan(Main, Controller(Main).OnMainSceneSettingButtonClick);
        Fan(pause, Controller(pause).OnPauseSceneSettingButtonClick);
        Fan(failed, Controller(failed).OnFailedSceneSettingButtonClick);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job04_SkinShopSellsSkinsForCoinsSelectsOwnedOnesAndGoesBack()
    {
        Boot("en-US");
        OnLoad<SkinAI>("SkinScene");
        OnLoad<PauseAI>("PauseScene");
        // Worked through the buys below: skin 2 costs 100 (1300 to 1200), skin 3 costs 500 (to
        // 700) and skin 4 costs 666 (to 34). Skin 5 costs more than 34, so its click changes
        // nothing and skin 4 stays selected. Skin 2 is already owned, so it is reselected for
        // free.
        Pref.mCoin = 1300;
        Click(Buttons(Main)[2], Controller(Main).OnMainSceneSkinButtonClick);
        Run(0.1f);
        Assert.Equal("SkinScene", Top);
        SkinAI shop = GameObject.Find("SkinSceneCanvas/SkinAI").GetComponent<SkinAI>();
        void Buy(string button, int coins, int skin)
        {
            // The name of the new object is the only thing that differs between calls, so the
            // handler takes the skin number from it; both name forms are accepted.
            Click(Make(button), Controller(shop).OnSkinSceneBuyButtonClick);
            Assert.Equal(coins, Pref.mCoin);
            Assert.Equal(coins.ToString(), Get<Text>(shop, "mCoinCount").text);
            Assert.Equal(coins.ToString(), Get<Text>(Main, "mCoinnumber").text);
            Assert.Equal(skin, Pref.mSkinIndex);
            // The main menu stays loaded under SkinScene, and its coin label and zero-based skin
            // models update too.
            Assert.True(Get<GameObject[]>(Main, "mSnakeType")[skin - 1].activeSelf);
        }
        Buy("SkinSceneBuy2", 1200, 2);
        Buy("SkinSceneBuyButon3", 700, 3);
        Buy("SkinSceneBuy4", 34, 4);
        Buy("SkinSceneBuyButon5", 34, 4);
        Buy("SkinSceneBuy2", 34, 2);
        Assert.True(Pref.mIsHaveSkinIndex2 && Pref.mIsHaveSkinIndex3 && Pref.mIsHaveSkinIndex4);
        Assert.False(Pref.mIsHaveSkinIndex5);
        Click(Make("SkinSceneBackButton"), Controller(shop).OnSkinSceneBackButtonClick);
        Assert.Equal("main", Top);

        // Setting PauseGame before the push lets the check after Back show that the shop restores
        // the state it found, which here is different from the Back to main above.
        Pref.mGameState = GamePref.GameState.PauseGame;
        PauseAI pause = Push<PauseAI>("PauseScene");
        Player.Frame();
        Click(Make("PauseSceneSkinButton"), Controller(pause).OnPauseSceneSkinButtonClick);
        Assert.Equal(GamePref.GameState.Skining, Pref.mGameState);
        Run(0.1f);
        shop = GameObject.Find("SkinSceneCanvas/SkinAI").GetComponent<SkinAI>();
        Click(Make("SkinSceneBackButton"), Controller(shop).OnSkinSceneBackButtonClick);
        Assert.Equal(GamePref.GameState.PauseGame, Pref.mGameState);
        Assert.Equal("PauseScene", Top);
        Assert.Empty(Exceptions);
    }

    /// <summary>A new player on a device whose billing plug-in sells (PaidStore), booted into "main".</summary>
    void RebootWithPaidStore()
    {
        Restart();
        // Registers PaidStore under the Java class name, so the game's calls to that plug-in class
        // reach PaidStore. The call comes after Restart, so a fresh player boots with it.
        AndroidJavaObject.Register("com.dd.DDNorriNiaIAP", typeof(PaidStore));
        Boot("en-US");
    }

    [Fact]
    public void Job05_SubscriptionSkinsNeedAPlanThatOnlyAPaidStoreSells()
    {
        Boot("en-US");
        OnLoad<SkinAI>("SkinScene");
        OnLoad<VIPSceneAI>("VIPScene");
        Click(Buttons(Main)[2], Controller(Main).OnMainSceneSkinButtonClick);
        Run(0.1f);
        // The skin buttons and the plan buttons share one ButtonController: its pending skin is per instance.
        ButtonController shop = GameObject.Find("SkinSceneCanvas/SkinAI").GetComponent<ButtonController>();
        // Skin 10 is not sold directly to a player without a plan; the click opens VIPScene
        // instead.
        Click(Make("SkinSceneBuy10"), shop.OnSkinSceneBuyButtonClick);
        Assert.Equal("VIPScene", Top);
        Run(1.1f);
        Click(Make("VIPSceneStartButton"), shop.OnVIPSceneStartButtonClick);
        Player.Frame();
        // Without the paid store, the start plan buys nothing: no weekly flag, ads stay on, skin 1
        // stays selected and VIPScene stays open until it is closed.
        Assert.False(Pref.WeekSubscription);
        Assert.False(DDAd.IsNoAd());
        Assert.Equal(1, Pref.mSkinIndex);
        Assert.Equal("VIPScene", Top);
        Click(Make("VIPSceneCloseButton"), shop.OnVIPSceneCloseButtonClick);
        Run(1.1f);
        Assert.Equal("SkinScene", Top);

        RebootWithPaidStore();
        OnLoad<SkinAI>("SkinScene");
        OnLoad<VIPSceneAI>("VIPScene");
        Click(Buttons(Main)[2], Controller(Main).OnMainSceneSkinButtonClick);
        Run(0.1f);
        shop = GameObject.Find("SkinSceneCanvas/SkinAI").GetComponent<ButtonController>();
        // Week, month and year plans, in the same order as the flags checked below. Pass i pairs
        // plan i with skin 12 + i.
        Action[] plans = { shop.OnVIPSceneStartButtonClick, shop.OnVIPSceneMonthButtonClick, shop.OnVIPSceneYearButtonClick };
        for (int i = 0; i < plans.Length; i++)
        {
            // All three flags are cleared first, so each pass proves that only plan i set its own
            // flag.
            Pref.WeekSubscription = Pref.MonthSubscription = Pref.YearSubscription = false;
            Click(Make("SkinSceneBuy" + (12 + i)), shop.OnSkinSceneBuyButtonClick);
            Assert.Equal("VIPScene", Top);
            Run(0.1f);
            Click(Make("VIPScenePlanButton"), plans[i]);
            Player.Frame();
            // For i = 1 the expected array is false, true, false, and skin 13 is selected.
            Assert.Equal(new[] { i == 0, i == 1, i == 2 }, new[] { Pref.WeekSubscription, Pref.MonthSubscription, Pref.YearSubscription });
            Assert.Equal(12 + i, Pref.mSkinIndex);
            // Skin 12 + i is element 11 + i of the zero-based mSnakeType.
            Assert.True(Get<GameObject[]>(Main, "mSnakeType")[11 + i].activeSelf);
            Run(1.1f);
            Assert.Equal("SkinScene", Top);
        }
        // Holding any plan also turns ads off and sets IsSubscription是否有订阅保护罩 to 1.
        Assert.True(DDAd.IsNoAd());
        Assert.Equal(1, Pref.IsSubscription是否有订阅保护罩);
        // With a plan held, skin 10 is selected straight away and the shop stays on top.
        Click(Make("SkinSceneBuyButon10"), shop.OnSkinSceneBuyButtonClick);
        Assert.Equal(10, Pref.mSkinIndex);
        Assert.Equal("SkinScene", Top);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job06_RemoveAdsIsBoughtOnlyFromAPaidStoreAndOnlyOnce()
    {
        Boot("en-US");
        OnLoad<PauseAI>("PauseScene");
        PauseAI pause = Push<PauseAI>("PauseScene");
        Player.Frame();
        GameObject cut = Buttons(pause)[1];
        Click(cut, Controller(pause).OnPauseSceneCutAdsButtonClick);
        Player.Frame();
        Assert.True(DDNorriNiaAD.bannerShown);
        // With the store that does not sell, the click leaves the banner up, sets neither no-ad
        // flag and keeps the button usable.
        Assert.False(DDAd.IsNoAd() || Pref.mIsOnCleanADButton);
        Assert.True(cut.GetComponent<Button>().interactable);

        RebootWithPaidStore();
        cut = Buttons(Main)[1];
        Click(cut, Controller(Main).OnMainSceneCutAdsButtonClick);
        Player.Frame();
        // A paid purchase hides the banner, sets both no-ad flags and disables the button on the
        // menu that sold it.
        Assert.False(DDNorriNiaAD.bannerShown);
        Assert.True(DDAd.IsNoAd() && Pref.mIsOnCleanADButton);
        Assert.False(cut.GetComponent<Button>().interactable);

        var log = new List<string>();
        // The hook collects plain log text, which is where the repeat purchase's message box text
        // appears.
        Application.logMessageReceived += (text, stack, type) => log.Add(text);
        OnLoad<FailedAI>("FailedScene");
        FailedAI failed = Push<FailedAI>("FailedScene");
        Player.Frame();
        cut = Buttons(failed)[1];
        Click(cut, Controller(failed).OnFailedSceneCutAdsButtonClick);
        // A second menu refuses the repeat purchase with that message and disables its own cut-ads
        // button.
        Assert.Contains("msgBox You aleady bought it.", log);
        Assert.False(cut.GetComponent<Button>().interactable);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job07_RateShareMoreAppsFacebookAndTwitterFromEveryMenu()
    {
        Calls.Made.Clear();
        // The service facade is swapped before Boot, so the game sends rate and more-apps calls to
        // Calls while the store, ads and log services stay the Norrinia ones.
        ResetStatic(typeof(DDInterface), "_sInstance", new DDImpl<DDNorriniaIAP, DDNorriniaAD, DDNorriniaLOG, Calls, Calls>());
        Boot("en-US");
        OnLoad<PauseAI>("PauseScene");
        OnLoad<FailedAI>("FailedScene");
        // Pushing both menus over main keeps all three controllers alive for the click list.
        ButtonController main = Controller(Main), pause = Controller(Push<PauseAI>("PauseScene")), failed = Controller(Push<FailedAI>("FailedScene"));
        Player.Frame();
        Action[] clicks =
        {
            main.OnMainSceneAppraiseButtonClick, main.OnMainSceneAppStoreButtonClick, main.OnMainSceneShareButtonClick,
            main.OnMainScenefaceBookButtonClick, main.OnMainSceneTwitterButtonClick,
            pause.OnPauseSceneAppraiseButtonClick, pause.OnPauseSceneAppStoreButtonClick, pause.OnPauseSceneShareButtonClick,
            pause.OnPauseScenefaceBookButtonClick, pause.OnPauseSceneTwitterButtonClick,
            failed.OnFailedSceneAppraiseButtonClick, failed.OnFailedSceneAppStoreButtonClick, failed.OnFailedSceneShareButtonClick,
            failed.OnFailedScenefaceBookButtonClick, failed.OnFailedSceneTwitterButtonClick,
        };
        foreach (Action click in clicks)
        {
            Click(Make("MenuButton"), click);
        }

        string[] each = { "Rate", "MoreApps" };
        // In each menu, the first two buttons record Rate then MoreApps, which gives six entries
        // for three menus.
        Assert.Equal(each.Concat(each).Concat(each), Calls.Made);
        string[] links =
        {
            "mailto:?body=https%3A%2F%2Fitunes.apple.com%2Fapp%2FidYOUR_APPSTORE_APP_ID",
            "https://www.facebook.com/YOUR_FACEBOOK_PAGE",
            "https://twitter.com/YOUR_TWITTER_ACCOUNT",
        };
        // In each menu, Share and the two page buttons open one link each: three per menu, nine in
        // click order.
        Assert.Equal(links.Concat(links).Concat(links), Application.openedURLs);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job11_PauseHoldsTheRunAndResumeOrHomeLeavesIt()
    {
        // GameScene is loaded as the only scene, and its canvas is made here with a
        // ButtonController for the pause click.
        DDLoadLevel.LoadRoot("GameScene");
        OnLoad<PauseAI>("PauseScene");
        ButtonController game = Make("GameSceneCanvas", null, true, typeof(ButtonController)).GetComponent<ButtonController>();
        GameObject button = Make("GameScenePauseBuuton", null, true, typeof(Button));
        PauseAI pause = null;
        void Pause()
        {
            Pref.mGameState = GamePref.GameState.PlayGame;
            // Pausing stores the interrupted state in mHistoryGameState before it switches to
            // PauseGame.
            Click(button, game.OnGameScenePuaseBuutonClick);
            Assert.Equal(GamePref.GameState.PauseGame, Pref.mGameState);
            Assert.Equal(GamePref.GameState.PlayGame, Pref.mHistoryGameState);
            Assert.Equal("PauseScene", Top);
            Player.Frame();
            pause = GameObject.Find("PauseSceneCanvas/PauseAI").GetComponent<PauseAI>();
        }
        Pref.mIsCreateSnakeFood = true;
        Pause();
        // Ready only added the Light. The mask holding just the PopupBox layer bit is set by the
        // pause menu itself.
        Assert.Equal(1 << (int)GameLayerMaskType.PopupBox, Get<GameObject>(pause, "mLight").GetComponent<Light>().cullingMask);
        // With mIsCreateSnakeFood true, the pause button returns straight to PlayGame and pops the
        // pause menu.
        Click(Make("PauseScenePauseButton"), Controller(pause).OnPauseScenePauseButtonClick);
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
        Assert.Equal("GameScene", Top);

        Pref.mIsCreateSnakeFood = false;
        Pause();
        // Continue, clicked with mIsCreateSnakeFood false, leaves the state at StartGame rather
        // than PlayGame.
        Click(Make("PauseSceneContinueButton"), Controller(pause).OnPauseSceneContinueButtonClick);
        Assert.Equal(GamePref.GameState.StartGame, Pref.mGameState);
        Assert.Equal("GameScene", Top);

        Pause();
        // Retry drops both GameScene and the pause menu and loads main on its own.
        Click(Make("PauseSceneRetryButton"), Controller(pause).OnPauseSceneRetryButtonClcik);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("main", Top);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job17_AdsPromptPaysCoinsAfterAnAdOrGoesBack()
    {
        Boot("en-US");
        OnLoad<AdsSceneAI>("AdsScene");
        // A second passes first, since ServicesTests shows a reward ad asked for straight after
        // loading is refused.
        Run(1);
        AdsSceneAI ads = Push<AdsSceneAI>("AdsScene");
        Player.Frame();
        Assert.Equal(GamePref.GameState.PlayAds, Pref.mGameState);
        // Entering the prompt set PlayAds; Yes asks for one reward ad, which is answered on the
        // next frame.
        Click(Make("AdsSceneTrueButton"), Controller(ads).OnAdsSceneTrueButtonClick);
        Player.Frame();
        Assert.Equal(1, DDNorriNiaAD.rewardAdsShown);
        Run(3.1f);
        // 3.1 s later the reward lands, checked only as a range of 20 to 40 coins. The main label
        // matches, the state is None and the prompt has closed.
        Assert.InRange(Pref.mCoin, 20, 40);
        Assert.Equal(Pref.mCoin.ToString(), Get<Text>(Main, "mCoinnumber").text);
        Assert.Equal(GamePref.GameState.None, Pref.mGameState);
        Assert.Equal("main", Top);

        // Declining from GameOver keeps that state, and No returns to main without resetting it.
        Pref.mGameState = GamePref.GameState.GameOver;
        ads = Push<AdsSceneAI>("AdsScene");
        Player.Frame();
        Click(Make("AdsSceneFalseButton"), Controller(ads).OnAdsSceneFalseButtonClick);
        Assert.Equal(GamePref.GameState.GameOver, Pref.mGameState);
        Assert.Equal("main", Top);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job19_BootStartsAnalyticsAndReportsStartAndResumeToTheServer()
    {
        // Port 0 lets the OS pick a free port. The listener is stopped at once so that
        // HttpListener can bind the same address.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string address = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add("http://" + address + "/");
        server.Start();
        var paths = new List<string>();
        // The background server answers two requests, the first with interval 45 and the second
        // with 50, so each value shows which reply the game has read.
        _ = Task.Run(async () =>
        {
            for (int interval = 45; interval <= 50; interval += 5)
            {
                HttpListenerContext context = await server.GetContextAsync();
                paths.Add(context.Request.Url.AbsolutePath);
                using (var writer = new StreamWriter(context.Response.OutputStream))
                {
                    // Each reply is an [ad] section whose PageShowInterval is what GetPageInterval
                    // later returns.
                    writer.Write("[ad]\nPageShowInterval = " + interval + "\n");
                }
            }
        });
        void Await(int interval)
        {
            // Polls for up to 600 frames, 5 ms apart, because the reply arrives on another thread;
            // the assert after the loop fails if it never arrives.
            for (int i = 0; i < 600 && _DDUploadInfo.GetPageInterval() != interval; i++)
            {
                Player.Frame();
                Thread.Sleep(5);
            }
            Assert.Equal(interval, _DDUploadInfo.GetPageInterval());
        }
        // With this variable set, the requests checked below reach the local server. The finally
        // block clears it so later tests are unaffected.
        Environment.SetEnvironmentVariable("UNITY_WWW_LOOPBACK", address);
        try
        {
            Boot("en-US");
            Await(45);
            // Pausing the player and then resuming it is what produces the second request, to
            // resume.php.
            Player.Pause(true);
            Player.Frame(3600);
            Player.Pause(false);
            Await(50);
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_WWW_LOOPBACK", null);
        }
        // Start is reported at boot and resume after the pause, in that order.
        Assert.Equal(new[] { "/ddad/adv3_20190212/start.php", "/ddad/adv3_20190212/resume.php" }, paths);
        Assert.True(StatService.started);
        Assert.Equal("YOUR_BAIDU_MTJ_ID", StatService.appKey);

        OnLoad<AdsSceneAI>("AdsScene");
        AdsSceneAI ads = Push<AdsSceneAI>("AdsScene");
        Player.Frame();
        Click(Make("AdsSceneTrueButton"), Controller(ads).OnAdsSceneTrueButtonClick);
        // Showing a reward ad is also recorded as a StatService event.
        Assert.Equal(new[] { "任意事件: RewardAdShow" }, StatService.events);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job20_PrefsAreKeptUnderTheirNamesAndReadBackAfterARestart()
    {
        SceneManager.LoadScene("main");
        // Each setter writes through at once to PlayerPrefs, under the field's own name.
        Pref.mIsPlayAudio = false;
        Pref.mIsHaveSkinIndex3 = true;
        Pref.mSkinIndex = 3;
        Pref.mRotateSpeedTest = 2.5f;
        Pref.IsSubscription是否有订阅保护罩 = 1;
        Pref.mGameState = GamePref.GameState.PlayGame;
        // Booleans are stored as 1 and -1; floats are stored as floats.
        Assert.Equal(-1, PlayerPrefs.GetInt("mIsPlayAudio"));
        Assert.Equal(1, PlayerPrefs.GetInt("mIsHaveSkinIndex3"));
        Assert.Equal(3, PlayerPrefs.GetInt("mSkinIndex"));
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("mRotateSpeedTest"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsSubscription是否有订阅保护罩"));
        Run(1.1f);

        Restart();
        Assert.False(Pref.mIsPlayAudio);
        Assert.True(Pref.mIsHaveSkinIndex3);
        Assert.Equal(3, Pref.mSkinIndex);
        Assert.Equal(2.5f, Pref.mRotateSpeedTest);
        Assert.Equal(1, Pref.IsSubscription是否有订阅保护罩);
        // mGameState is the one value not restored: after a restart it is None.
        Assert.Equal(GamePref.GameState.None, Pref.mGameState);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job21_EachSceneShowsChineseOrDefaultArtByTheLanguage()
    {
        // chinese is both the loop flag and the sprite index. In every scene's pair, element 0 is
        // the default art and element 1 the Chinese art.
        foreach (int chinese in new[] { 0, 1 })
        {
            // Each pass restarts before booting, so both languages start from the same state.
            Restart();
            Boot(chinese == 1 ? "zh-CN" : "en-US");
            OnLoad<PauseAI>("PauseScene");
            OnLoad<FailedAI>("FailedScene");
            OnLoad<AdsSceneAI>("AdsScene");
            OnLoad<ShowSkinTipeSceneAI>("ShowSkinTipeScene");
            OnLoad<ThroughTipeSceneAI>("ThroughTipeScene");
            PauseAI pause = Push<PauseAI>("PauseScene");
            FailedAI failed = Push<FailedAI>("FailedScene");
            AdsSceneAI ads = Push<AdsSceneAI>("AdsScene");
            ShowSkinTipeSceneAI tip = Push<ShowSkinTipeSceneAI>("ShowSkinTipeScene");
            ThroughTipeSceneAI through = Push<ThroughTipeSceneAI>("ThroughTipeScene");
            Player.Frame();

            // Assert.Same checks for the exact sprite object, so a similar sprite from another
            // array would not pass.
            Assert.Same(Sprite(Main, "mTipeImageSprites", chinese), Art(Main, "mTipeImage"));
            Assert.Same(Sprite(Main, "mAdSprites", chinese), Buttons(Main)[1].GetComponent<Image>().sprite);
            Assert.Same(Sprite(pause, "mChangeSprites", chinese), Art(pause, "mPauseSceneLevel"));
            Assert.Same(Sprite(failed, "mChangeSprites", chinese), Art(failed, "mFailedSceneLevel"));
            Assert.Same(Sprite(ads, "mBackGroundSprites", chinese), Art(ads, "mBackGround"));
            Assert.Same(Sprite(tip, "mShowSkinTipeSceneBackGroundSprites", chinese), Art(tip, "mShowSkinTipeSceneBackGround"));
            Assert.Same(Sprite(through, "mThroughTipeBackGroundSprites", chinese), Art(through, "mThroughTipeBackGround"));
        }
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job22_SpeedKeysStopAtTheirBounds()
    {
        SceneManager.LoadScene("main");
        // The panel is built by hand on top of main. texts[0] starts at "1", the starting move
        // speed.
        SpeedTest panel = Build<SpeedTest>("SpeedTestCanvas", "SpeedTest");
        Text[] texts = Get<Text[]>(panel, "testTexts");
        Slider[] sliders = Get<Slider[]>(panel, "testSliders");
        Player.Frame();
        Assert.Equal("1", texts[0].text);
        void Press(KeyCode key, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Input.PressKey(key);
                Player.Frame();
            }
        }
        Press(KeyCode.I, 50);
        Press(KeyCode.K, 20);
        Assert.Equal(5f, Pref.mMoveSpeedTest);
        Assert.Equal(0.1f, Pref.mRotateSpeedTest);
        Assert.Equal("5", texts[0].text);
        // The slider shows speed divided by 5: move speed 5 gives 1 here, and rotate speed 0.2
        // gives 0.04 below.
        Assert.Equal(1f, sliders[0].value);
        Press(KeyCode.J, 1);
        Press(KeyCode.L, 1);
        // One J press brings move speed down to 4.9 and one L press raises rotate speed to 0.2;
        // floats are compared to four places.
        Assert.Equal(4.9, Pref.mMoveSpeedTest, 4);
        Assert.Equal(0.2, Pref.mRotateSpeedTest, 4);
        Assert.Equal(0.04, sliders[1].value, 4);
        Assert.Empty(Exceptions);
    }
}
