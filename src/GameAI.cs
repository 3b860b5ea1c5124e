/*
 * Drives the in-level HUD of a Unity scene. On Start it resets the per-level values kept on the
 * shared GamePref instance, lays out the UI and creates one of the mode prefabs at random; after
 * that it refreshes the coin, candy and progress displays when other code calls in. Three timed
 * energy bars (static prop, magnet, press prop) slide in with DOTween, drain over about five
 * seconds in Update, and slide back when a DelayCall fires. The magnet bar also toggles
 * GamePref.mIsHaveMagnetic and sends enlarge and narrow trigger events. Other scripts reach the
 * rocket, camera and tip image through getters, and call the success, reward and double-hit popups
 * when those moments happen.
 */
using System.Collections.Generic;
using UnityEngine;
using RENLAVO;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;

public class GameAI : MonoBehaviour
{
    [SerializeField]
    private Text mCoinCount;
    [SerializeField]
    private Text mLevelNumber;
    [SerializeField]
    private GameObject mSuccseeParent;
    [SerializeField]
    private GameObject mSuccseeTipe;
    [SerializeField]
    private Text mSuccseeLevelNumber;
    [SerializeField]
    private Text mCandyCount;
    [SerializeField]
    private Text mCandySubCount;
    [SerializeField]
    private GameObject[] mSliderGameObjects;
    [SerializeField]
    private GameObject[] mSliderChildGameObjects;

    /// <summary>
    /// Set only once a bar has finished sliding in, so the five-second drain starts after the 0.5
    /// second slide.
    /// </summary>
    private bool mIsStaticPropEnergy;
    private float mStaticPropEnergyTimer;

    private bool mIsMagnetEnergy;
    private float mMagnetEnergyTimer;

    private bool mIsPressPropEnergy;
    private float mPressPropEnergyTimer;

    /// <summary>
    /// On-screen local positions of the three bars, worked out once in Init; each bar's hidden spot
    /// is this minus its parent's width.
    /// </summary>
    private Vector3 mStaticPropEnergy = Vector3.zero;
    private Vector3 mMagnetEnergy = Vector3.zero;
    private Vector3 mPressPropEnergy = Vector3.zero;

    [SerializeField]
    private GameObject mGameScenePauseBuuton;

    [SerializeField]
    private GameObject[] mGameTypePrefab;
    [SerializeField]
    private GameObject mRocketWall;
    [SerializeField]
    private GameObject mRocket;

    /// <summary>
    /// Idle sounds play only while SetIsPlayAudio has turned this on; mTimer counts toward
    /// mIsPlayAudioTime, which starts at two seconds and is drawn again after each sound.
    /// </summary>
    private bool mIsPlayAudio;
    private float mTimer;
    private float mIsPlayAudioTime = 2.0f;

    /// <summary>
    /// Set by SetSnakeCamera and read back by GetSnakeCamera; nothing else in this class assigns
    /// it.
    /// </summary>
    private GameObject mSnakeCamera;


    [SerializeField]
    private GameObject mLevelGameObject;
    [SerializeField]
    private Sprite[] mChangeSprites;

    [SerializeField]
    private GameObject mSuccseeLevelIcon;
    [SerializeField]
    private GameObject mSuccseeCompleted;

    [SerializeField]
    private GameObject mGameSceneGood;
    [SerializeField]
    private Sprite[] mGameSceneGoodSprites;

    [SerializeField]
    private GameObject mTipeImage;
    [SerializeField]
    private Sprite[] mTipeImageSprites;

    [SerializeField]
    private GameObject mDoubleHitImage;
    [SerializeField]
    private Sprite[] mDoubleHitImageSprites;

    /// <summary>
    /// Counts reward popups shown in this level and picks the next sprite pair in
    /// ShowReWardTipAnimation; Start resets it to 0.
    /// </summary>
    private int mRewardIndex;

    /// <summary>
    /// Names of pending magnet DelayCalls, kept so GameOverMagnetShow can cancel them.
    /// </summary>
    private List<string> mDelayName = new List<string>();

    private void Awake()
    {
        // Subscribed in Awake, which runs before Start, so coin changes sent during scene setup
        // already refresh the label.
        DDEvent.AddListener(this, GameEventType.ChangeCoin_修改金币的个数, ChangeCoin);
    }

