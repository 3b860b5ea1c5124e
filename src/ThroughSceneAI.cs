/*
 * Drives a bonus stage from one MonoBehaviour. Start sizes the perspective camera's field of view
 * to the screen and picks a background. Init then lays out three power-up bars and the side and
 * bottom walls from the screen's half extents, places the snake and its exit door, and passes the
 * play-area rectangle to ObstacleParent. CreateSnake chooses at random between a slot along the
 * walls and one of fifteen preset layouts, recording the choice in GamePref. Each Show…Energy
 * method slides a bar in, applies an effect for about five seconds, undoes it and slides the bar
 * back, while Update drains every active bar; ShowInit and HideInit toggle the stage's visuals.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using RENLAVO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All per-round state lives in these fields and in GamePref.sInstance. The power-up, show and hide
/// methods depend on Init having run first, because Init fills in the bar targets, mSnakeGameObject
/// and mShowDoor.
/// </summary>
public class ThroughSceneAI : MonoBehaviour
{

    [SerializeField]
    private Text mCoinCount;
    [SerializeField]
    private Sprite[] mBackgroundSprites;   //背景图片

    /// <summary>
    /// Index 0 is the freeze bar, 1 the magnet bar and 2 the press bar. Init parks each one its
    /// parent's width to the left of its target, and the Show…Energy methods slide it between that
    /// spot and the target.
    /// </summary>
    [SerializeField]
    private GameObject[] mSliderGameObjects;//进度条精灵
    /// <summary>
    /// Fill images matched by index to mSliderGameObjects. Each is reset to full when its power-up
    /// starts and is drained by Update while the matching flag is set.
    /// </summary>
    [SerializeField]
    private GameObject[] mSliderChildGameObjects;//每个动画相对应的动画子精灵数组

    /// <summary>
    /// True only from the moment the freeze bar finishes sliding in until the 5.5 s callback, so
    /// the timer below runs for about five seconds.
    /// </summary>
    private bool mIsStaticPropEnergy; //静止道具能量
    private float mStaticPropEnergyTimer; //静止道具能量计时
    
    /// <summary>
    /// Same life cycle as the freeze flag, driven by ShowMagnetEnergy.
    /// </summary>
    private bool mIsMagnetEnergy; //银币放大能量
    private float mMagnetEnergyTimer; //银币放大能量计时

    /// <summary>
    /// Same life cycle again, driven by ShowPressPropEnergy.
    /// </summary>
    private bool mIsPressPropEnergy; //挤压道具能量
    private float mPressPropEnergyTimer; //挤压道具能量计时

    /// <summary>
    /// Init places index 0 just outside the right screen edge, index 1 just outside the left edge
    /// and index 2 near the bottom. Index 3 keeps its scene position. The distances between walls
    /// 0–1 and walls 2–3 define the play area.
    /// </summary>
    [SerializeField]
    private GameObject[] mWallGameObjects;
    [SerializeField]
    private GameObject mCoin;
    [SerializeField]
    private GameObject mRewardPropParent;
    [SerializeField]
    private GameObject mObstacleParent;
    [SerializeField]
    private GameObject mSnake;
    [SerializeField]
    private GameObject mSnakeParent;
    /// <summary>
    /// Scratch object. CreateRandomSnake writes each candidate slot into its local position and
    /// reads it straight back, so it is left parked on the last slot computed.
    /// </summary>
    [SerializeField]
    private GameObject mTempSnake;
    [SerializeField]
    private GameObject mDoor;
    [SerializeField]
    private Camera mCameras;
    /// <summary>
    /// Exit door created together with the snake. It is parented under mObstacleParent, returned by
    /// GetShowDoor, and toggled by ShowInit and HideInit.
    /// </summary>
    private GameObject mShowDoor;

    public float mThroughSceneSnakeMoveSpeed;
    /// <summary>
    /// Cleared in Start; nothing in this class sets it back to true.
    /// </summary>
    public bool mIsMoveForThroghScene;

    [SerializeField]
    private GameObject mBackGround;
    [SerializeField]
    private GameObject mSnakeEffect;
    /// <summary>
    /// Snake instance created by CreateRandomSnake or CreateSpecialSnake. ShowInit, HideInit and
    /// ShowFingerTipe dereference it, so they must not run before Init.
    /// </summary>
    private GameObject mSnakeGameObject;

    [SerializeField]
    private GameObject[] mThroughSceneCanvas;


    /// <summary>
    /// On-screen local positions for the three bars, computed once in Init. They hold Vector3.zero
    /// until Init has run.
    /// </summary>
    private Vector3 mStaticPropEnergy = Vector3.zero;
    private Vector3 mMagnetEnergy = Vector3.zero;
    private Vector3 mPressPropEnergy = Vector3.zero;

    /// <summary>
    /// Exclusive upper bound for Random.Range in CreateSpecialSnake, giving layout indices 0 to 14;
    /// the switch there has a case for each of them.
    /// </summary>
    private int mSpecialObstaclesType = 15;

    void Awake()
    {
        // Registers ChangeCoin for the coin-change event. The handler ignores the payload and
        // rereads the total from GamePref.
        DDEvent.AddListener(this, GameEventType.ChangeCoin_修改金币的个数, ChangeCoin);
        GamePref.sInstance.mIsStartTouch = false;
    }

    void Start()
    {
        // Reactivates the snake camera held by the GameAI component under GameSceneCanvas, if
        // there is one. The object is looked up by path twice: once for the check and once for the
        // call.
        if (GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>().GetSnakeCamera() != null)
        {
            GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>().GetSnakeCamera().SetActive(true);
        }
        // CreateSnake and the power-ups below set these GamePref flags. Clearing them before Init
        // means each visit starts with no special layout, no magnet and no freeze recorded.
        GamePref.sInstance.mCreateSpecialObstacles = false;
        GamePref.sInstance.mIsHaveMagneticThrough = false;
        GamePref.sInstance.mIsHaveStatic = false;
        mIsMoveForThroghScene = false;

        // Worked example, assuming the tall-screen branch of GetPositionAtFullScreen on a 720×1440
        // screen. The y value at 100 is 720, and atan(720 / 1110) is about 32.97°. That rounds to
        // 33, and adding 1 gives 34, so the vertical field of view becomes 68°.
        float tempY = GetPositionAtFullScreen(0, 100).y;
        float tempYAngle = Mathf.Atan(tempY / 1110) * Mathf.Rad2Deg;
        float tempRatio = Screen.height / (Screen.width * 1f);
        float tempCameraField = Mathf.RoundToInt(tempYAngle) + 1;
        // Doubling turns the half-angle computed above into the full vertical angle, which Unity's
        // fieldOfView expects.
        mCameras.fieldOfView = tempCameraField * 2;

        //播放背景音乐
        GamePool.PlayBackGroundAudio2D背景音乐();
        // Random.Range with int bounds excludes the upper bound, so any sprite in the array can be
        // picked; the array must not be empty.
        mBackGround.GetComponent<Image>().sprite = mBackgroundSprites[Random.Range(0, mBackgroundSprites.Length)];
        // Init is handed to the project's delay helper with zero delay instead of being called
        // directly inside Start.
        _DDDelayExtention.DelayCall(this, 0, () =>
        {
            Init();
        });

    }

    void Update()
    {
        //点击空格回到游戏状态
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space leaves the stage through DDLoadLevel.PopScene, then re-enables GameAI and sets
            // the game state back to PlayGame.
            DDLoadLevel.PopScene();
            GameObject mAI = GameObject.Find("GameSceneCanvas/GameAI").gameObject;
            if (mAI != null)
            {
                mAI.GetComponent<GameAI>().enabled = true;
                GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
            }
        }
        // Each active bar drains linearly over five seconds; for example, after 2.5 s the fill is
        // 1 - 2.5 / 5 = 0.5. Image.fillAmount is clamped to 0..1, so any time past five seconds
        // reads as empty. The timers are reset when a Show…Energy method starts and in its 5.5 s
        // callback.
        if (mIsStaticPropEnergy)
        {
            mStaticPropEnergyTimer += Time.deltaTime;
            mSliderChildGameObjects[0].GetComponent<Image>().fillAmount = 1 - mStaticPropEnergyTimer / 5;
        }
        if (mIsMagnetEnergy)
        {
            mMagnetEnergyTimer += Time.deltaTime;
            mSliderChildGameObjects[1].GetComponent<Image>().fillAmount = 1 - mMagnetEnergyTimer / 5;
        }
        if (mIsPressPropEnergy)
        {
            mPressPropEnergyTimer += Time.deltaTime;
            mSliderChildGameObjects[2].GetComponent<Image>().fillAmount = 1 - mPressPropEnergyTimer / 5;
        }
    }


    /// <summary>
    /// 初始化场景数据
    /// </summary>
    private void Init()
    {
        // tempScreen is the half screen width and tempScreeny the half height, both in the scaled
        // units of GetPositionAtFullScreen. In the 720×1440 example they are 360 and 720.
        float tempScreen = -GetPositionAtFullScreen(0, 100).x;
        float tempScreeny = GetPositionAtFullScreen(0, 100).y;
        mCoinCount.text = GamePref.sInstance.mCoin.ToString();


        // A bar's target x is its parent's mirrored x plus half the parent's width, minus the half
        // screen width. Example: a parent at x -200 with width 300 gives 200 + 150 = 350, and 350
        // - 360 = -10.
        float tempWidthX = -(mSliderGameObjects[0].transform.parent.GetComponent<RectTransform>().localPosition.x) + mSliderGameObjects[0].transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2;
        mStaticPropEnergy = new Vector3(tempWidthX - tempScreen, 0, 0);

        tempWidthX = -(mSliderGameObjects[1].transform.parent.GetComponent<RectTransform>().localPosition.x) + mSliderGameObjects[1].transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2;
        mMagnetEnergy = new Vector3(tempWidthX - tempScreen, 0, 0);

        tempWidthX = -(mSliderGameObjects[2].transform.parent.GetComponent<RectTransform>().localPosition.x) + mSliderGameObjects[2].transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2;
        mPressPropEnergy = new Vector3(tempWidthX - tempScreen, 0, 0);

        // Each bar starts one parent width to the left of its target; in the example that is -10 -
        // 300 = -310. The Show…Energy methods slide each bar in from this spot and return it here
        // afterwards.
        mSliderGameObjects[0].transform.localPosition = mStaticPropEnergy + new Vector3(-mSliderGameObjects[0].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        mSliderGameObjects[1].transform.localPosition = mMagnetEnergy + new Vector3(-mSliderGameObjects[1].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        mSliderGameObjects[2].transform.localPosition = mPressPropEnergy + new Vector3(-mSliderGameObjects[2].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);

        // With a half width of 360, the side walls sit at x 372.5 and -372.5 and the bottom wall
        // at y -720 + 70 = -650. All three are moved to z -12.
        mWallGameObjects[0].transform.localPosition = new Vector3(tempScreen + 12.5f, 0, -12);
        mWallGameObjects[1].transform.localPosition = new Vector3(-tempScreen - 12.5f, 0, -12);
        mWallGameObjects[2].transform.localPosition = new Vector3(0, -tempScreeny + 70, -12);

        float tempGridSize = 70;
        // World-space wall distances are multiplied by 100, the same factor
        // GetPositionAtFullScreen divides by. They are then trimmed by 25 horizontally and 100
        // vertically to give the area passed to the obstacles.
        float tempWidth = (Vector3.Distance(mWallGameObjects[0].transform.position, mWallGameObjects[1].transform.position) * 100 - 25);
        float tempHight = (Vector3.Distance(mWallGameObjects[2].transform.position, mWallGameObjects[3].transform.position) * 100 - 100);
        float tempLine = Mathf.FloorToInt(tempWidth / tempGridSize);
        float tempVertical = Mathf.FloorToInt(tempHight / tempGridSize);

        // tempStartX is half a 70-unit cell in from the left edge: -360 + 35 = -325 in the
        // example. tempStartY is derived from the local y of wall 3's parent.
        float tempStartX = -tempScreen + tempGridSize / 2;
        float tempStartY = (mWallGameObjects[3].transform.parent.transform.localPosition.y + 14) - 50 - tempGridSize / 2;


        // The snake and door are placed before the obstacle parent is set up. As a result,
        // GamePref.mCreateSpecialObstacles and mSpecialObstaclesType already hold this round's
        // choice when InitScene runs.
        CreateSnake();

        mObstacleParent.SetActive(true);
        // The start point and area are passed with SetData first; InitScene is called only after
        // the object has been activated and given that data.
        mObstacleParent.GetComponent<ObstacleParent>().SetData(tempStartX, tempStartY, tempWidth, tempHight);
        mObstacleParent.GetComponent<ObstacleParent>().InitScene();
    }

    /// <summary>
    /// Maps a point given as screen percentages (0 to 100 on each axis, with 50 as the centre) to
    /// an offset from the centre. The offset is measured in a reference resolution fixed at 720
    /// wide on tall screens or 1280 high otherwise, then divided by 100.
    /// </summary>
    public static Vector2 GetPositionAtFullScreen(float x_0_100, float y_0_100)
    {
        float tempScreenWidth, tempScreenHeight;

        // The fixed side depends on the flag. Tall screens keep width 720 and stretch the height
        // by the aspect ratio; others keep height 1280 and derive the width. Example: a 1080×1920
        // screen in the else branch gets width 1280 × 1080 / 1920 = 720.
        if (DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd) //超高屏 //约等于: Screen.height / (Screen.width*1f) > 16/ 9f
        {
            tempScreenWidth = 720;
            tempScreenHeight = tempScreenWidth * (Screen.height * 1f / Screen.width);
        }
        else
        {
            tempScreenHeight = 1280;
            tempScreenWidth = tempScreenHeight * (Screen.width * 1f / Screen.height);
        }
        // Worked example with a 720×1280 reference: (0, 100) gives 720 × -50 = -36000 and 1280 ×
        // 50 = 64000, which the division turns into (-360, 640).
        float tempWidth = tempScreenWidth * (x_0_100 - 50);
        float tempHeight = tempScreenHeight * (y_0_100 - 50);

        return new Vector2(tempWidth, tempHeight) / 100;
    }

    #region 当显示静止道具
    /// <summary>
    /// 当显示静止道具
    /// </summary>
    public void ShowStaticPropEnergy()
    {
        // The bar's off-screen position, as Init placed it, is kept so the 5.5 s callback can slide
        // it back there, even when the prop is taken again while the bar is shown; the new drain
        // and callback then replace the pending ones.
        Vector3 tempPosition = mStaticPropEnergy + new Vector3(-mSliderGameObjects[0].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        mStaticPropEnergyTimer = 0;
        _DDDelayExtention.DelayKill(this, "ThroughStaticPropEnergy");
        mSliderChildGameObjects[0].GetComponent<Image>().fillAmount = 1;
        (mSliderGameObjects[0].transform.DOLocalMove(mStaticPropEnergy, 0.5f)).OnComplete(() =>
        {
            // The effect starts only when the 0.5 s slide-in completes. DOTween.Pause with ids 100
            // and 200 pauses every tween carrying those ids. The special layout's rotation is
            // stopped separately through SpecialObstaclesType.
            mIsStaticPropEnergy = true;
            GamePref.sInstance.mIsHaveStatic = true;
            //让所以的障碍物停止运动
            DOTween.Pause(100);
            DOTween.Pause(200);
            if (GamePref.sInstance.mCreateSpecialObstacles)
            {
                mObstacleParent.GetComponentInChildren<SpecialObstaclesType>().SetIsRoate(false);
            }
        });
        //5秒后恢复运动
        _DDDelayExtention.DelayCall(this, "ThroughStaticPropEnergy", 5.5f, () =>
        {
            // This callback is scheduled from the call itself, not from the end of the slide-in,
            // so the effect lasts about 5 s after the bar arrives. It resumes the same tween ids,
            // restarts the rotation and zeroes the timer before the bar slides out.
            mIsStaticPropEnergy = false;
            GamePref.sInstance.mIsHaveStatic = false;
            //让所以的障碍物恢复运动
            DOTween.Play(100);
            DOTween.Play(200);
            if (GamePref.sInstance.mCreateSpecialObstacles)
            {
                mObstacleParent.GetComponentInChildren<SpecialObstaclesType>().SetIsRoate(true);
            }
            mStaticPropEnergyTimer = 0;
            mSliderGameObjects[0].transform.DOLocalMove(tempPosition, 0.5f);
        });
    }
    #endregion
    #region 当显示加大收银币道具
    /// <summary>
    /// 当显示加大收银币道具
    /// </summary>
    public void ShowMagnetEnergy()
    {
        // Same pattern as the freeze bar: keep the off-screen spot, refill the bar and slide it
        // to mMagnetEnergy.
        Vector3 tempPosition = mMagnetEnergy + new Vector3(-mSliderGameObjects[1].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        mMagnetEnergyTimer = 0;
        _DDDelayExtention.DelayKill(this, "ThroughMagnetEnergy");
        mSliderChildGameObjects[1].GetComponent<Image>().fillAmount = 1;
        (mSliderGameObjects[1].transform.DOLocalMove(mMagnetEnergy, 0.5f)).OnComplete(() =>
        {
            mIsMagnetEnergy = true;

            //放大触发器
            GamePref.sInstance.mIsHaveMagneticThrough = true;
            // The GamePref flag is set before the enlarge event is sent, so a listener that reads
            // the flag while handling the event already sees it as true.
            DDEvent.SendEvent(GameEventType.EnlargeCoinTrigger_放大触发器);

        });
        //5秒后恢复运动
        _DDDelayExtention.DelayCall(this, "ThroughMagnetEnergy", 5.5f, () =>
        {
            mIsMagnetEnergy = false;

            //缩小触发器
            GamePref.sInstance.mIsHaveMagneticThrough = false;
            // Mirror of the start: the flag is cleared before the narrow event goes out, then the
            // timer is zeroed and the bar slides back.
            DDEvent.SendEvent(GameEventType.NarrowCoinTrigger_缩小触发器);
            mMagnetEnergyTimer = 0;
            mSliderGameObjects[1].transform.DOLocalMove(tempPosition, 0.5f);
        });
    }
    #endregion

    #region 当显示加按压带动的障碍物静止
    /// <summary>
    /// 当显示加按压带动的障碍物静止
    /// </summary>
    public void ShowPressPropEnergy()
    {
        // Tweens with id 200 are killed at once, before the bar moves. Unlike the freeze
        // power-up's pause, a kill cannot be undone, so a later DOTween.Play(200) affects only
        // tweens created after this point.
        DOTween.Kill(200);
        Vector3 tempPosition = mPressPropEnergy + new Vector3(-mSliderGameObjects[2].transform.parent.GetComponent<RectTransform>().sizeDelta.x, 0, 0);
        mPressPropEnergyTimer = 0;
        _DDDelayExtention.DelayKill(this, "ThroughPressPropEnergy");
        mSliderChildGameObjects[2].GetComponent<Image>().fillAmount = 1;
        (mSliderGameObjects[2].transform.DOLocalMove(mPressPropEnergy, 0.5f)).OnComplete(() =>
        {
            mIsPressPropEnergy = true;
            // Only one branch runs. The preset layout is driven through the first
            // SpecialObstaclesType found under mObstacleParent; random layouts go through every
            // CreateObstaclesGameObject found there, and each is told to start its press tween.
            if (GamePref.sInstance.mCreateSpecialObstacles)
            {
                mObstacleParent.GetComponentInChildren<SpecialObstaclesType>().PressDoTween();
            }
            else
            {
                CreateObstaclesGameObject[] tempChildren = mObstacleParent.GetComponentsInChildren<CreateObstaclesGameObject>();
                if (tempChildren != null && tempChildren.Length > 0)
                {
                    for (int i = 0; i < tempChildren.Length; i++)
                    {
                        tempChildren[i].PressDoTween();
                    }
                }
            }
        });
        //5秒后恢复运动
        _DDDelayExtention.DelayCall(this, "ThroughPressPropEnergy", 5.5f, () =>
        {
            // After 5.5 s the same branch choice restarts the z-scale tweens. The children are
            // looked up again, so obstacles added or removed since the start are included or
            // skipped accordingly.
            mIsPressPropEnergy = false;
            if (GamePref.sInstance.mCreateSpecialObstacles)
            {
                mObstacleParent.GetComponentInChildren<SpecialObstaclesType>().ReStartZScaleDoTween();
            }
            else
            {
                CreateObstaclesGameObject[] tempChildren = mObstacleParent.GetComponentsInChildren<CreateObstaclesGameObject>();
                if (tempChildren != null && tempChildren.Length > 0)
                {
                    for (int i = 0; i < tempChildren.Length; i++)
                    {
                        tempChildren[i].ReStartZScaleDoTween();
                    }
                }
            }
            mPressPropEnergyTimer = 0;
            mSliderGameObjects[2].transform.DOLocalMove(tempPosition, 0.5f);
        });


    }
    #endregion


    /// <summary>
    /// 修改金币
    /// </summary>
    /// <param name="data"></param>
    public void ChangeCoin(object data)
    {
        // The event payload is ignored; the total is always reread from GamePref, so the label
        // shows the stored value whatever the event carried.
        mCoinCount.text = GamePref.sInstance.mCoin.ToString();
    }

    /// <summary>
    /// 创建吃道具模式
    /// </summary>
    /// <param name="aLine">创建多少行</param>
    /// <param name="aVertical">创建多少列</param>
    /// <param name="aRewardSize">道具创建大小</param>
    /// <param name="aStartX">起始坐标X</param>
    /// <param name="aStartY">起始坐标Y</param>
    private void CreateGameTypeSnakeFood(float aLine, float aVertical, float aRewardSize,
        float aStartX, float aStartY)
    {
        // aLine steps along x and aVertical along y, so aLine × aVertical coins are created.
        // Example: 2 and 3 with size 70 from (0, 0) give x values 0 and 70 and y values 0, -70 and
        // -140, six coins in all under mRewardPropParent.
        for (int i = 0; i < aLine; i++)
        {
            for (int j = 0; j < aVertical; j++)
            {
                GameObject tempReward = Instantiate(mCoin);
                tempReward.transform.parent = mRewardPropParent.transform;
                tempReward.transform.localScale = new Vector3(1, 1, 1);
                tempReward.transform.localPosition = new Vector3(aStartX + aRewardSize * i, aStartY - j * aRewardSize, 0);
            }
        }
    }


    /// <summary>
    /// 创建随机蛇
    /// </summary>
    private void CreateRandomSnake()
    {

        // The two lists are parallel: entry k of tempSanekMoveDerection is the direction tag for
        // the slot at entry k of tempSnakeVector3.
        List<Vector3> tempSnakeVector3 = new List<Vector3>();
        List<string> tempSanekMoveDerection = new List<string>();
        // 86 is both the spacing between slots and the width of the snake's rectangles. 751 and
        // 352 are the lengths of the Move and NotMove rectangles stored in SnakeData.
        float tempWidthX = 66 + 20;
        float tempHeightY = 751;
        float tempNotHeightX = 66 + 20;
        float tempNotHeightY = 352;


        // Same play-area size as in Init, but divided by the 86-unit slot spacing. Example: a
        // width of 720 gives floor(720 / 86) = 8 columns, and a height of 1200 gives 13 rows, so
        // there are 2 × 8 + 2 × 13 = 42 candidates.
        float tempWidth = (Vector3.Distance(mWallGameObjects[0].transform.position, mWallGameObjects[1].transform.position) * 100 - 25);
        float tempHight = (Vector3.Distance(mWallGameObjects[2].transform.position, mWallGameObjects[3].transform.position) * 100 - 100);
        int tempLine = Mathf.FloorToInt(tempWidth / tempWidthX);
        int tempVertical = Mathf.FloorToInt(tempHight / tempWidthX);

        // Each column yields two slots at the same x, stepping leftward 86 units per column from
        // 58 inside wall 0. One slot sits 90 above wall 2 and is tagged Dowm; the other sits 90
        // below wall 3 and is tagged Up.
        for (int i = 0; i < tempLine; i++)
        {
            mTempSnake.transform.localPosition = new Vector3(mWallGameObjects[0].transform.position.x * 100 - 15 - 43 - tempWidthX * i, mWallGameObjects[2].transform.position.y * 100 + 90, 0);
            tempSnakeVector3.Add(mTempSnake.transform.localPosition);
            tempSanekMoveDerection.Add("Dowm");
            mTempSnake.transform.localPosition = new Vector3(mWallGameObjects[0].transform.position.x * 100 - 15 - 43 - tempWidthX * i, mWallGameObjects[3].transform.position.y * 100 - 90, 0);
            tempSnakeVector3.Add(mTempSnake.transform.localPosition);
            tempSanekMoveDerection.Add("Up");
        }
        // Each row yields two slots, stepping down 86 units per row from 90 below wall 3. One slot
        // sits 55 inside wall 0 and is tagged Right; the other sits 55 inside wall 1 and is tagged
        // Left.
        for (int i = 0; i < tempVertical; i++)
        {
            mTempSnake.transform.localPosition = new Vector3(mWallGameObjects[0].transform.position.x * 100 - 15 - 40, mWallGameObjects[3].transform.position.y * 100 - 90 - tempWidthX * i, 0);
            tempSnakeVector3.Add(mTempSnake.transform.localPosition);
            tempSanekMoveDerection.Add("Right");
            mTempSnake.transform.localPosition = new Vector3(mWallGameObjects[1].transform.position.x * 100 + 15 + 40, mWallGameObjects[3].transform.position.y * 100 - 90 - tempWidthX * i, 0);
            tempSnakeVector3.Add(mTempSnake.transform.localPosition);
            tempSanekMoveDerection.Add("Left");

        }

        // Every slot is equally likely. The lists must hold at least one slot, which needs the
        // play area to be at least 86 units along one axis.
        int tempSnakeVectorIndex = UnityEngine.Random.Range(0, tempSnakeVector3.Count);
        // Each case creates the snake at the slot and turns it about z: 0° for Dowm, 180° for Up,
        // 90° for Right and -90° for Left. It then fills the SnakeData rectangles and puts the
        // door 20 units away (+y, -y, -x and +x respectively) with the same turn.
        switch (tempSanekMoveDerection[tempSnakeVectorIndex])
        {
            case "Dowm":

                GameObject tempCreateSnake = GameObject.Instantiate(mSnake);
                tempCreateSnake.transform.parent = mSnakeParent.transform;
                tempCreateSnake.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                tempCreateSnake.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex];
                tempCreateSnake.name = "Snake";
                mSnakeGameObject = tempCreateSnake;
                //设置蛇头的四角世界坐标
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempWidthX / 2, tempCreateSnake.transform.localPosition.y + tempHeightY / 2, 0);
                // Both rectangles are centred on the snake's local position. Example at (100,
                // -500): Move spans x 57 to 143 and y -875.5 to -124.5, while NotMove spans the
                // same x and y -676 to -324.
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempWidthX / 2, tempCreateSnake.transform.localPosition.y - tempHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempWidthX / 2, tempCreateSnake.transform.localPosition.y + tempHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempWidthX / 2, tempCreateSnake.transform.localPosition.y - tempHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y + tempNotHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y - tempNotHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y + tempNotHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y - tempNotHeightY / 2, 0);

                GameObject tempCreateDoor = GameObject.Instantiate(mDoor);
                // The door goes under mObstacleParent, so scaling that parent in ShowInit and
                // HideInit also shows and hides it.
                tempCreateDoor.transform.parent = mObstacleParent.transform;
                tempCreateDoor.transform.localScale = new Vector3(4.0f, 4.0f, 3f);
                tempCreateDoor.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex] + new Vector3(0, 20, 0);
                tempCreateDoor.name = "Throughdoor";
                mShowDoor = tempCreateDoor;
                break;

            case "Up":

                GameObject tempCreateSnakeUp = GameObject.Instantiate(mSnake);
                tempCreateSnakeUp.transform.parent = mSnakeParent.transform;
                tempCreateSnakeUp.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                tempCreateSnakeUp.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex];
                // Up turns both the snake and the door by 180°. The rectangles keep the Dowm
                // values because they are symmetric about the centre.
                tempCreateSnakeUp.transform.Rotate(new Vector3(0, 0, 180));
                tempCreateSnakeUp.name = "Snake";
                mSnakeGameObject = tempCreateSnakeUp;
                //设置蛇头的四角世界坐标
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftUpPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x - tempWidthX / 2, tempCreateSnakeUp.transform.localPosition.y + tempHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftDownPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x - tempWidthX / 2, tempCreateSnakeUp.transform.localPosition.y - tempHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightUpPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x + tempWidthX / 2, tempCreateSnakeUp.transform.localPosition.y + tempHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightDownPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x + tempWidthX / 2, tempCreateSnakeUp.transform.localPosition.y - tempHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftUpPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x - tempNotHeightX / 2, tempCreateSnakeUp.transform.localPosition.y + tempNotHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftDownPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x - tempNotHeightX / 2, tempCreateSnakeUp.transform.localPosition.y - tempNotHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightUpPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x + tempNotHeightX / 2, tempCreateSnakeUp.transform.localPosition.y + tempNotHeightY / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightDownPosition = new Vector3(tempCreateSnakeUp.transform.localPosition.x + tempNotHeightX / 2, tempCreateSnakeUp.transform.localPosition.y - tempNotHeightY / 2, 0);

                GameObject tempCreateDoorUp = GameObject.Instantiate(mDoor);
                tempCreateDoorUp.transform.parent = mObstacleParent.transform;
                tempCreateDoorUp.transform.localScale = new Vector3(4.0f, 4.0f, 3f);
                tempCreateDoorUp.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex] - new Vector3(0, 20, 0);
                tempCreateDoorUp.transform.Rotate(new Vector3(0, 0, 180));
                tempCreateDoorUp.name = "Throughdoor";
                mShowDoor = tempCreateDoorUp;
                break;

            case "Right":

                GameObject tempCreateSnakeRight = GameObject.Instantiate(mSnake);
                tempCreateSnakeRight.transform.parent = mSnakeParent.transform;
                tempCreateSnakeRight.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                tempCreateSnakeRight.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex];
                tempCreateSnakeRight.transform.Rotate(new Vector3(0, 0, 90));
                tempCreateSnakeRight.name = "Snake";
                mSnakeGameObject = tempCreateSnakeRight;
                //设置蛇头的四角世界坐标
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftUpPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x - tempHeightY / 2, tempCreateSnakeRight.transform.localPosition.y + tempWidthX / 2, 0);
                // For horizontal slots the axes swap: the 751 and 352 lengths run along x and the
                // 86 width along y, matching the 90° turn.
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftDownPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x - tempHeightY / 2, tempCreateSnakeRight.transform.localPosition.y - tempWidthX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightUpPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x + tempHeightY / 2, tempCreateSnakeRight.transform.localPosition.y + tempWidthX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightDownPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x + tempHeightY / 2, tempCreateSnakeRight.transform.localPosition.y - tempWidthX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftUpPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x - tempNotHeightY / 2, tempCreateSnakeRight.transform.localPosition.y + tempNotHeightX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftDownPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x - tempNotHeightY / 2, tempCreateSnakeRight.transform.localPosition.y - tempNotHeightX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightUpPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x + tempNotHeightY / 2, tempCreateSnakeRight.transform.localPosition.y + tempNotHeightX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightDownPosition = new Vector3(tempCreateSnakeRight.transform.localPosition.x + tempNotHeightY / 2, tempCreateSnakeRight.transform.localPosition.y - tempNotHeightX / 2, 0);


                GameObject tempCreateDoorRight = GameObject.Instantiate(mDoor);
                tempCreateDoorRight.transform.parent = mObstacleParent.transform;
                tempCreateDoorRight.transform.localScale = new Vector3(4.0f, 4.0f, 3f);
                tempCreateDoorRight.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex] - new Vector3(20, 0, 0);
                tempCreateDoorRight.transform.Rotate(new Vector3(0, 0, 90));
                tempCreateDoorRight.name = "Throughdoor";
                mShowDoor = tempCreateDoorRight;
                break;

            case "Left":
                GameObject tempCreateSnakeLeft = GameObject.Instantiate(mSnake);
                tempCreateSnakeLeft.transform.parent = mSnakeParent.transform;
                tempCreateSnakeLeft.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                tempCreateSnakeLeft.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex];
                // Left mirrors Right: a -90° turn, the same swapped rectangles, and the door
                // shifted +20 in x instead of -20.
                tempCreateSnakeLeft.transform.Rotate(new Vector3(0, 0, -90));
                tempCreateSnakeLeft.name = "Snake";
                mSnakeGameObject = tempCreateSnakeLeft;
                //设置蛇头的四角世界坐标
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftUpPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x - tempHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y + tempWidthX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftDownPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x - tempHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y - tempWidthX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightUpPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x + tempHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y + tempWidthX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightDownPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x + tempHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y - tempWidthX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftUpPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x - tempNotHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y + tempNotHeightX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftDownPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x - tempNotHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y - tempNotHeightX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightUpPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x + tempNotHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y + tempNotHeightX / 2, 0);
                mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightDownPosition = new Vector3(tempCreateSnakeLeft.transform.localPosition.x + tempNotHeightY / 2, tempCreateSnakeLeft.transform.localPosition.y - tempNotHeightX / 2, 0);



                GameObject tempCreateDoorLeft = GameObject.Instantiate(mDoor);
                tempCreateDoorLeft.transform.parent = mObstacleParent.transform;
                tempCreateDoorLeft.transform.localScale = new Vector3(4.0f, 4.0f, 3f);
                tempCreateDoorLeft.transform.localPosition = tempSnakeVector3[tempSnakeVectorIndex] + new Vector3(20, 0, 0);
                tempCreateDoorLeft.transform.Rotate(new Vector3(0, 0, -90));
                tempCreateDoorLeft.name = "Throughdoor";
                mShowDoor = tempCreateDoorLeft;

                break;
            // Never reached, since the list holds only the four tags added above.
            default:
                break;
        }

    }


    /// <summary>
    /// 创建蛇
    /// </summary>
    public void CreateSnake()
    {
        // Random.Range(0, 2) returns 0 or 1, so the wall slot and the preset layout are equally
        // likely.
        int tempRandomSpecial = Random.Range(0, 2);


        if (tempRandomSpecial == 0)
        {
            // The flag is written before the snake is created, and the power-ups later read it to
            // pick the matching obstacle branch.
            GamePref.sInstance.mCreateSpecialObstacles = false;
            CreateRandomSnake();
            return;
        }
        else
        {
            GamePref.sInstance.mCreateSpecialObstacles = true;
            CreateSpecialSnake();
        }

    }

    /// <summary>
    /// 创建特殊蛇
    /// </summary>
    private void CreateSpecialSnake()
    {
        //障碍物数值
        float tempWidthX = 100;
        // Same rectangle lengths as in CreateRandomSnake, but with a width of 100 instead of 86.
        float tempHeightY = 751;
        float tempNotHeightX = 100;
        float tempNotHeightY = 352;

        // Holds a y coordinate, 102 above wall 2's local y; for example, -650 + 102 = -548.
        float tempSnakeY = mWallGameObjects[2].transform.localPosition.y + 102;

        int mSpecialObstaclesTypeIndex = Random.Range(0, mSpecialObstaclesType);

        // The chosen layout index, 0 to 14, is kept in GamePref so it is available outside this
        // class.
        GamePref.sInstance.mSpecialObstaclesType = mSpecialObstaclesTypeIndex;


        GameObject tempCreateSnake = GameObject.Instantiate(mSnake);
        tempCreateSnake.transform.parent = mSnakeParent.transform;
        tempCreateSnake.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        tempCreateSnake.name = "Snake";
        mSnakeGameObject = tempCreateSnake;
        // Each index sets only the snake's x; y always comes from wall 2, and the snake is never
        // turned. If mSpecialObstaclesType is raised without adding cases, the new indices fall to
        // default, which leaves the snake wherever Instantiate and the reparenting put it.
        switch (mSpecialObstaclesTypeIndex)
        {
            case 0:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;
            case 1:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;
            case 2:
                tempCreateSnake.transform.localPosition = new Vector3(-133, tempSnakeY, 0);
                break;
            case 3:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;
            case 4:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;

            case 5:
                tempCreateSnake.transform.localPosition = new Vector3(114, tempSnakeY, 0);
                break;
            case 6:
                tempCreateSnake.transform.localPosition = new Vector3(-317.5f, tempSnakeY, 0);
                break;
            case 7:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;
            case 8:
                tempCreateSnake.transform.localPosition = new Vector3(-99, tempSnakeY, 0);
                break;

            case 9:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;

            case 10:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;

            case 11:
                tempCreateSnake.transform.localPosition = new Vector3(0, tempSnakeY, 0);
                break;
            case 12:
                tempCreateSnake.transform.localPosition = new Vector3(112, tempSnakeY, 0);
                break;

            case 13:
                tempCreateSnake.transform.localPosition = new Vector3(-68, tempSnakeY, 0);
                break;

            case 14:
                tempCreateSnake.transform.localPosition = new Vector3(200, tempSnakeY, 0);
                break;

            default:
                break;
        }
        //设置蛇头的四角世界坐标
        mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempWidthX / 2, tempCreateSnake.transform.localPosition.y + tempHeightY / 2, 0);
        // The rectangles are built as in the Dowm case of CreateRandomSnake. Example with the
        // snake at (-133, -548): Move spans x -183 to -83 and y -923.5 to -172.5.
        mSnakeParent.GetComponent<SnakeData>().mMoveCurrLeftDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempWidthX / 2, tempCreateSnake.transform.localPosition.y - tempHeightY / 2, 0);
        mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempWidthX / 2, tempCreateSnake.transform.localPosition.y + tempHeightY / 2, 0);
        mSnakeParent.GetComponent<SnakeData>().mMoveCurrRightDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempWidthX / 2, tempCreateSnake.transform.localPosition.y - tempHeightY / 2, 0);
        mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y + tempNotHeightY / 2, 0);
        mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrLeftDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x - tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y - tempNotHeightY / 2, 0);
        mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightUpPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y + tempNotHeightY / 2, 0);
        mSnakeParent.GetComponent<SnakeData>().mNotMoveCurrRightDownPosition = new Vector3(tempCreateSnake.transform.localPosition.x + tempNotHeightX / 2, tempCreateSnake.transform.localPosition.y - tempNotHeightY / 2, 0);

        GameObject tempCreateDoor = GameObject.Instantiate(mDoor);
        tempCreateDoor.transform.parent = mObstacleParent.transform;
        tempCreateDoor.transform.localScale = new Vector3(4, 4, 3);
        // The door is always 20 above the snake, as in the Dowm case, and is never turned.
        tempCreateDoor.transform.localPosition = tempCreateSnake.transform.localPosition + new Vector3(0, 20, 0);
        tempCreateDoor.name = "Throughdoor";
        mShowDoor = tempCreateDoor;
    }





    /// <summary>
    /// 获得墙
    /// </summary>
    /// <returns></returns>
    public GameObject[] GetWall()
    {
        // Returns the live array rather than a copy, so changes made by callers affect the walls
        // used here.
        return mWallGameObjects;
    }




    /// <summary>
    /// 取得问号门
    /// </summary>
    /// <returns></returns>
    public GameObject GetShowDoor()
    {
        // Null until CreateSnake has run from Init.
        return mShowDoor;
    }


    /// <summary>
    /// 1.6新场景结束后蛇显示进入场景显示
    /// </summary>
    public void ShowInit()
    {
        // The current skin is looked up with mSkinIndex - 1, so the index is treated as 1-based.
        // Scale 1 undoes the scale 0 applied by HideInit.
        mSnakeGameObject.GetComponent<SnakeController>().GetSnakeTrye()[GamePref.sInstance.mSkinIndex - 1].transform.localScale = new Vector3(1, 1, 1);
        mBackGround.SetActive(true);
        for (int i = 0; i < mThroughSceneCanvas.Length; i++)
        {
            // The canvases are scaled to 1 here, but HideInit never scales them down, so they stay
            // at full size after the first ShowInit.
            mThroughSceneCanvas[i].transform.localScale = new Vector3(1, 1, 1);
        }
        mRewardPropParent.SetActive(true);
        mShowDoor.SetActive(true);
        mObstacleParent.transform.localScale = new Vector3(1, 1, 1);
        // The tutorial scene is pushed while the counter is at most 3, and the counter rises on
        // every call; starting from 0, the tutorial appears on the first four calls.
        if (GamePref.sInstance.mThroughTipeSceneShow <= 3)//弹出过关教学界面
        { 
            DDLoadLevel.PushScene("ThroughTipeScene");
        }
        GamePref.sInstance.mThroughTipeSceneShow++;
    }

    /// <summary>
    /// 1.6新场景结束后蛇隐藏进入场景动画
    /// </summary>
    public void HideInit()
    {
        // Hides the stage by deactivating objects or scaling them to zero. ShowInit reverses each
        // of these steps.
        mBackGround.SetActive(false);
        mRewardPropParent.SetActive(false);
        mShowDoor.SetActive(false);
        mObstacleParent.transform.localScale = new Vector3(0, 0, 0);

        //隐藏当前皮肤的蛇
        mSnakeGameObject.GetComponent<SnakeController>().GetSnakeTrye()[GamePref.sInstance.mSkinIndex - 1].transform.localScale = new Vector3(0, 0, 0);
        // After the sound, an effect is parented to mSnakeParent at the snake's local position
        // moved -45 in z. It is turned 90° about x and given its parent's layer for itself and its
        // children.
        GamePool.SpawnPlayAudio_落雷的声音(this);
        GameObject tempEffect = Instantiate(mSnakeEffect);
        tempEffect.transform.parent = mSnakeParent.transform;
        tempEffect.transform.localPosition = mSnakeGameObject.transform.localPosition + new Vector3(0, 0, -45);
        tempEffect.transform.localScale = new Vector3(1, 1, 1);
        tempEffect.transform.Rotate(90.0f, 0, 0);
        tempEffect.ddexSetLayer把父Layer赋给本对象及其子孙();
        // The effect object is destroyed 2.5 s after it is created, so repeated calls do not leave
        // copies behind.
        Destroy(tempEffect, 2.5f);
    }


    /// <summary>
    /// 显示开始手势教学
    /// </summary>
    public void ShowFingerTipe()
    {
        // Forwards to the snake's SnakeController with argument 1; mSnakeGameObject must already
        // exist.
        mSnakeGameObject.GetComponent<SnakeController>().ShowFingerTipe(1);
    }
}
