/*
 * Drives the main menu. Awake runs the global setup and subscribes to the skin-change and
 * coin-change events. Start saves the previous game state, resets the state and the settings flag,
 * then applies audio, language, button intro tweens, the subscription check on the skin, the
 * visible skin, an optional one-time skin tip scene and the banner ad. Each frame spins the
 * preview snake around a centre object. The settings button fans buttons 4–8 out from its own
 * position or folds them back into it. Several steps are timed so they run in order: the intro
 * tweens finish before the tip image appears at 2.0 s, and the skin tip scene opens at 2.1 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;
using RENLAVO;
using DG.Tweening;

public class MainAI : MonoBehaviour
{

    [SerializeField]
    GameObject[] mLogo;

    [SerializeField]
    GameObject[] mButtonGameObjects;
    [SerializeField]
    UnityEngine.UI.Text mCoinnumber;


    [SerializeField]
    Sprite[] mAudioImages;
    [SerializeField]
    Sprite[] mChineseAudioImages;

    [SerializeField]
    GameObject mSnake;
    [SerializeField]
    GameObject mCenter;
    [SerializeField]
    GameObject mSnakeDir;
    [SerializeField]
    GameObject[] mSnakeType;

    [SerializeField]
    Sprite[] mAdSprites;

    [SerializeField]
    GameObject mTipeImage;
    [SerializeField]
    Sprite[] mTipeImageSprites;

    [SerializeField]
    GameObject mCanBuySkinTipe;

    /// <summary>
    /// Angle in degrees passed to RotateAround on every frame. It is not multiplied by
    /// Time.deltaTime, so the speed per second follows the frame rate.
    /// </summary>
    float mRotateSpeed=1;



    /// <summary>
    /// Globals are initialised here rather than in Start, so GamePref values are ready before Start
    /// reads them. The listeners registered here call ShowSnakeType and ChangeCoin whenever those
    /// events fire.
    /// </summary>
    void Awake() {
        GameGlobalInit.Init();
        RENLAVO.DDEvent.AddListener(this, GameEventType.ShowSnakeType_修改蛇的皮肤类型, ShowSnakeType);
        RENLAVO.DDEvent.AddListener(this, GameEventType.ChangeCoin_修改金币的个数, ChangeCoin);
    }

	// Use this for initialization
	void Start () {

        //记录原始状态为None
        GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;

        // Cleared each time the menu opens. SettingButtonFun reads this flag to choose between
        // fanning the settings buttons out and folding them in.
        GamePref.sInstance.mIsOnSettingButtonClick = false;

        GamePref.sInstance.mGameState = GamePref.GameState.None;


        #region 播放是否开启音乐
        ShowAudioState();
        #endregion

        #region 判断是否使用中文,和是否开启音乐
        ChangeChinese();
        #endregion



        #region 播放主页UI
        Init();
        #endregion



        #region 如果本地的皮肤是会员的，检测是否是会员，如果不是会员则替换为Normal单色模式
        IsHaveVIP();
        #endregion

        //对蛇显示正确的皮肤
        ShowSnakeType(null);


        //检测皮肤说明界面
        ShowSkinTipeScene();

        ShowAdsScene();
 

        //显示横幅广告
        DDAd.sInstance.BannerAdShow(true);
    }
	
	// Update is called once per frame
	void Update () {
        // The rotation axis runs from mCenter toward mSnakeDir, so moving mSnakeDir in the scene
        // tilts the orbit.
        mSnake.transform.RotateAround(mCenter.transform.position, mSnakeDir.transform.position - mCenter.transform.position, mRotateSpeed);
	}


    /// <summary>
    /// 播放是否开启音乐
    /// </summary>
    public void ShowAudioState() {
        // Sprite slot 0 is the "on" image and slot 1 the "off" image. The Chinese layout puts its
        // audio button at index 9 and the English layout at index 8, and only the button for the
        // active language is updated.
        if (GamePref.sInstance.mIsPlayAudio == true)
        {
            GamePool.PlayBackGroundAudio背景音乐();

            if (GamePref.sInstance.mIsShowChinese == true)
            {
                mButtonGameObjects[9].GetComponent<UnityEngine.UI.Image>().sprite = mChineseAudioImages[0];
            }
            else {
                mButtonGameObjects[8].GetComponent<UnityEngine.UI.Image>().sprite = mAudioImages[0];
            }

        }
        else
        {
            GamePool.StopBackGroundAudio背景音乐();

            if (GamePref.sInstance.mIsShowChinese == true)
            {
                mButtonGameObjects[9].GetComponent<UnityEngine.UI.Image>().sprite = mChineseAudioImages[1];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<UnityEngine.UI.Image>().sprite = mAudioImages[1];
            }
        }
    }


 

    #region UI素材加载和heightAd适配
    /// <summary>
    /// Refreshes the coin label, then tweens the menu buttons up to local y 0. When mIsCanShow is
    /// false, only buttons 0 and 9 are first placed at y -347, and they start rising at 0.5 s and
    /// 0.75 s. Otherwise buttons 0–3 rise from their scene positions, starting at 0.5, 0.75, 1.0
    /// and 1.25 s.
    /// </summary>
    void Init()
    {
        ChangeCoin(null);

        if (GamePref.sInstance.mIsCanShow == false)
        {
            mButtonGameObjects[0].transform.localPosition = new Vector3(0, -347, 0);
            mButtonGameObjects[9].transform.localPosition = new Vector3(0, -347);
            this.DelayCall(0.5f, () =>
            {
                for (int i = 1; i < 3; i++)
                {
                    // The index is passed as an argument instead of being captured, because every
                    // closure in a for loop shares one loop variable and would otherwise see its
                    // final value.
                    this.DelayCall(0.25f * (i - 1), (myi) =>
                    {
                        if (myi == 1)
                        {
                            mButtonGameObjects[0].transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
                        }
                        else
                        {
                            mButtonGameObjects[9].transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
                        }
                    }, i);
                }
            });
        }
        else
        {
            this.DelayCall(0.5f, () =>
            {
                for (int i = 0; i < 4; i++)
                {
                    this.DelayCall(0.25f * i, (myi) =>
                    {
                        mButtonGameObjects[myi].transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
                    }, i);                   
                }
            });
        }

  
        // At 2.0 s, after the last intro tween has ended (1.25 s + 0.5 s), the tip image appears
        // and its alpha fades to 0 and back forever (SetLoops -1, Yoyo).
        this.DelayCall(2.0f, () =>
        {
            mTipeImage.SetActive(true);
            mButtonGameObjects[0].GetComponent<Animator>().enabled = true;
             mTipeImage.GetComponent<UnityEngine.UI.Image>().DOColor(new Color(1, 1, 1, 0), 1).SetLoops(-1,LoopType.Yoyo);
        });
      


    }
    #endregion




    #region 设置按钮
    /// <summary>
    /// Button 3 stays disabled while the animation runs. When fanning out, buttons 8 down to 4 are
    /// stacked on button 3 at scale 1.6, then each moves to its local origin and scales to 1 after
    /// 0.2 × (9 − i) s. Button 8 starts at 0.2 s and button 4 at 1.0 s, and button 4's completion
    /// re-enables button 3.
    /// </summary>
    public void SettingButtonFun()
    {
        Vector3 tempPosition = mButtonGameObjects[3].transform.position;
        mButtonGameObjects[3].GetComponent<UnityEngine.UI.Button>().enabled = false;

  
        if (GamePref.sInstance.mIsOnSettingButtonClick)
        {
            for (int i = 8; i > 3; i--)
            {
                mButtonGameObjects[i].SetActive(true);
                mButtonGameObjects[i].transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                mButtonGameObjects[i].transform.position = tempPosition;
            }


            for (int i = 8; i > 3; i--)
            {
                this.DelayCall(0.2f * (9 - i), (myi) =>
                {
                    mButtonGameObjects[myi].transform.DOLocalMove(new Vector3(0, 0, 0), 0.2f);
                    mButtonGameObjects[myi].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                    {
                        mButtonGameObjects[myi].GetComponent<UnityEngine.UI.Button>().enabled = true;
                        if (myi == 4)
                        {
                            mButtonGameObjects[3].GetComponent<UnityEngine.UI.Button>().enabled = true;
                        }
                    });
                }, i);
            }

        }
        else
        {

            // Buttons 4–8 are disabled before folding so they cannot be pressed while shrinking.
            for (int i = 4; i < 9; i++)
            {
                mButtonGameObjects[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
            }

            for (int i = 4; i < 9; i++)
            {
                // Folding staggers by 0.2 × (i − 4): button 4 starts at 0 s and button 8 at 0.8 s.
                // Each shrinks to 0.3 at the settings button and is then deactivated. Button 8
                // finishes last, so its completion re-enables button 3.
                this.DelayCall(0.2f * (i-4), (myi) =>
                {
                    mButtonGameObjects[myi].transform.DOMove((tempPosition), 0.1f);
                    mButtonGameObjects[myi].transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.1f).OnComplete(() =>
                    {
                        mButtonGameObjects[myi].SetActive(false);
                        if (myi == 8)
                        {
                            mButtonGameObjects[3].GetComponent<UnityEngine.UI.Button>().enabled = true;
                        }

                    });
                }, i);
            }
        }

    }
    #endregion


    #region 修改蛇的皮肤类型
    /// <summary>
    /// 修改了蛇的皮肤类型
    /// </summary>
    public void ShowSnakeType(object data)
    {
        // mSkinIndex is 1-based: index 1 shows mSnakeType[0]. All skins are hidden first so
        // exactly one stays active.
        for (int i = 0; i < mSnakeType.Length; i++)
        {
            mSnakeType[i].SetActive(false);
        }
        mSnakeType[GamePref.sInstance.mSkinIndex - 1].SetActive(true);
    }

    #endregion


    #region 会员版
    /// <summary>
    /// 判断是否已经完成了购买
    /// </summary>
    void IsHaveVIP() {
        // Skins above index 9 need at least one subscription. Without one the skin falls back to
        // 1. Start runs this before ShowSnakeType, so the skin shown is the one that is kept.
        if (GamePref.sInstance.mSkinIndex > 9)
        {
            if (!GamePref.sInstance.WeekSubscription
                && !GamePref.sInstance.MonthSubscription
                && !GamePref.sInstance.YearSubscription)
            {
                GamePref.sInstance.mSkinIndex = 1;
            }
        }
    }
    #endregion

    #region 中英文切换
    /// <summary>
    /// 替换UI
    /// </summary>
    void ChangeChinese() {

 
        // Chinese uses slot 1 of the ad and tip sprites and starts the logo animators from index 2
        // onward, 0.1 s apart. English uses slot 0 and tweens logos 0 and 1 up to y 0 at 0 s and
        // 0.5 s. SetNativeSize resizes each image to its new sprite.
        if (GamePref.sInstance.mIsShowChinese == true)
        {
            mButtonGameObjects[1].GetComponent<UnityEngine.UI.Image>().sprite = mAdSprites[1];
            mButtonGameObjects[1].GetComponent<UnityEngine.UI.Image>().SetNativeSize();

            mTipeImage.GetComponent<UnityEngine.UI.Image>().sprite = mTipeImageSprites[1];
            mTipeImage.GetComponent<UnityEngine.UI.Image>().SetNativeSize();

            for (int i = 2; i < mLogo.Length; i++)
            {
                this.DelayCall(0.1f * (i - 2), (myi) =>
                {
                    mLogo[myi].GetComponent<Animator>().enabled = true;
                }, i);
            }

        }
        else
        {
            mTipeImage.GetComponent<UnityEngine.UI.Image>().sprite = mTipeImageSprites[0];
            mTipeImage.GetComponent<UnityEngine.UI.Image>().SetNativeSize();

            
            for (int i = 0; i < 2; i++)
            {
                this.DelayCall(0.5f * i, (myi) =>
                {
                    mLogo[myi].transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
                }, i);
            }

            mButtonGameObjects[1].GetComponent<UnityEngine.UI.Image>().sprite = mAdSprites[0];
            mButtonGameObjects[1].GetComponent<UnityEngine.UI.Image>().SetNativeSize();
       
        }
    }
    #endregion



    void ShowAdsScene() { 
    }

    #region 修改金币的个数
    /// <summary>
    /// 刷新金币个数
    /// </summary>
    public void ChangeCoin(object data) {



        //默认显示句号，判断是否可以购买皮肤，如果可以则进行显示
        if (AutoFunction.Instance.IsCanBuySkin() == 1)
        {
            // A result of 1 hides the hint. Any other value shows it and starts it pulsing between
            // its current scale and 0.8 each second.
            mCanBuySkinTipe.SetActive(false);
        }
        else
        {
            mCanBuySkinTipe.SetActive(true);
            mCanBuySkinTipe.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1.0f).SetLoops(-1, LoopType.Yoyo);
        }

       // The coin text is refreshed on every call, whatever the skin check returns.
       mCoinnumber.text = GamePref.sInstance.mCoin.ToString();
    }
    #endregion


    /// <summary>
    /// 皮肤界面打开
    /// </summary>
    void ShowSkinTipeScene()
    {
        // Runs at most once: the flag is set when the scene is scheduled, not when it opens. The
        // 2.1 s delay places the push just after the tip image appears at 2.0 s.
        if (GamePref.sInstance.mIsShowedSkinTipe == false
            && AutoFunction.Instance.IsCanBuySkin() != 1)
        {
            GamePref.sInstance.mIsShowedSkinTipe = true;

            
            this.DelayCall(2.1f, () =>
            {
                DDLoadLevel.PushScene("ShowSkinTipeScene");
            });
        }
    }
}
