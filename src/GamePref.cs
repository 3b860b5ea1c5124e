/*
 * Keeps the game's settings and progress in one shared object reached through sInstance, created
 * on first use. Most properties are persisted: each accessor derives its PlayerPrefs key from its
 * own accessor name, reads the stored value or falls back to a matching static default, and on
 * write stores the value and calls Save, which during play defers the disk write behind a 1-second
 * delayed call. The two currency setters also broadcast a GameEventType message with the new
 * value. The remaining auto-properties hold per-session play state that the private constructor
 * sets only when Application.isPlaying is true.
 */
using RENLAVO;
using System.Collections.Generic;
using UnityEngine;

public class GamePref
{
    /// <summary>
    /// Static readonly rather than const, so code in other assemblies reads this class's value at
    /// run time instead of a copy taken when it was compiled.
    /// </summary>
    public static readonly bool USE_BOTTOM_BANNER = true;       // 是否使用广告条  

    /// <summary>
    /// A const, so its value of 5 is copied into callers in other assemblies when they compile;
    /// changing it needs those callers rebuilt.
    /// </summary>
    public const double CONST_MINUTE_PER_ENERGY_恢复一能量需多少分钟 = 5;

    #region 静态参数

    /// <summary>
    /// These static fields are never written after initialization; each only supplies what a
    /// persisted property returns while PlayerPrefs has no key for it, so JK金块 reads 100 until its
    /// setter first runs.
    /// </summary>
    private static int _JK金块 = 100;
    private static int _YB银币 = 200;
    private static int _MaxLevel = 100;                          //最大关卡数
    /// <summary>
    /// MaxOpenedLevel and CurrentLevel both default to 1, so both read 1 before anything has been
    /// stored.
    /// </summary>
    private static int _MaxOpenedLevel = 1;                     //当前最大可开启关卡
    private static int _CurrentLevel = 1;                       //当前游戏关卡
    private static bool _mIsPlayAudio = true;                   //声音开关
    /// <summary>
    /// No initializer, so IsSubscription是否有订阅保护罩 reads 0 until a value is saved; the other bool
    /// fields here without initializers read false.
    /// </summary>
    private static int _IsSubscription是否有订阅保护罩;          //是否有订阅保护罩
    private static bool _WeekSubscription;                      //周订阅
    private static bool _MonthSubscription;                     //月订阅
    private static bool _YearSubscription;                      //年订阅
    private static bool _mIsOnCleanADButton;                    //是否点击了清除广告按钮
    private static int _mCoin;                                  //金币个数
    private static int _mThroughTipeSceneShow;                  //穿越关卡提示
    /// <summary>
    /// Defaults to 1, matching the only skin flag below that starts true.
    /// </summary>
    private static int _mSkinIndex = 1;                        //当前游戏皮肤
    private static bool _mIsHaveSkinIndex1 = true;              //游戏皮肤1
    private static bool _mIsHaveSkinIndex2 = false;             //游戏皮肤2
    private static bool _mIsHaveSkinIndex3 = false;             //游戏皮肤3
    private static bool _mIsHaveSkinIndex4 = false;             //游戏皮肤4
    private static bool _mIsHaveSkinIndex5 = false;             //游戏皮肤5
    private static bool _mIsHaveSkinIndex6 = false;             //游戏皮肤6
    private static bool _mIsHaveSkinIndex7 = false;             //游戏皮肤7
    private static bool _mIsHaveSkinIndex8 = false;             //游戏皮肤8
    private static bool _mIsHaveSkinIndex9 = false;             //游戏皮肤9
    private static bool _mIsHaveSkinIndex10 = false;            //游戏皮肤10
    private static bool _mIsHaveSkinIndex11 = false;            //游戏皮肤11
    private static bool _mIsHaveSkinIndex12 = false;            //游戏皮肤12
    private static bool _mIsHaveSkinIndex13 = false;            //游戏皮肤13
    private static bool _mIsHaveSkinIndex14 = false;            //游戏皮肤14
    private static bool _mIsFristPlay;                          //是否游戏的第一局
    private static bool _mIsShowAds;                             //是否玩了广告
    private static int _mBombAddCandyCount = 0;                 //炸弹增加的宝石个数

    /// <summary>
    /// Float defaults of 1, read and written through GetFloatDefault and SetFloat rather than the
    /// int or bool helpers.
    /// </summary>
    private static float _mRotateSpeedTest = 1;                 //旋转速度测试
    private static float _mMoveSpeedTest = 1;                   //移动速度测试

