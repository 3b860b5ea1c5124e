/*
 * Drives the failure screen. On Start it subscribes to coin-count updates and applies the language
 * sprites. It then fills in the coin, level and candy-progress readouts, animates the buttons up
 * into place and shows the audio icon for the current setting. Update acts only in
 * GameState.GameOver: after two seconds, a tap on UI that is not one of the listed buttons loads
 * the main scene. SettingButtonFun folds buttons 4 to 8 into or out of button 3, and HideScene
 * resumes play through GameController and pops this scene. mButtonGameObjects is indexed up to 11,
 * so it needs at least twelve entries.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using RENLAVO;

public class FailedAI : MonoBehaviour
{
    #region 字段

    //失败界面按钮组:
    [SerializeField]
    private GameObject[] mButtonGameObjects;

    //失败界面金币数量:
    [SerializeField]
    private Text mCoinNumber;

    //失败界面级别数量:
    [SerializeField]
    private Text mLevelNumber;

    //失败界面糖果数量:
    [SerializeField]
    private Text mCandyCount;

    //失败界面糖果差数量:
    [SerializeField]
    private Text mCandySubCount;

    //失败界面背景音乐:
    [SerializeField]
    private Sprite[] mAudioImages;

    //汉语失败界面背景音乐:
    [SerializeField]
    private Sprite[] mChineseAudioImages;

    //级别背景UI组:
    [SerializeField]
    private GameObject[] mSliderGameObjects;

    //级别百分比字体:
    [SerializeField]
    private Text mFailedSceneProgress;

    //失败界面场景:
    [SerializeField]
    private GameObject mFailedSceneParent;

    //灯光
    [SerializeField]
    private GameObject mLight;

    //定时器的判断值:
    private bool mIsTimer;

    //隐藏的父物体:
    [SerializeField]
    private GameObject mHideGameObject;

    //开始游戏按钮的光:
    [SerializeField]
    private GameObject mStartLogo;

    //是否可以返回:
    private bool mIsCanBackHome;

    //计时器:
    private float mTimer;

    //需要变化成英语的物体组:
    [SerializeField]
    private GameObject mFailedSceneLevel;
    [SerializeField]
    private GameObject mFailedSceneCompleted;
    /// <summary>
    /// ChangeChinese uses entries 0 to 2, so three are needed.
    /// </summary>
    [SerializeField]
    private GameObject[] mFailedSceneContinue;

    //变化的小图片:
    [SerializeField]
    private Sprite[] mChangeSprites;

    [SerializeField]
    private GameObject mCanBuySkinTipe;




    #endregion

    #region 方法

    /// <summary>
    /// The listener is registered first, so coin changes during the rest of setup reach ChangeCoin.
    /// The settings flag is reset, so the first SettingButtonFun call takes the fold-in branch.
    /// </summary>
    void Start()
    {
        DDEvent.AddListener(this, GameEventType.ChangeCoin_修改金币的个数, ChangeCoin);
        GamePref.sInstance.mIsOnSettingButtonClick = false;
        ChangeChinese();
        Init();
        ShowAudioImageState();
        ShowAdsScene();
    }


    void Update()
    {
        // Nothing happens outside GameOver, and the 2 s timer counts only frames spent in that
        // state.
        if (GamePref.sInstance.mGameState == GamePref.GameState.GameOver)
        {
            if (mIsCanBackHome)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Raycasts the tap through the UI raycasters of the current EventSystem to
                    // find what lies under it.
                    PointerEventData temppointerEventData = new PointerEventData(EventSystem.current);
                    temppointerEventData.position = Input.mousePosition;
                    List<RaycastResult> results = new List<RaycastResult>();
                    EventSystem.current.RaycastAll(temppointerEventData, results);
                    // A listed button among the hits ends the check. Otherwise the main scene is
                    // loaded once. A tap over no UI does nothing.
                    foreach (RaycastResult result in results)
                    {
                        if (result.gameObject.name.Equals("FailedSceneContinueButton") ||
                            result.gameObject.name.Equals("FailedSceneCloseButton") ||
                            result.gameObject.name.Equals("FailedSceneSkinButton") ||
                            result.gameObject.name.Equals("FailedSceneCutADSButton") ||
                            result.gameObject.name.Equals("FailedSceneAppraiseButton") ||
                            result.gameObject.name.Equals("FailedSceneAppStoreButton") ||
                            result.gameObject.name.Equals("FailedSceneShareButton") ||
                            result.gameObject.name.Equals("FailedScenefaceBookButton") ||
                            result.gameObject.name.Equals("FailedSceneTwitterButton") ||
                            result.gameObject.name.Equals("FailedSceneAudioButton") ||
                            result.gameObject.name.Equals("FailedSceneSettingButton") ||
                            result.gameObject.name.Equals("FailedSceneChineseAudioButton"))
                        {
                            return;
                        }
                    }
                    if (results.Count > 0)
                    {
                        DDLoadLevel.LoadRoot("main");
                    }
                }
            }
            else
            {
                // mTimer is not reset in this class, so the unlock happens once per instance.
                mTimer += Time.deltaTime;
                if (mTimer > 2f)
                {
                    mIsCanBackHome = true;
                }
            }
        }
    }

    /// <summary>
    /// 点击音乐开关的按钮:
    /// </summary>
    public void ShowAudioState()
    {
        // Reads mIsPlayAudio without changing it, so the flag must already hold the new value.
        // Sprite 0 marks music on and sprite 1 marks it off.
        if (GamePref.sInstance.mIsPlayAudio)
        {
            GamePool.PlayBackGroundAudio背景音乐();
            if (GamePref.sInstance.mIsShowChinese)
            {
                mButtonGameObjects[11].GetComponent<Image>().sprite = mChineseAudioImages[0];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<Image>().sprite = mAudioImages[0];
            }
        }
        else
        {
            GamePool.StopBackGroundAudio背景音乐();
            if (GamePref.sInstance.mIsShowChinese)
            {
                mButtonGameObjects[11].GetComponent<Image>().sprite = mChineseAudioImages[1];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<Image>().sprite = mAudioImages[1];
            }
        }
    }

    /// <summary>
    /// 显示音乐开关的状态:
    /// </summary>
    void ShowAudioImageState()
    {
        //开关音乐的按钮状态图片
        if (GamePref.sInstance.mIsPlayAudio)
        {
            // As in ShowAudioState, button 11 shows the state in Chinese mode, button 8 otherwise.
            if (GamePref.sInstance.mIsShowChinese)
            {
                mButtonGameObjects[11].GetComponent<Image>().sprite = mChineseAudioImages[0];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<Image>().sprite = mAudioImages[0];
            }
        }
        else
        {
            if (GamePref.sInstance.mIsShowChinese)
            {
                mButtonGameObjects[11].GetComponent<Image>().sprite = mChineseAudioImages[1];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<Image>().sprite = mAudioImages[1];
            }
        }
    }
    /// <summary>
    /// 各项通知数据的赋值
    /// </summary>
    void Init()
    {
        mButtonGameObjects[9].GetComponent<Button>().enabled = true;
        // ChangeCoin ignores its argument, so null is enough here.
        ChangeCoin(null);
        //皮肤在不可解锁状态时的动画:
        if (AutoFunction.Instance.IsCanBuySkin() != 1)
        {
            // Any IsCanBuySkin() result other than 1 shows the tip. It then pulses between its own
            // scale and 0.8 each second, without end.
            mCanBuySkinTipe.SetActive(true);
            mCanBuySkinTipe.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1f).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            mCanBuySkinTipe.SetActive(false);
        }
        //等级
        mLevelNumber.text = GamePref.sInstance.MaxOpenedLevel.ToString();
        //红糖果数量:
        mCandyCount.text = GamePref.sInstance.mCandyNumber + "";
        //进度:
        mCandySubCount.text = "/" + GamePref.sInstance.mSubCandyNumber;
        //进度条
        mSliderGameObjects[0].GetComponent<Slider>().value = GamePref.sInstance.mCandyNumber / (GamePref.sInstance.mSubCandyNumber * 1f);
        // r is the candy count divided by the target; multiplying by 1f makes the division
        // floating-point if both counts are integers. The handle x is -140 + 280r, so 15 of 30
        // gives r 0.5 and x 0, and the text reads 50%. The percent is truncated, so 2 of 3 shows
        // 66%. A target of 0 makes r infinite or NaN.
        mSliderGameObjects[1].GetComponent<RectTransform>().localPosition = new Vector3(-140, 0, 0) +
            new Vector3(280 * (GamePref.sInstance.mCandyNumber / (GamePref.sInstance.mSubCandyNumber * 1f)), 0, 0);
        //级别百分比字体:
        mFailedSceneProgress.text = (int)((GamePref.sInstance.mCandyNumber / (GamePref.sInstance.mSubCandyNumber * 1f)) * 100) + "%";

        // With mIsCanShow false, only buttons 0 and 11 rise, starting at x -130 and 130 and y
        // -347. i runs from 1 to 2, so their delays are 0 and 0.25 s, and button 11's finish sets
        // mIsTimer.
        if (!GamePref.sInstance.mIsCanShow)
        {
            mButtonGameObjects[0].transform.localPosition = new Vector3(-130, -347, 0);
            mButtonGameObjects[11].transform.localPosition = new Vector3(130, -347, 0);
            for (int i = 1; i < 3; i++)
            {
                // The index is passed through DelayCall's argument rather than the closure. A
                // for-loop variable is shared by every lambda, which would see its value after the
                // loop ends.
                this.DelayCall(0.25f * (i - 1), (myi) =>
                {

                    if (myi == 1)
                    {
                        mButtonGameObjects[0].transform.DOLocalMoveY(0, 0.5f, false).SetEase(Ease.OutCubic);
                    }
                    else
                    {
                        mButtonGameObjects[11].transform.DOLocalMoveY(0, 0.5f, false).SetEase(Ease.OutCubic).OnComplete(() => { mIsTimer = true; });
                    }
                }, i);
            }
        }
        else
        {
            // Otherwise buttons 0 to 3 rise to y 0 at 0, 0.25, 0.5 and 0.75 s, each over 0.5 s.
            // Button 3 ends last at 1.25 s and sets mIsTimer.
            for (int i = 0; i < 4; i++)
            {
                this.DelayCall(0.25f * i, (myi) =>
                {
                    mButtonGameObjects[myi].transform.DOLocalMoveY(0, 0.5f, false).SetEase(Ease.OutCubic).OnComplete(() =>
                       {
                           if (myi == 3)
                           {
                               mIsTimer = true;
                           }
                       });
                }, i);
            }
        }
        // At 1.6 s, after the last rise ends at 1.25 s, button 0's Animator starts. The start logo
        // fades in over 0.5 s, then pulses its alpha between 1 and 0 each second forever.
        this.DelayCall(1.6f, () =>
        {
            mButtonGameObjects[0].GetComponent<Animator>().enabled = true;
            mStartLogo.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 0.5f).OnComplete(() =>
            {
                mStartLogo.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 1f).SetLoops(-1, LoopType.Yoyo);
            });
        });
        mButtonGameObjects[10].GetComponent<Button>().enabled = true;

        // Limits the light to its own layer; on layer 5 the mask is 1 << 5 = 32.
        mLight.GetComponent<Light>().cullingMask = 1 << mLight.layer;
    }

    /// <summary>
    /// 设置功能的点击事件:
    /// </summary>
    public void SettingButtonFun()
    {
        // Button 3's world position is read once, before any tween, so every button folds into or
        // unfolds from the same point. Button 3 stays disabled until the last tween ends.
        Vector3 tempPosition = mButtonGameObjects[3].transform.position;
        mButtonGameObjects[3].GetComponent<Button>().enabled = false;
        // The flag is read but not changed here. True unfolds buttons 8 down to 4 from button 3,
        // and false folds 4 to 8 into it.
        if (GamePref.sInstance.mIsOnSettingButtonClick)
        {
            //1.下面的按钮返回原位:
            for (int i = 8; i > 3; i--)
            {
                // Each button starts active, on button 3, at scale 1.6, and then settles to scale
                // 1.
                mButtonGameObjects[i].SetActive(true);
                mButtonGameObjects[i].transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                mButtonGameObjects[i].transform.position = tempPosition;
            }
            //2.延迟执行动画:
            for (int i = 8; i > 3; i--)
            {
                // The delay is 0.2 × (9 - i), so button 8 moves at 0.2 s and button 4 at 1.0 s.
                // Each button moves to its parent's origin, and button 4 ends last at 1.2 s and
                // re-enables button 3.
                this.DelayCall(0.2f * (9 - i), (myi) =>
                {
                    //1.执行动画:
                    mButtonGameObjects[myi].transform.DOLocalMove(new Vector3(0, 0, 0), 0.2f, false);
                    mButtonGameObjects[myi].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                    {
                        mButtonGameObjects[myi].GetComponent<Button>().enabled = true;
                        if (myi == 4)
                        {
                            mButtonGameObjects[3].GetComponent<Button>().enabled = true;
                        }
                    });
                }, i);
            }
        }
        else
        {
            //1.禁止其他按钮的交互:
            for (int i = 4; i < 9; i++)
            {
                mButtonGameObjects[i].GetComponent<Button>().enabled = false;
            }
            //2.延迟执行动画:
            for (int i = 4; i < 9; i++)
            {
                // The delay is 0.2 × (i - 4), so button 4 starts at 0 s and button 8 at 0.8 s.
                // Each flies to button 3, shrinks to 0.3 in 0.1 s and is then deactivated. Button
                // 8 ends last at 0.9 s and re-enables button 3.
                this.DelayCall(0.2f * (i - 4), (myi) =>
                {
                    // A world move is used here, since tempPosition is a world position.
                    mButtonGameObjects[myi].transform.DOMove(tempPosition, 0.1f, false);
                    mButtonGameObjects[myi].transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.1f).OnComplete(() =>
                    {
                        mButtonGameObjects[myi].SetActive(false);
                        if (myi == 8)
                        {
                            mButtonGameObjects[3].GetComponent<Button>().enabled = true;
                        }
                    });
                }, i);
            }
        }
    }


    /// <summary>
    /// 隐藏界面:
    /// </summary>
    public void HideScene()
    {
        // The resurrection sound and GameController revival run only if GameSceneParent is found.
        // The pop and state change below run regardless.
        mHideGameObject.SetActive(false);
        GameObject mGameController = GameObject.Find("GameSceneCanvas/GameSceneParent");
        if (mGameController != null)
        {
            GamePool.SpawnPlayAudio_复活的声音(this);
            mGameController.GetComponentInChildren<GameController>().GameResurrection();
        }
        DDLoadLevel.PopScene(1);
        // Saves the current state as history before switching to PlayGame.
        GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
        GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
        GamePref.sInstance.mIsRotate = true;

    }

    /// <summary>
    /// 切换中文界面:
    /// </summary>
    void ChangeChinese()
    {
        // mChangeSprites pairs by index, even entries for the default language and odd ones for
        // Chinese, across 0 to 9, so ten sprites are needed. Only the Chinese branch moves the
        // percent text; the other leaves it at its scene position.
        if (GamePref.sInstance.mIsShowChinese)
        {
            mFailedSceneLevel.GetComponent<Image>().sprite = mChangeSprites[1];
            mFailedSceneLevel.GetComponent<Image>().SetNativeSize();
            mFailedSceneCompleted.GetComponent<Image>().sprite = mChangeSprites[3];
            mFailedSceneCompleted.GetComponent<Image>().SetNativeSize();
            mFailedSceneContinue[0].GetComponent<Image>().sprite = mChangeSprites[5];
            mFailedSceneContinue[0].GetComponent<Image>().SetNativeSize();
            mStartLogo.GetComponent<Image>().sprite = mChangeSprites[7];
            mStartLogo.GetComponent<Image>().SetNativeSize();
            mButtonGameObjects[1].GetComponent<Image>().sprite = mChangeSprites[9];
            mButtonGameObjects[1].GetComponent<Image>().SetNativeSize();
            mFailedSceneProgress.GetComponent<RectTransform>().anchoredPosition = new Vector2(123.8f, 0);
        }
        else
        {
            mFailedSceneLevel.GetComponent<Image>().sprite = mChangeSprites[0];
            mFailedSceneLevel.GetComponent<Image>().SetNativeSize();
            mFailedSceneCompleted.GetComponent<Image>().sprite = mChangeSprites[2];
            mFailedSceneCompleted.GetComponent<Image>().SetNativeSize();
            mFailedSceneContinue[0].GetComponent<Image>().sprite = mChangeSprites[4];
            mFailedSceneContinue[0].GetComponent<Image>().SetNativeSize();
            mStartLogo.GetComponent<Image>().sprite = mChangeSprites[6];
            mStartLogo.GetComponent<Image>().SetNativeSize();
            mButtonGameObjects[1].GetComponent<Image>().sprite = mChangeSprites[8];
            mButtonGameObjects[1].GetComponent<Image>().SetNativeSize();
        }
        // In both languages, entry 0 of the continue group then moves to y 8, and entries 1 and 2
        // are hidden.
        mFailedSceneContinue[0].transform.localPosition = new Vector3(0, 8, 0);
        mFailedSceneContinue[1].SetActive(false);
        mFailedSceneContinue[2].SetActive(false);
    }

    private void ShowAdsScene()
    {
    }
    /// <summary>
    /// Ignores data, so Init can pass null. This is also the ChangeCoin event listener registered
    /// in Start.
    /// </summary>
    public void ChangeCoin(object data)
    {
        mCoinNumber.text = GamePref.sInstance.mCoin.ToString();
    }
    #endregion


}