    // Use this for initialization
    void Start()
    {
        DDAd.sInstance.PageAdShow40Sec间隔上次显示40秒();
        GamePref.sInstance.mIsFristPlay = true;
        // The previous state is saved before switching to PlayGame, so the state from before this
        // level stays readable.
        GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
        GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
        GamePref.sInstance.mIsRotate = true;
        // Per-level values on the shared GamePref instance are reset here, before Init reads them
        // for the labels.
        GamePref.sInstance.mSnakeBodyCount = 2;
        GamePref.sInstance.mCanCreateSnakeFoodCount = 0;
        GamePref.sInstance.mCreateSnakeGameObjects.Clear();
        GamePref.sInstance.mCandyNumber = 0;
        GamePref.sInstance.mSubCandyNumber = 1;
        GamePref.sInstance.mIsHaveMagnetic = false;
        GamePref.sInstance.mBombAddCandyCount = 0;
        mDelayName.Clear();
        mRewardIndex = 0;
        // Sprites are swapped before Init, so the tip image already shows the right language when
        // it starts pulsing.
        ChangeChinese();
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing V raises MaxOpenedLevel by one and reloads GameScene, which runs Start again
        // with the new level number.
        if (Input.GetKeyDown(KeyCode.V))
        {
            GamePref.sInstance.MaxOpenedLevel++;
            DDLoadLevel.LoadRoot("GameScene");
        }

        // Each bar's fill is 1 - timer / 5, so it drains from full to empty over five seconds; at
        // 2.5 seconds the fill is 0.5. The drain stops while the state is GameOver, which leaves
        // the bar where it was.
        if (mIsStaticPropEnergy && GamePref.sInstance.mGameState != GamePref.GameState.GameOver)
        {
            mStaticPropEnergyTimer += Time.deltaTime;

            mSliderChildGameObjects[0].GetComponent<Image>().fillAmount = 1 - mStaticPropEnergyTimer / 5f;
        }

        if (mIsMagnetEnergy && GamePref.sInstance.mGameState != GamePref.GameState.GameOver)
        {
            mMagnetEnergyTimer += Time.deltaTime;

            mSliderChildGameObjects[1].GetComponent<Image>().fillAmount = 1 - mMagnetEnergyTimer / 5f;
        }

        if (mIsPressPropEnergy && GamePref.sInstance.mGameState != GamePref.GameState.GameOver)
        {
            mPressPropEnergyTimer += Time.deltaTime;

            mSliderChildGameObjects[2].GetComponent<Image>().fillAmount = 1 - mPressPropEnergyTimer / 5f;
        }

        if (mIsPlayAudio)
        {
            mTimer += Time.deltaTime;
            if (mTimer > mIsPlayAudioTime)
            {
                // The int overload excludes the upper bound, so index is 1 to 8 and each value has
                // its own sound case; every case resets the timer and draws a new wait of 1 to 10
                // seconds.
                int index = Random.Range(1, 9);
                switch (index)
                {
                    case 1:
                        GamePool.SpawnPlayAudio_可爱的声音1(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    case 2:
                        GamePool.SpawnPlayAudio_可爱的声音2(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    case 3:
                        GamePool.SpawnPlayAudio_可爱的声音3(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    case 4:
                        GamePool.SpawnPlayAudio_可爱的声音4(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    case 5:
                        GamePool.SpawnPlayAudio_可爱的声音5(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    case 6:
                        GamePool.SpawnPlayAudio_可爱的声音6(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    case 7:
                        GamePool.SpawnPlayAudio_可爱的声音7(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    case 8:
                        GamePool.SpawnPlayAudio_可爱的声音8(this);
                        mTimer = 0;
                        mIsPlayAudioTime = Random.Range(1f, 10f);
                        break;
                    default:
                        break;
                }

            }
        }
    }

    private void Init()
    {
        // The tip image appears at once. After two seconds it starts fading between opaque and
        // transparent, one second per leg, and loops with no end.
        mTipeImage.SetActive(true);
        this.DelayCall(2f, () =>
        {
            mTipeImage.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 0f), 1f).SetLoops(-1, LoopType.Yoyo);
        });

        // temp is half the reference screen width, because x = 0 maps to -width / 2 in
        // GetPositionAtFullScreen; with a 720 wide layout, temp is 360.
        float temp = -GetPositionAtFullScreen(0, 100).x;

        mCoinCount.text = GamePref.sInstance.mCoin.ToString();
        mLevelNumber.text = GamePref.sInstance.MaxOpenedLevel.ToString();
        mCandyCount.text = GamePref.sInstance.mCandyNumber + string.Empty;
        mCandySubCount.text = "/" + GamePref.sInstance.mSubCandyNumber;

        // Progress starts empty and the marker sits at -140, the left end of the 280 unit track
        // that ChangeLevel moves it along.
        mSliderGameObjects[0].GetComponent<Slider>().value = 0;
        mSliderGameObjects[1].GetComponent<RectTransform>().localPosition = new Vector3(-140, 0, 0);

        // sizeWidth - temp is the screen's left edge in the parent's local x, moved right by half
        // the parent's width. With temp 360 and a parent at x -200 that is 300 wide, sizeWidth =
        // 200 + 150 = 350, so the shown x is -10.
        float sizeWidth = -mSliderGameObjects[2].transform.parent.GetComponent<RectTransform>().localPosition.x +  mSliderGameObjects[2].transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2f;
        mStaticPropEnergy = new Vector3(sizeWidth - temp, 0, 0);

        sizeWidth = -mSliderGameObjects[3].transform.parent.GetComponent<RectTransform>().localPosition.x + mSliderGameObjects[3].transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2f;
        mMagnetEnergy = new Vector3(sizeWidth - temp, 0, 0);

        sizeWidth = -mSliderGameObjects[4].transform.parent.GetComponent<RectTransform>().localPosition.x + mSliderGameObjects[4].transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2f;
        mPressPropEnergy = new Vector3(sizeWidth - temp, 0, 0);


        // Each bar starts one parent width to the left of its shown spot; in the example above
        // that is -10 - 300 = -310. The Show methods slide the bars between these two spots.
        mSliderGameObjects[2].transform.localPosition = mStaticPropEnergy + new Vector3(-mSliderGameObjects[2].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        mSliderGameObjects[3].transform.localPosition = mMagnetEnergy + new Vector3(-mSliderGameObjects[3].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        mSliderGameObjects[4].transform.localPosition = mPressPropEnergy + new Vector3(-mSliderGameObjects[4].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);

        CreateGameType();
    }

    public void ChangeCoin(object data)
    {
        // data is ignored; the label always reads the coin total again from GamePref.
        mCoinCount.text = GamePref.sInstance.mCoin.ToString();
    }

    public void ChangeLevel()
    {
        // The candy count is derived rather than counted: it is reset to mSubCandyNumber minus the
        // snake objects still listed in mCreateSnakeGameObjects. With 10 in total and 3 left, the
        // count is 7, the slider value is 0.7 and the marker x is -140 + 280 * 0.7 = 56.
        if (GamePref.sInstance.mCandyNumber != GamePref.sInstance.mSubCandyNumber - GamePref.sInstance.mCreateSnakeGameObjects.Count)
            GamePref.sInstance.mCandyNumber = GamePref.sInstance.mSubCandyNumber - GamePref.sInstance.mCreateSnakeGameObjects.Count;
        mSliderGameObjects[0].GetComponent<Slider>().value = GamePref.sInstance.mCandyNumber / (GamePref.sInstance.mSubCandyNumber * 1.0f);
        mSliderGameObjects[1].GetComponent<RectTransform>().localPosition = new Vector3(-140, 0, 0) + new Vector3(280 * (GamePref.sInstance.mCandyNumber / (GamePref.sInstance.mSubCandyNumber * 1.0f)), 0, 0);

        mCandyCount.text = GamePref.sInstance.mCandyNumber + string.Empty;
        mCandySubCount.text = "/" + GamePref.sInstance.mSubCandyNumber;
    }

    /// <summary>
    /// 获取满屏尺寸关于中间点的坐标
    /// </summary>
    public static Vector2 GetPositionAtFullScreen(float x_0_100, float y_0_100)
    {
        float width;
        float height;

        // The layout is scaled to a reference that is either 720 wide or 1280 tall, as
        // DDPositionCenter chooses, and the other side follows the screen's aspect ratio.
        if (DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd)
        {
            width = 720f;
            height = width * ((Screen.height * 1f) / Screen.width);
        }
        else
        {
            height = 1280f;
            width = height * ((Screen.width * 1f) / Screen.height);
        }

        // Inputs are percentages of the screen from 0 to 100, centred on 50. For a 720 x 1560
        // reference, x 0 and y 100 give (720 * -50, 1560 * 50) / 100 = (-360, 780).
        var realW = width * (x_0_100 - 50);
        var realH = height * (y_0_100 - 50);

        return new Vector2(realW, realH) / 100f;
    }

    public void ShowStaticPropEnergy()
    {
        Vector3 tempPosition = mSliderGameObjects[2].transform.localPosition;
        mSliderChildGameObjects[0].GetComponent<Image>().fillAmount = 1;
        mSliderGameObjects[2].transform.DOLocalMove(mStaticPropEnergy, 0.5f).OnComplete(() =>
        {
            mIsStaticPropEnergy = true;
        });

        // The expiry fires 5.5 seconds after the call: 0.5 seconds of slide plus the five seconds
        // Update takes to drain the bar. It then clears the flag and timer and slides the bar
        // back.
        this.DelayCall(5.5f, () =>
        {
            mIsStaticPropEnergy = false;
            mStaticPropEnergyTimer = 0;
            mSliderGameObjects[2].transform.DOLocalMove(tempPosition, 0.5f);
        });
    }

    public void ShowMagnetEnergy()
    {
        // The bar returns to the off-screen spot Init gave it, even when a magnet is taken while the
        // bar is shown; the new magnet's drain and expiry replace the pending ones.
        Vector3 tempPosition = mMagnetEnergy + new Vector3(-mSliderGameObjects[3].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        // Resetting the timer and cancelling the named DelayCall lets a new magnet restart the
        // full five seconds instead of expiring on the earlier schedule.
        mMagnetEnergyTimer = 0;
        this.DelayKill("MagnetEnergy1");
        mSliderChildGameObjects[1].GetComponent<Image>().fillAmount = 1;
        // The magnet itself starts, through mIsHaveMagnetic and EnlargeTrigger, only once the
        // slide finishes.
        mSliderGameObjects[3].transform.DOLocalMove(mMagnetEnergy, 0.5f).OnComplete(() =>
        {
            GamePref.sInstance.mIsHaveMagnetic = true;
            DDEvent.SendEvent(GameEventType.EnlargeTrigger_放大触发器, null);
            mIsMagnetEnergy = true;
        });
        // The name is recorded so that a game over can cancel this expiry through
        // GameOverMagnetShow; the list is emptied when the expiry fires.
        mDelayName.Add("MagnetEnergy1");
        this.DelayCall("MagnetEnergy1", 5.5f, () =>
        {
            mIsMagnetEnergy = false;
            GamePref.sInstance.mIsHaveMagnetic = false;
            
            DDEvent.SendEvent(GameEventType.NarrowTrigger_缩小触发器, null);
            mMagnetEnergyTimer = 0;
            // Id 500 tags this return slide so that GameOverMagnetShow can pause it with
            // DOTween.Pause(500).
            mSliderGameObjects[3].transform.DOLocalMove(tempPosition, 0.5f).SetId(500);
            mDelayName.Clear();
        });
    }

    /// <summary>
    /// Returns the live list itself, so callers see later additions and clears.
    /// </summary>
    public List<string> GetDelayName()
    {
        return mDelayName;
    }

    /// <summary>
    /// Cancels every pending magnet expiry named in the list and pauses any return slide tagged
    /// 500, so the magnet state stays as it was when the game ended.
    /// </summary>
    public void GameOverMagnetShow()
    {
        if (mDelayName != null && mDelayName.Count > 0)
        {
            for (int i = 0; i < mDelayName.Count; i++)
            {
                this.DelayKill(mDelayName[i]);
            }
        }

        DG.Tweening.DOTween.Pause(500);
    }

    public void HideMagnetEnergy()
    {
        // The bar slides back to its off-screen spot, and the pending expiry is dropped.
        Vector3 tempPosition = mMagnetEnergy + new Vector3(-mSliderGameObjects[3].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        this.DelayKill("MagnetEnergy1");

        // Unlike the expiry, this ends the magnet at once and sends NarrowTrigger without waiting
        // for the drain.
        mIsMagnetEnergy = false;
        GamePref.sInstance.mIsHaveMagnetic = false;

        DDEvent.SendEvent(GameEventType.NarrowTrigger_缩小触发器, null);
        mMagnetEnergyTimer = 0;
        mSliderGameObjects[3].transform.DOLocalMove(tempPosition, 0.5f);
    }

    /// <summary>
    /// Turns the magnet off at once and sends NarrowTrigger; unlike HideMagnetEnergy, it neither
    /// slides the bar nor touches the named DelayCall.
    /// </summary>
    public void InitMagnetEnergy()
    {
        Vector3 tempPosition = mSliderGameObjects[3].transform.localPosition;

        mIsMagnetEnergy = false;
        GamePref.sInstance.mIsHaveMagnetic = false;

        DDEvent.SendEvent(GameEventType.NarrowTrigger_缩小触发器, null);
        mMagnetEnergyTimer = 0;
        mSliderGameObjects[3].transform.localPosition = tempPosition;
    }

    public void ShowPressPropEnergy()
    {
        Vector3 tempPosition = mSliderGameObjects[4].transform.localPosition;
        mSliderChildGameObjects[2].GetComponent<Image>().fillAmount = 1;
        mSliderGameObjects[4].transform.DOLocalMove(mPressPropEnergy, 0.5f).OnComplete(() =>
        {
            mIsPressPropEnergy = true;
        });

        // Same 5.5 second schedule as the static prop bar: the slide, then the five-second drain,
        // then the slide back.
        this.DelayCall(5.5f, () =>
        {
            mIsPressPropEnergy = false;
            mPressPropEnergyTimer = 0;
            mSliderGameObjects[4].transform.DOLocalMove(tempPosition, 0.5f);
        });
    }

    private void CreateGameType()
    {
        int gameTypeIndex = 0;

        // index is 0 to 99, so 85 to 99 (15 out of 100) picks prefab 0. The rest pick 1 or 2 with
        // equal odds, because the int upper bound is excluded.
        int index = Random.Range(0, 100);
        if (index >= 85)
        {
            gameTypeIndex = 0;
        }
        else
        {
            gameTypeIndex = Random.Range(1, 3);
        }

        GameObject tempGameType = Instantiate(mGameTypePrefab[gameTypeIndex]);
        // Setting parent keeps the world position, so local position and scale are reset
        // afterwards to put the mode at the parent's origin. Its name becomes GameType1, GameType2
        // or GameType3.
        tempGameType.transform.parent = GameObject.Find("GameSceneCanvas/GameSceneParent").transform;
        tempGameType.transform.localPosition = new Vector3(0, 0, 0);
        tempGameType.transform.localScale = new Vector3(1, 1, 1);
        tempGameType.name = "GameType" + (gameTypeIndex + 1);
    }

    public void ShowSuccsee()
    {
        GamePool.SpawnPlayAudio_胜利的声音(this);
        mSuccseeLevelNumber.text = GamePref.sInstance.MaxOpenedLevel.ToString();
        // The panel scales up over 0.5 seconds. A second later, the state moves to GameSuccseeed
        // only if other code has set StartSuccseeed in the meantime, and the tip meanwhile pulses
        // its scale with no end.
        mSuccseeParent.transform.DOScale(new Vector3(1, 1, 1), 0.5f).OnComplete(() =>
        {
            this.DelayCall(1f, () =>
            {
                if (GamePref.sInstance.mGameState == GamePref.GameState.StartSuccseeed)
                {
                    GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
                    GamePref.sInstance.mGameState = GamePref.GameState.GameSuccseeed;

                    // The skin tip scene is pushed at most once while mIsShowedSkinTipe stays
                    // true, and only when IsCanBuySkin does not return 1.
                    if (GamePref.sInstance.mIsShowedSkinTipe == false && AutoFunction.Instance.IsCanBuySkin() != 1)
                    {
                        GamePref.sInstance.mIsShowedSkinTipe = true;
                        DDLoadLevel.PushScene("ShowSkinTipeScene");
                    }
                }
            });
            mSuccseeTipe.transform.DOScale(new Vector3(1, 1, 1), 1f).SetLoops(-1, LoopType.Yoyo);
        });
    }


    public GameObject GetRocketWall()
    {
        return mRocketWall;
    }

    public GameObject GetRocket()
    {
        return mRocket;
    }

    public void SetIsPlayAudio(bool aIsPlayAudio)
    {
        mIsPlayAudio = aIsPlayAudio;
    }

    public void SetSnakeCamera(GameObject aSnakeCamera)
    {
        mSnakeCamera = aSnakeCamera;
    }

    public GameObject GetSnakeCamera()
    {
        return mSnakeCamera;
    }

    private void ChangeChinese()
    {
        // mChangeSprites holds pairs, the even index for the default language and the odd one for
        // Chinese. The pairs are in the order level label, success level icon, completed banner
        // and success tip, so the array needs eight entries.
        if (GamePref.sInstance.mIsShowChinese)
        {
            mLevelGameObject.GetComponent<Image>().sprite = mChangeSprites[1];
            mLevelGameObject.GetComponent<Image>().SetNativeSize();

            mSuccseeLevelIcon.GetComponent<Image>().sprite = mChangeSprites[3];
            mSuccseeLevelIcon.GetComponent<Image>().SetNativeSize();

            mSuccseeCompleted.GetComponent<Image>().sprite = mChangeSprites[5];
            mSuccseeCompleted.GetComponent<Image>().SetNativeSize();

            mSuccseeTipe.GetComponent<Image>().sprite = mChangeSprites[7];
            mSuccseeTipe.GetComponent<Image>().SetNativeSize();

            mTipeImage.GetComponent<Image>().sprite = mTipeImageSprites[1];
            mTipeImage.GetComponent<Image>().SetNativeSize();

            mDoubleHitImage.GetComponent<Image>().sprite = mDoubleHitImageSprites[1];
            mDoubleHitImage.GetComponent<Image>().SetNativeSize();
        }
        else
        {
            mLevelGameObject.GetComponent<Image>().sprite = mChangeSprites[0];
            mLevelGameObject.GetComponent<Image>().SetNativeSize();

            mSuccseeLevelIcon.GetComponent<Image>().sprite = mChangeSprites[2];
            mSuccseeLevelIcon.GetComponent<Image>().SetNativeSize();

            mSuccseeCompleted.GetComponent<Image>().sprite = mChangeSprites[4];
            mSuccseeCompleted.GetComponent<Image>().SetNativeSize();

            mSuccseeTipe.GetComponent<Image>().sprite = mChangeSprites[6];
            mSuccseeTipe.GetComponent<Image>().SetNativeSize();

            mTipeImage.GetComponent<Image>().sprite = mTipeImageSprites[0];
            mTipeImage.GetComponent<Image>().SetNativeSize();

            mDoubleHitImage.GetComponent<Image>().sprite = mDoubleHitImageSprites[0];
            mDoubleHitImage.GetComponent<Image>().SetNativeSize();
        }
    }

    public void ShowReWardTipAnimation()
    {
        GamePool.SpawnPlayAudio_奖励的声音(this);

        // Each call uses the next pair in mGameSceneGoodSprites: 2 * mRewardIndex, or the entry
        // after it for Chinese. The third reward of a level in Chinese therefore shows sprite 5,
        // and the popup hides after 1.5 seconds.
        if (GamePref.sInstance.mIsShowChinese)
        {
            mGameSceneGood.GetComponent<Image>().sprite = mGameSceneGoodSprites[mRewardIndex * 2 + 1];
            mGameSceneGood.GetComponent<Image>().SetNativeSize();

            mGameSceneGood.SetActive(true);
            this.DelayCall(1.5f, () =>
            {
                mGameSceneGood.SetActive(false);
            });
        }
        else
        {
            mGameSceneGood.GetComponent<Image>().sprite = mGameSceneGoodSprites[mRewardIndex * 2];
            mGameSceneGood.GetComponent<Image>().SetNativeSize();

            mGameSceneGood.SetActive(true);
            this.DelayCall(1.5f, () =>
            {
                mGameSceneGood.SetActive(false);
            });
        }

        mRewardIndex++;
    }

    public void CreateDoubleHitImage()
    {
        // Each call clones the image under the root canvas named GameSceneCanvas (1), so hits in
        // quick succession stack separate popups. Each popup fades to transparent while rising
        // from y 200 to y 270 over one second, then destroys itself.
        GameObject temp = Instantiate(mDoubleHitImage);
        temp.transform.parent = GameObject.Find("/GameSceneCanvas (1)").transform;
        temp.transform.localPosition = new Vector3(224, 200, 0);
        temp.transform.localScale = new Vector3(1, 1, 1);

        if (GamePref.sInstance.mIsShowChinese)
        {
            temp.GetComponent<Image>().sprite = mDoubleHitImageSprites[1];
            temp.GetComponent<Image>().SetNativeSize();
        }
        else
        {
            temp.GetComponent<Image>().sprite = mDoubleHitImageSprites[0];
            temp.GetComponent<Image>().SetNativeSize();
        }

        temp.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 0f), 1f);
        temp.transform.DOLocalMoveY(270, 1).OnComplete(() => {
            Destroy(temp);
        });
    }

    public GameObject GetTipeImage()
    {
        return mTipeImage;
    }
}
