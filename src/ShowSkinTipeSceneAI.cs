/*
 * Sets up a skin tip panel: it picks sprites for the chosen language, shows the coin count from
 * AutoFunction, and activates one skin object chosen by IsCanBuySkin.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

public class ShowSkinTipeSceneAI : MonoBehaviour {

    /// <summary>
    /// 背景精灵
    /// </summary>
    [SerializeField]
    GameObject mShowSkinTipeSceneBackGround;
    [SerializeField]
    Sprite[] mShowSkinTipeSceneBackGroundSprites;
    [SerializeField]
    GameObject mShowSkinTipeSceneNoButton;
    [SerializeField]
    Sprite[] mShowSkinTipeSceneNoButtonSprites;

    /// <summary>
    /// 金币数
    /// </summary>
    [SerializeField]
    Text mCoinNumber;

    [SerializeField]
    GameObject[] mSkinGameObjects;

    // Use this for initialization
    void Start () {
        InitScene();
	}

    void Update()
    {
    }

    void InitScene()
    {
        // Index 1 holds the Chinese sprite and index 0 the default one, for both the backdrop and
        // the "no" button. SetNativeSize resizes each Image to its new sprite.
        if(GamePref.sInstance.mIsShowChinese)
        {
            mShowSkinTipeSceneBackGround.GetComponent<Image>().sprite = mShowSkinTipeSceneBackGroundSprites[1];
            mShowSkinTipeSceneBackGround.GetComponent<Image>().SetNativeSize();
            mShowSkinTipeSceneNoButton.GetComponent<Image>().sprite = mShowSkinTipeSceneNoButtonSprites[1];
            mShowSkinTipeSceneNoButton.GetComponent<Image>().SetNativeSize();
        }
        else
        {
            mShowSkinTipeSceneBackGround.GetComponent<Image>().sprite = mShowSkinTipeSceneBackGroundSprites[0];
            mShowSkinTipeSceneBackGround.GetComponent<Image>().SetNativeSize();
            mShowSkinTipeSceneNoButton.GetComponent<Image>().sprite = mShowSkinTipeSceneNoButtonSprites[0];
            mShowSkinTipeSceneNoButton.GetComponent<Image>().SetNativeSize();

        }
        // The coin text comes from AutoFunction, not straight from GamePref, unlike the pause
        // panel.
        mCoinNumber.text = AutoFunction.Instance.ShowCoinNumber() + "";
        // The value is one-based, so a result of 1 shows mSkinGameObjects[0] and 2 shows [1].
        mSkinGameObjects [AutoFunction.Instance.IsCanBuySkin () - 1].SetActive (true);
    }
}
