/*
 * Shows a reward screen for the ad flow. Start saves the current game state as the history state,
 * switches to PlayAds and picks sprites by the language flag. HideScene shrinks the panel and
 * spawns a coin effect that shows a random +20 to +40. It credits those coins once the label has
 * faded. After 3 s it sets GameOver or None from the saved state and pops this scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using RENLAVO;

public class AdsSceneAI : MonoBehaviour
{

    [SerializeField]
    private GameObject mBackGround;

    [SerializeField]
    private Sprite[] mBackGroundSprites;

    [SerializeField]
    private GameObject[] mButton;

    [SerializeField]
    private Sprite[] mButtonSprites;

    [SerializeField]
    private GameObject mScenePanent;

    [SerializeField]
    private GameObject mCoinEffect;

    void Start()
    {
        // This must run before the next line, because HideScene reads the saved value to choose
        // the state to return to.
        GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
        GamePref.sInstance.mGameState = GamePref.GameState.PlayAds;
        Init();
    }


    void Update()
    {

    }

    void Init()
    {
        // Chinese uses background sprite 1 and button sprites 2 and 3. Otherwise it uses 0, 0 and
        // 1, so the arrays need two and four entries.
        if (GamePref.sInstance.mIsShowChinese)
        {
            mBackGround.GetComponent<Image>().sprite = mBackGroundSprites[1];
            mBackGround.GetComponent<Image>().SetNativeSize();
            mButton[0].GetComponent<Image>().sprite = mButtonSprites[2];
            mButton[0].GetComponent<Image>().SetNativeSize();
            mButton[1].GetComponent<Image>().sprite = mButtonSprites[3];
            mButton[1].GetComponent<Image>().SetNativeSize();
        }
        else
        {
            mBackGround.GetComponent<Image>().sprite = mBackGroundSprites[0];
            mBackGround.GetComponent<Image>().SetNativeSize();
            mButton[0].GetComponent<Image>().sprite = mButtonSprites[0];
            mButton[0].GetComponent<Image>().SetNativeSize();
            mButton[1].GetComponent<Image>().sprite = mButtonSprites[1];
            mButton[1].GetComponent<Image>().SetNativeSize();
        }
    }

    public void HideScene()
    {
        // Stops the Animator so it does not keep driving the panel while the scale tween runs.
        mScenePanent.GetComponent<Animator>().enabled = false;
        mScenePanent.transform.DOScale(new Vector3(0, 0, 0), 0.2f);
        GameObject tempGameO = Instantiate(mCoinEffect);
        // The effect goes under the panel's parent so it does not shrink with the panel. Local
        // position and scale are reset next, because reparenting keeps the world values.
        tempGameO.transform.parent = mScenePanent.transform.parent;
        tempGameO.transform.localPosition = new Vector3(0, 0, 0);
        tempGameO.transform.localScale = new Vector3(1, 1, 1);
        tempGameO.ddexSetLayer把父Layer赋给本对象及其子孙();
        // Integer Range excludes its maximum, so the reward is 20 to 40.
        int tempCoinCount = UnityEngine.Random.Range(20, 41);
        Text coinNumber = tempGameO.transform.Find("CoinNumber").GetComponent<Text>();
        coinNumber.text = "+" + tempCoinCount;
        coinNumber.gameObject.transform.DOLocalMoveY(120f, 2, false);
        // The label fades in over 1.5 s, waits 0.5 s and fades out over 1 s. The coins are
        // credited about 3 s in, the same time as the pop below, and the shown code sets no order
        // between the two.
        coinNumber.DOColor(new Color(1, 1, 1, 1), 1.5f).OnComplete(() =>
        {
            this.DelayCall(0.5f, () =>
            {
                coinNumber.DOColor(new Color(1, 1, 1, 0), 1f).OnComplete(() =>
                {
                    GamePref.sInstance.mCoin += tempCoinCount;
                    DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数);
                });
            });
        });
        this.DelayCall(3f, () =>
        {
            // Only a saved None returns to None; any other saved state becomes GameOver.
            if (GamePref.sInstance.mHistoryGameState == GamePref.GameState.None)
            {
                GamePref.sInstance.mGameState = GamePref.GameState.None;
            }
            else
            {
                GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
            }
            DDLoadLevel.PopScene(1);
        });
    }
}
