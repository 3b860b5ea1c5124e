// The start. It does the Unity player's part and no more: it starts the player, loads the first
// scene, "main", and since the scene files are not in the repository it makes in that scene the
// objects the game's code looks up (blank objects with the components the code asks for). Then
// it runs frames for the given seconds and prints what the menu shows, and the log.
//   dotnet run --project host -- [seconds]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly string[] sMainButtons =
    {
        "MainSceneStartButton", "MainSceneCutADSButton", "MainSceneSkinButton", "MainSceneSettingButton",
        "MainSceneAppraiseButton", "MainSceneAppStoreButton", "MainSceneShareButton", "MainScenefaceBookButton",
        "MainSceneAudioButton", "MainSceneChineseAudio",
    };

    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5;
        var log = new List<string>();
        Start(log);
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Player.Frame();
        }

        MainAI main = GameObject.Find("MainSceneCanvas/MainAI").GetComponent<MainAI>();
        GameObject[] skins = Field<GameObject[]>(main, "mSnakeType");
        GameObject[] buttons = Field<GameObject[]>(main, "mButtonGameObjects");
        GameObject audio = buttons[GamePref.sInstance.mIsShowChinese ? 9 : 8];
        Console.WriteLine("after " + seconds + " s:");
        Console.WriteLine("coins:  " + Field<Text>(main, "mCoinnumber").text);
        Console.WriteLine("skin:   " + skins.First(s => s.activeSelf).name);
        Console.WriteLine("sound:  " + (GamePref.sInstance.mIsPlayAudio ? "on" : "off") + " (icon " + audio.GetComponent<Image>().sprite.name + ")");
        Console.WriteLine("banner: " + (com.dd.DDNorriNiaAD.bannerShown ? "shown" : "none"));
        Console.WriteLine("scenes: " + string.Join(", ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)));
        Console.WriteLine("log:");
        log.ForEach(line => Console.WriteLine("  " + line));
        return 0;
    }

    /// <summary>Starts the player and loads "main"; every Debug line goes to log.</summary>
    public static void Start(List<string> log)
    {
        Player.Start();
        Application.logMessageReceived += (text, stack, type) => log.Add(type == LogType.Log ? text : type + ": " + text);
        LoadMain();
    }

    /// <summary>Loads the first scene, "main", with its objects made as it loads.</summary>
    public static void LoadMain()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "main")
            {
                BuildMain();
            }
        };
        SceneManager.LoadScene("main");
    }

    /// <summary>
    /// The objects of "main" that the code looks up: the event system, the camera with the tap
    /// effect, and MainSceneCanvas/MainAI with the objects its fields name. MainAI wakes once
    /// they are given.
    /// </summary>
    static void BuildMain()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        new GameObject("Main Camera").AddComponent<NewWaterWaveEffect>();
        Transform canvas = new GameObject("MainSceneCanvas", typeof(RectTransform)).transform;
        var ai = new GameObject("MainAI", typeof(RectTransform));
        ai.SetActive(false);
        ai.transform.SetParent(canvas, false);
        MainAI main = ai.AddComponent<MainAI>();
        ai.AddComponent<ButtonController>();

        GameObject[] buttons = sMainButtons.Select((name, i) => Child(canvas, name, i >= 4 && i <= 8 ? false : true)).ToArray();
        buttons[0].AddComponent<Animator>().enabled = false;
        Set(main, "mButtonGameObjects", buttons);
        Set(main, "mLogo", Enumerable.Range(1, 3).Select(i => Child(canvas, "Logo" + i, true)).ToArray());
        foreach (GameObject logo in Field<GameObject[]>(main, "mLogo"))
        {
            logo.AddComponent<Animator>().enabled = false;
        }
        Set(main, "mCoinnumber", Child(canvas, "CoinNumber", true).AddComponent<Text>());
        Set(main, "mAudioImages", Sprites("audio_on", "audio_off"));
        Set(main, "mChineseAudioImages", Sprites("audio_on_cn", "audio_off_cn"));
        Set(main, "mAdSprites", Sprites("no_ads", "no_ads_cn"));
        Set(main, "mTipeImageSprites", Sprites("tip", "tip_cn"));
        Set(main, "mTipeImage", Child(canvas, "TipeImage", false));
        Set(main, "mCanBuySkinTipe", Child(canvas, "CanBuySkinTipe", false));
        Set(main, "mSnake", new GameObject("Snake"));
        Set(main, "mCenter", new GameObject("Center"));
        var dir = new GameObject("SnakeDir");
        dir.transform.position = Vector3.up;
        Set(main, "mSnakeDir", dir);
        Set(main, "mSnakeType", Enumerable.Range(1, 14).Select(i => new GameObject("SnakeSkin" + i)).ToArray());
        ai.SetActive(true);
    }

    static GameObject Child(Transform parent, string name, bool active)
    {
        var go = new GameObject(name, typeof(Image), typeof(Button));
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => Resources.Load<Sprite>("UI/" + n)).ToArray();

    static FieldInfo FieldOf(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

    static void Set(object target, string name, object value) => FieldOf(target, name).SetValue(target, value);

    static T Field<T>(object target, string name) => (T)FieldOf(target, name).GetValue(target);
}
