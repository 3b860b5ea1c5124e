/*
 * Runs a pause panel whose values all come from the GamePref.sInstance singleton. Start clears the
 * setting-menu flag, swaps in sprites for the chosen language, fills the coin, level and candy
 * labels and the candy progress bar, plays the entry tweens, and sets the audio icon. Every button
 * is reached by a fixed index into mButtonGameObjects, so the inspector order of that array is
 * what the code depends on. Index 3 opens and closes 4 to 8. Index 8 or 12 shows the audio state,
 * depending on language. SettingButtonFun and ShowAudioState are the public entry points after
 * Start.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PauseAI : MonoBehaviour {

    /// <summary>
    /// 按钮
    /// </summary>
    [SerializeField]
    GameObject[] mButtonGameObjects;

    /// <summary>
    /// 这个是金币的数目
    /// </summary>
    [SerializeField]
    Text mCoinNumber;
    /// <summary>
    /// 这个是背景部分的label的数目
    /// </summary>
    [SerializeField]
    Text mLevelNumber;
    /// <summary>
    /// 两个Lable糖果部分的
    /// </summary>
    [SerializeField]
    Text mCandyCount;
    [SerializeField]
    Text mCandySubCount;

    /// <summary>
    /// 音频图片
    /// </summary>
    [SerializeField]
    Sprite[] mAudioImages;

    /// <summary>
    /// 中文音频图片
    /// </summary>
    [SerializeField]
    Sprite[] mChineseAudioImages;

    /// <summary>
    /// 0 ->slider 背景
    /// 1 -> 前景的slider noActive
    /// </summary>
    [SerializeField]
    GameObject[] mSliderGameObjects;

    /// <summary>
    /// slider 需要一个光源
    /// </summary>
    [SerializeField]
    GameObject mLight;

    /// <summary>
    /// 背景父类面板Level
    /// </summary>
    [SerializeField]
    GameObject mPauseSceneLevel;

    /// <summary>
    /// 改变的图片
    /// </summary>
    [SerializeField]
    Sprite[] mChangeSprites;
    [SerializeField]
    GameObject mCanBuySkinTipe;


    // Use this for initialization
    void Start() {
        // The flag is reset on every Start, so SettingButtonFun always begins from its collapse
        // branch unless other code sets the flag first.
        GamePref.sInstance.mIsOnSettingButtonClick = false;
        ChangeChinese();
        Init();

        ShowAudioImageState();
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Same icon choice as ShowAudioImageState, but this also starts or stops the background music.
    /// Chinese mode uses button 12 and mChineseAudioImages, otherwise button 8 and mAudioImages.
    /// Sprite 0 means playing and sprite 1 means muted.
    /// </summary>
    public void ShowAudioState()
    {
        if (GamePref.sInstance.mIsPlayAudio)
        {
            GamePool.PlayBackGroundAudio背景音乐();
            if (GamePref.sInstance.mIsShowChinese)
            {
                mButtonGameObjects[12].GetComponent<Image>().sprite = mChineseAudioImages[0];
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
                mButtonGameObjects[12].GetComponent<Image>().sprite = mChineseAudioImages[1];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<Image>().sprite = mAudioImages[1];

            }
        }
    }


    /// <summary>
    /// Updates only the icon and leaves playback alone, so Start can show the stored state without
    /// touching audio.
    /// </summary>
    void ShowAudioImageState()
    {
        if(GamePref.sInstance.mIsPlayAudio)
        {
            if(GamePref.sInstance.mIsShowChinese)
            {
                mButtonGameObjects[12].GetComponent<Image>().sprite = mChineseAudioImages[0];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<Image>().sprite = mAudioImages[0];
            }
        }
        else
        {
            if(GamePref.sInstance.mIsShowChinese)
            {
                mButtonGameObjects[12].GetComponent<Image>().sprite = mChineseAudioImages[1];
            }
            else
            {
                mButtonGameObjects[8].GetComponent<Image>().sprite = mAudioImages[1];

            }
        }
    }

    /// <summary>
    /// 初始化加载面板
    /// </summary>
    void Init()
    {
        // Any result other than 1 shows the tip. A one-second yoyo with -1 loops makes it pulse
        // toward 0.8 scale endlessly.
        if(AutoFunction.Instance.IsCanBuySkin()!=1)
        {
            mCanBuySkinTipe.SetActive(true);
            mCanBuySkinTipe.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            mCanBuySkinTipe.SetActive(false);
        }

        //加载标签值
        mCoinNumber.text = GamePref.sInstance.mCoin.ToString();
        // The level label shows the highest opened level, not the current one.
        mLevelNumber.text = GamePref.sInstance.MaxOpenedLevel.ToString();
        mCandyCount.text = GamePref.sInstance.mCandyNumber+"";
        mCandySubCount.text = "/" + GamePref.sInstance.mSubCandyNumber;

        //slider 实现
        mSliderGameObjects[0].GetComponent<Slider>().value 
            = GamePref.sInstance.mCandyNumber / (GamePref.sInstance.mSubCandyNumber * 1f);

        // The marker is placed along a 280-unit track starting at x -140. For example, 3 of 6
        // candies gives a ratio of 0.5 and x = -140 + 140 = 0; a full bar gives x = 140.
        mSliderGameObjects[1].GetComponent<RectTransform>().localPosition
            = new Vector3(-140, 0, 0) + new Vector3(280f * (GamePref.sInstance.mCandyNumber / (GamePref.sInstance.mSubCandyNumber * 1f)), 0, 0);

        //动画实现
        if (GamePref.sInstance.mIsCanShow==false)
        {
            // Without mIsCanShow, only buttons 0 and 12 enter. They start 347 units below at x
            // -130 and 130.
            mButtonGameObjects [0].transform.localPosition = new Vector3 (-130 , -347, 0);
            mButtonGameObjects [12].transform.localPosition = new Vector3 (130, -347, 0);
            // Only i = 1 and 2 run: i = 1 moves button 0 at 0 s, and i = 2 moves button 12 at 0.25
            // s. Each rises to y 0 over 0.5 s with an overshooting ease.
            for (int i = 1; i < 3; i++) {
                // The index is passed in as the callback argument, and the lambda branches on myi
                // rather than on the loop variable.
                _DDDelayExtention.DelayCall<int> (this, 0.25f * (i - 1), (myi) => {
                    if(myi==1)
                    {
                        mButtonGameObjects[0].transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
                    }
                    else
                    {
                        mButtonGameObjects[12].transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
                    }
                }, i);
            }
        }
        else
        {
            // Otherwise buttons 0 to 3 rise one after another at 0, 0.25, 0.5 and 0.75 s.
            for (int i = 0; i < 4; i++) {
                _DDDelayExtention.DelayCall<int> (this, 0.25f * i, (myi) => {
                    mButtonGameObjects [myi].transform.DOLocalMoveY (0, 0.5f).SetEase (Ease.OutBack);
                }, i);
            }
        }
        //音频的滚动
        mButtonGameObjects [10].transform.DOScale (new Vector3 (1, 1, 1), 0.5f).OnComplete (() => {
            mButtonGameObjects [9].GetComponent<Button> ().enabled = true;
            mButtonGameObjects [10].transform.parent.GetComponent<Button> ().enabled = true;
            mButtonGameObjects [0].GetComponent<Animator> ().enabled = true;
        });
        mButtonGameObjects[11].transform.DOScale(new Vector3(1, 1, 1), 0.5f).OnComplete(() =>
        {
            mButtonGameObjects[11].transform.parent.GetComponent<Button>().enabled = true;

        });

        //光源实现
        mLight.GetComponent<Light>().cullingMask = 1 << mLight.layer;
    }

    /// <summary>
    /// Button 3 is disabled first so it can't be pressed again while the tweens run. The method
    /// reads mIsOnSettingButtonClick but never changes it.
    /// </summary>
    public void SettingButtonFun()
    {
        Vector3 tempPosition= mButtonGameObjects[3].transform.position;
        mButtonGameObjects[3].GetComponent<Button>().enabled=false;
        if(GamePref.sInstance.mIsOnSettingButtonClick)
        {
            //设置按键的动画效果
            for(int i=8;i>3;i--)
            {
                mButtonGameObjects[i].SetActive(true);
                mButtonGameObjects[i].transform.localScale = new Vector3(1.6f,1.6f,1.6f);
                mButtonGameObjects[i].transform.position = tempPosition;

            }

            // The delay is 0.2 × (9 − i): button 8 moves at 0.2 s and button 4 last at 1.0 s. Each
            // returns to its local origin and full scale in 0.2 s.
            for (int i = 8; i > 3; i--)
            {
                _DDDelayExtention.DelayCall<int>(this, 0.2f * (9 - i), myi=> {
						mButtonGameObjects [myi].transform.DOLocalMove (new Vector3 (0, 0, 0), 0.2f);
						mButtonGameObjects [myi].transform.DOScale (new Vector3 (1, 1, 1), 0.2f).OnComplete (() => {
							mButtonGameObjects [myi].GetComponent<Button> ().enabled = true;
							// Button 4 finishes last, so button 3 is re-enabled only after the
							// whole menu is open.
							if (myi == 4) {
								mButtonGameObjects [3].GetComponent<Button> ().enabled = true;
							}
						});
                   
                }, i);
            }

        }
        else
        {
            // The submenu buttons are disabled before any collapse tween starts, so none can be
            // clicked mid-animation.
            for (int i = 4; i < 9; i++)
            {
                mButtonGameObjects[i].GetComponent<Button>().enabled = false;
            }

            for (int i=4;i<9;i++)
            {
                // Button 4 leaves at 0 s and button 8 at 0.8 s. Each shrinks to 0.3 while moving
                // to button 3's position, then is deactivated.
                _DDDelayExtention.DelayCall<int>(this, 0.2f * (i-4), myi=> {
                    mButtonGameObjects[myi].transform.DOMove(tempPosition, 0.1f);
                    mButtonGameObjects[myi].transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.1f).OnComplete(() => {
                        mButtonGameObjects[myi].SetActive(false);
                        // Button 8 is the last to finish, so button 3 becomes usable again only
                        // after every submenu item has been hidden.
                        if(myi==8)
                        {
                            mButtonGameObjects[3].GetComponent<Button>().enabled = true;
                        }

                    });
                   
                }, i);
            }
        }

    }


    /// <summary>
    /// 改变图片
    /// </summary>
    void ChangeChinese()
    {
        // mChangeSprites holds pairs, even for the default language and odd for Chinese: 0/1
        // backdrop, 2/3 button 10, 4/5 button 11, 6/7 button 1. SetNativeSize after each swap
        // resizes the Image to the new sprite.
        if(GamePref.sInstance.mIsShowChinese)
        {
            mPauseSceneLevel.GetComponent<Image>().sprite = mChangeSprites[1];
            mPauseSceneLevel.GetComponent<Image>().SetNativeSize();
            mButtonGameObjects[10].GetComponent<Image>().sprite = mChangeSprites[3];
            mButtonGameObjects[10].GetComponent<Image>().SetNativeSize();
            mButtonGameObjects[11].GetComponent<Image>().sprite = mChangeSprites[5];
            mButtonGameObjects[11].GetComponent<Image>().SetNativeSize();

            mButtonGameObjects[1].GetComponent<Image>().sprite = mChangeSprites[7];
            mButtonGameObjects[1].GetComponent<Image>().SetNativeSize();
        }
        else
        {
            mPauseSceneLevel.GetComponent<Image>().sprite = mChangeSprites[0];
            mPauseSceneLevel.GetComponent<Image>().SetNativeSize();
            mButtonGameObjects[10].GetComponent<Image>().sprite = mChangeSprites[2];
            mButtonGameObjects[10].GetComponent<Image>().SetNativeSize();
            mButtonGameObjects[11].GetComponent<Image>().sprite = mChangeSprites[4];
            mButtonGameObjects[11].GetComponent<Image>().SetNativeSize();

            mButtonGameObjects[1].GetComponent<Image>().sprite = mChangeSprites[6];
            mButtonGameObjects[1].GetComponent<Image>().SetNativeSize();
        }


    }
}