    private static bool _mIsShowChinese = true;                //是否显示中文

    /// <summary>
    /// Starts true, so mNewVersion reads true on a device that has never stored that key.
    /// </summary>
    private static bool _mNewVersion = true; // 用来判断是否弹出升级提示框

    /// <summary>
    /// Left false; UsingVideoAd returns it until the key UsingVideoAd is first stored.
    /// </summary>
    private static bool _mUsingVideoAd;

    public bool UsingVideoAd
    {
        // GetCurrentMethod returns the running accessor, named get_UsingVideoAd, and Substring(4)
        // drops the four-character get_ prefix, so the PlayerPrefs key is exactly the property
        // name; renaming a property therefore points it at a new key and leaves saved values
        // behind. Every persisted property below repeats this pattern.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mUsingVideoAd); }
        // The setter is named set_UsingVideoAd, also a four-character prefix, so getter and setter
        // agree on the same key.
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 金块值
    /// </summary>
    public int JK金块
    {
        // Returns whatever was last stored, including 0 or a negative number; the default 100
        // applies only while the key is absent.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _JK金块); }
        set
        {
            string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); 
            // Stored before the event is sent, so a listener that reads JK金块 while handling the
            // event already gets the new value.
            SetInt(key, value);
            // Sent on every assignment, even when the value is unchanged, with the new int passed
            // as the event's object data.
            DDEvent.SendEvent(GameEventType.JK_金块值变更消息, value);
        }
    }

    /// <summary>
    /// 银币值
    /// </summary>
    public int YB银币
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _YB银币); }
        set
        {
            string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); 
            // Same order as JK金块: store first, then announce the new value with YB_银币值变更消息.
            SetInt(key, value);
            DDEvent.SendEvent(GameEventType.YB_银币值变更消息, value);
        }
    }

    /// <summary>
    /// 固有数值：最大关卡数
    /// </summary>
    public int MaxLevel
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _MaxLevel); }
        // Persisted like the progress values, so a stored number overrides the default of 100 on
        // later reads.
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// 当前最大可开启关卡
    /// </summary>
    public int MaxOpenedLevel
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _MaxOpenedLevel); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// 当前游戏关卡数
    /// </summary>
    public int CurrentLevel
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _CurrentLevel); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// 当前分数-动态分数当前分数
    /// </summary>
    public int CurrentScoreDQFS当前分数 { get; set; }

    /// <summary>
    /// 是否有声音
    /// </summary>
    public bool mIsPlayAudio
    {
        // Defaults to true, but once false is saved it is stored as -1 and reads back false even
        // though the static default is true.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsPlayAudio); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }


    /// <summary>
    /// 是否点击了设置按钮
    /// </summary>
    public bool mIsOnSettingButtonClick { get; set; }

    /// <summary>
    /// 是否周订阅
    /// </summary>
    public bool WeekSubscription
    {
        // The week, month and year flags use separate keys and none of these setters clears the
        // others, so more than one can read true at once.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _WeekSubscription); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 是否月订阅
    /// </summary>
    public bool MonthSubscription
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _MonthSubscription); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 是否年订阅
    /// </summary>
    public bool YearSubscription
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _YearSubscription); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 是否点击了清除广告按钮
    /// </summary>
    public bool mIsOnCleanADButton
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsOnCleanADButton); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// The key keeps the Chinese characters, since Substring(4) strips only get_ or set_, giving
    /// IsSubscription是否有订阅保护罩.
    /// </summary>
    public int IsSubscription是否有订阅保护罩
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _IsSubscription是否有订阅保护罩); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// Unlike JK金块 and YB银币, this setter only stores the value and sends no event.
    /// </summary>
    public int mCoin
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _mCoin); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// 是否第一个关卡显示穿越，用于初次游戏时如果第一关第三关来一下穿越关卡显示，否则正常用
    /// </summary>
    public int mThroughTipeSceneShow
    {
        // An int rather than a bool; it reads 0 until a value has been stored.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _mThroughTipeSceneShow); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// 当前游戏皮肤
    /// </summary>
    public int mSkinIndex
    {
        // Nothing here checks the matching mIsHaveSkinIndex flag, so any int can be stored, for
        // instance 15 although the flags stop at 14.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _mSkinIndex); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// 游戏皮肤1
    /// </summary>
    public bool mIsHaveSkinIndex1
    {
        // Each skin flag has its own key, mIsHaveSkinIndex1 to mIsHaveSkinIndex14; only the first
        // defaults to true, so with no saved data skin 1 alone reads as owned.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex1); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤2
    /// </summary>
    public bool mIsHaveSkinIndex2
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex2); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤3
    /// </summary>
    public bool mIsHaveSkinIndex3
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex3); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤4
    /// </summary>
    public bool mIsHaveSkinIndex4
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex4); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤5
    /// </summary>
    public bool mIsHaveSkinIndex5
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex5); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤6
    /// </summary>
    public bool mIsHaveSkinIndex6
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex6); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤7
    /// </summary>
    public bool mIsHaveSkinIndex7
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex7); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤8
    /// </summary>
    public bool mIsHaveSkinIndex8
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex8); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤9
    /// </summary>
    public bool mIsHaveSkinIndex9
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex9); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤10
    /// </summary>
    public bool mIsHaveSkinIndex10
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex10); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤11
    /// </summary>
    public bool mIsHaveSkinIndex11
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex11); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤12
    /// </summary>
    public bool mIsHaveSkinIndex12
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex12); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤13
    /// </summary>
    public bool mIsHaveSkinIndex13
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex13); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 游戏皮肤14
    /// </summary>
    public bool mIsHaveSkinIndex14
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsHaveSkinIndex14); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 是否中文
    /// </summary>
    public bool mIsShowChinese
    {
        // Defaults to true, so with no stored key the Chinese setting reads as on.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsShowChinese); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 是否最新版本
    /// </summary>
    public bool mNewVersion
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mNewVersion); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 是否第一局游戏
    /// </summary>
    public bool mIsFristPlay
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsFristPlay); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 是否显示广告 - 用于炸弹增加宝石的时候
    /// </summary>
    public bool mIsShowAds
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetBoolDefault(key, _mIsShowAds); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetBool(key, value); }
    }

    /// <summary>
    /// 炸弹增加的宝石个数
    /// </summary>
    public int mBombAddCandyCount
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetIntDefault(key, _mBombAddCandyCount); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetInt(key, value); }
    }

    /// <summary>
    /// 旋转速度测试
    /// </summary>
    public float mRotateSpeedTest
    {
        // Float values go through GetFloatDefault, so a stored 0.5 comes back as 0.5 and the
        // default 1 is used only when the key is missing.
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetFloatDefault(key, _mRotateSpeedTest); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetFloat(key, value); }
    }

    /// <summary>
    /// 移动速度测试
    /// </summary>
    public float mMoveSpeedTest
    {
        get { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); return GetFloatDefault(key, _mMoveSpeedTest); }
        set { string key = System.Reflection.MethodInfo.GetCurrentMethod().Name.Substring(4); SetFloat(key, value); }
    }

    #endregion

    #region 动态参数

    /// <summary>
    /// 游戏状态
    /// 拥有游戏状态
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// None is the first member, value 0, which is also what a GameState property reads before
        /// anything assigns it, as happens outside play mode where the constructor skips these
        /// fields.
        /// </summary>
        None,
        StartGame,              //开始游戏
        PlayGame,               //游戏中
        PauseGame,              //暂停游戏
        Throughing,             //游戏挑战中
        ThroughAnimation,       //游戏挑战动画期间
        PlayThrough,            //在挑战图里面
        StartThrough,           //开始挑战
        EndThrough,             //结束挑战
        GameOver,               //游戏结束
        StartSuccseeed,         //获得成功
        GameSuccseeed,          //游戏成功
        Skining,                //皮肤界面中
        PlayAds,                //在金块的时候，观看广告
    }

    /// <summary>
    /// 宝石个数
    /// </summary>
    public int mCandyNumber { get; set; }

    /// <summary>
    /// 减少的宝石个数
    /// </summary>
    public int mSubCandyNumber { get; set; }

    /// <summary>
    /// 游戏当前状态
    /// </summary>
    public GameState mGameState { get; set; }

    /// <summary>
    /// 历史游戏状态
    /// </summary>
    public GameState mHistoryGameState { get; set; }

    /// <summary>
    /// 蛇身体数量
    /// </summary>
    int _mSnakeBodyCount = 2;
    /// <summary>
    /// Backed by a plain field initialised to 2 and never written to PlayerPrefs, so the count
    /// lasts only as long as this instance.
    /// </summary>
    public int mSnakeBodyCount
    {
        get { return _mSnakeBodyCount; }
        set { _mSnakeBodyCount = value; }
    }

    /// <summary>
    /// 是否抽到旋转的棋盘
    /// </summary>
    public bool mIsRotate { get; set; }

    /// <summary>
    /// 可以创建蛇食物的数量
    /// </summary>
    public int mCanCreateSnakeFoodCount { get; set; }

    /// <summary>
    /// 判断是否为完全移动到下一个点的组合体
    /// </summary>
    public bool mIsHaveMagnetic { get; set; }

    /// <summary>
    /// 判断是否吃到八分积木，直接穿行而过
    /// </summary>
    public bool mIsHaveMagneticThrough { get; set; }

    /// <summary>
    /// 判断是否静止
    /// </summary>
    public bool mIsHaveStatic { get; set; }

    /// <summary>
    /// 插值速度
    /// </summary>
    public float mMoveLerp { get; set; }

    /// <summary>
    /// 特殊障碍物类型
    /// </summary>
    public int mSpecialObstaclesType { get; set; }

    /// <summary>
    /// 是否创建特殊障碍物
    /// </summary>
    public bool mCreateSpecialObstacles { get; set; }

    /// <summary>
    /// 是否吃到蛇食物
    /// </summary>
    public bool mIsCreateSnakeFood { get; set; }

    /// <summary>
    /// 是否显示蛇食物
    /// </summary>
    public bool mIsShowSnakeFood { get; set; }

    /// <summary>
    /// 创建的蛇食物
    /// </summary>
    public List<GameObject> mCreateSnakeFood { get; set; }

    /// <summary>
    /// 创建的蛇砖块
    /// </summary>
    public List<GameObject> mCreateSnakeGameObjects { get; set; }

    /// <summary>
    /// 开始触摸
    /// </summary>
    public bool mIsStartTouch { get; set; }

    /// <summary>
    /// 游戏开始计时器
    /// </summary>
    public float mPlayGameTimer { get; set; }

    /// <summary>
    /// 是否可以显示广告
    /// </summary>
    public bool mIsCanShow { get; set; }

    /// <summary>
    /// 是否显示了皮肤提示
    /// </summary>
    public bool mIsShowedSkinTipe { get; set; }

    #endregion

    #region 资源管理

    /// <summary>
    /// Private, so instances come only through sInstance. The per-session values are assigned only
    /// while the game is playing; built outside play mode, the lists stay null and the rest keep
    /// their type defaults, except mSnakeBodyCount, whose field initializer gives 2.
    /// </summary>
    private GamePref()
    {
        if (Application.isPlaying)
        {
            mIsOnSettingButtonClick = false;                //初始化未点击设置按钮
            mCandyNumber = 0;                               //宝石个数为0，重要
            // The counters start from set values rather than type defaults: mSubCandyNumber begins
            // at 1 while mCandyNumber begins at 0.
            mSubCandyNumber = 1;
            mGameState = GameState.None;                    //初始化游戏状态为默认状态
            // Runs after mGameState is assigned, so both start as None.
            mHistoryGameState = mGameState;                 //初始化历史游戏状态为默认状态
            mIsRotate = false;                              //默认正常模式，不是旋转模式
            mSnakeBodyCount = 2;                            //蛇身体数量，刚开始是2格
            mCanCreateSnakeFoodCount = 0;                   //可以创建蛇食物的数量为0哥
            mIsHaveMagnetic = false;                        //默认蛇没有到下一格
            mMoveLerp = 10;                                 //初始化插值 - 刚开始为10
            mSpecialObstaclesType = 0;                      //特殊障碍物类型 - 默认为0
            mCreateSpecialObstacles = false;                //默认不创建特殊障碍物
            mIsHaveMagneticThrough = false;                 //吃到八分积木，直接穿行而过
            mIsHaveStatic = false;                          //判断蛇是否静止
            mIsCreateSnakeFood = false;                     //是否吃到蛇食物
            mIsShowSnakeFood = false;                       //是否显示蛇食物

            // Because sInstance keeps the first instance, these lists are created once and every
            // caller shares the same two lists.
            mCreateSnakeFood = new List<GameObject>();          //创建的蛇食物
            mCreateSnakeGameObjects = new List<GameObject>();   //创建的蛇砖块
            mIsStartTouch = false;                              //是否开始触摸
            mPlayGameTimer = 0;                                 //游戏开始时间
            mIsCanShow = false;                                 //是否可以显示广告
            mIsShowedSkinTipe = false;                          //首页皮肤提示消息
        }

        // Runs whether or not the game is playing; Init has an empty body, so the call changes
        // nothing.
        Init();
    }

    public static GamePref sInstance
    {
        get
        {
            // The first caller creates the instance, and Application.isPlaying at that moment
            // decides whether the per-session fields get set; later calls return the same object.
            if (_pref == null) { _pref = new GamePref(); }
            return _pref;
        }
    }

    private static GamePref _pref;
    internal void Init()
    {
    }

    #endregion

    #region PlayerPref

    /// <summary>
    /// Returns the stored float only when the key exists, so a saved 0 is returned as 0 rather than
    /// replaced by defaultValue.
    /// </summary>
    private float GetFloatDefault(string key, float defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        return defaultValue;
    }

    /// <summary>
    /// Writes the value and then calls Save; every setter helper below shares this write-then-Save
    /// step.
    /// </summary>
    private void SetFloat(string key, float num)
    {
        PlayerPrefs.SetFloat(key, num);
        Save();
    }

    private bool GetBoolDefault(string key, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Only a stored 1 counts as true; the -1 that SetBool writes for false, and any other
            // number, read as false.
            return PlayerPrefs.GetInt(key) == 1;
        }
        return defaultValue;
    }

    private void SetBool(string key, bool value)
    {
        // Encodes true as 1 and false as -1, so setting mIsShowChinese to false stores -1, which
        // GetBoolDefault returns as false instead of the default true.
        PlayerPrefs.SetInt(key, value ? 1 : -1);
        Save();
    }

    private int GetIntDefault(string key, int defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return defaultValue;
    }

    private void SetInt(string key, int num)
    {
        PlayerPrefs.SetInt(key, num);
        Save();
    }

    /// <summary>
    /// String version of the same pair: the stored string is returned when the key exists,
    /// otherwise defaultValue.
    /// </summary>
    private string GetStringDefault(string key, string defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return defaultValue;
    }

    private void SetString(string key, string str)
    {
        PlayerPrefs.SetString(key, str);
        Save();
    }

    public void Save()
    {
        // In play mode the disk write is deferred; outside play mode PlayerPrefs.Save runs at
        // once.
        if (Application.isPlaying)
        {
            // Scheduling is skipped while DDDelay.DelayContains reports the name GamePref_Save(),
            // so a burst of setter calls does not stack up further SaveImmediately calls.
            if (DDDelay.DelayContains("GamePref_Save()") == false)
            {
                // Delay of 1f; values set in the meantime are already held by PlayerPrefs and
                // reach disk with that one save.
                DDDelay.DelayCall("GamePref_Save()", 1f, SaveImmediately);
            }
        }
        else
        {
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Writes at once, skipping the delayed call that Save uses during play.
    /// </summary>
    public void SaveImmediately()
    {
        PlayerPrefs.Save();
    }

    #endregion
}

/// <summary>
/// 游戏内部消息，枚举方式
/// </summary>
public enum GameEventType
{
    /// <summary>
    /// NL_能量值变更消息 is 0 and each later member counts up by one, so JK_金块值变更消息 is 1 and YB_银币值变更消息 is
    /// 2.
    /// </summary>
    NL_能量值变更消息 = 0,

    /// <summary>
    /// 金块值变更
    /// </summary>
    JK_金块值变更消息,

    /// <summary>
    /// 银币值变更
    /// </summary>
    YB_银币值变更消息,

    /// <summary>
    /// 修改金币的个数
    /// </summary>
    ChangeCoin_修改金币的个数,

    /// <summary>
    /// 放大触发器
    /// </summary>
    EnlargeTrigger_放大触发器,

    /// <summary>
    /// 缩小触发器
    /// </summary>
    NarrowTrigger_缩小触发器,

    /// <summary>
    /// 放大金币触发器
    /// </summary>
    EnlargeCoinTrigger_放大触发器,

    /// <summary>
    /// 缩小金币触发器
    /// </summary>
    NarrowCoinTrigger_缩小触发器,

    /// <summary>
    /// 修改蛇的皮肤类型
    /// </summary>
    ShowSnakeType_修改蛇的皮肤类型,

    /// <summary>
    /// 显示成功的障碍物的效果
    /// </summary>
    ShowSuccseeObstacleEffect_显示成功时的障碍的效果,

}
