/*
 * Drives the head of the bonus-stage snake. Taps turn it toward the touched point, Update pushes
 * it forward along its own up axis, and trigger contacts handle coins, props, bombs, obstacles and
 * the exit door. Movement state is shared with ThroughSceneAI through mIsMoveForThroghScene and
 * mThroughSceneSnakeMoveSpeed. The stage phase lives in GamePref.sInstance.mGameState, which
 * OnTouch, Update and OnTriggerEnter all read and write. Body segments come from the parent
 * SnakeParent, and GamePref's mSnakeBodyCount decides how many are active. Passing the door starts
 * a segment-by-segment vanish that ends by popping the scene and resurrecting the main game, and
 * an obstacle hit does the same return after one second.
 */
using System;
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class SnakeController : MonoBehaviour
{
    /// <summary>
    /// Distances between consecutive mSnakeDistance markers, filled once by Init and handed out by
    /// GetSnakeDis; entry i-1 holds the gap between markers i-1 and i.
    /// </summary>
    private List<float> mSnakeDis = new List<float>();
    /// <summary>
    /// Local copy of ThroughSceneAI.mIsMoveForThroghScene; every write here mirrors that field, so
    /// Update's forward motion follows the shared flag.
    /// </summary>
    private bool mIsMoveForward;
    [SerializeField]
    private GameObject[] mSnakeDistance;//蛇身体的间距
    //蛇移动相关
    private ThroughSceneAI mThroughSceneAIGameObject;//获取ThroughSceneAI 脚本里面的对象
    [SerializeField]
    private GameObject mRocketPrefab;//导弹的预制体
    private Vector3 mTargetPosition;//金币位置
    /// <summary>
    /// Last tapped position in local units; Update measures the head's distance to it to pick a
    /// speed, and resets it onto the head once closer than 50.
    /// </summary>
    private Vector3 mTargetPos = Vector3.zero;
    [SerializeField]
    private GameObject mMagnetEffect;//磁铁效果
    [SerializeField]
    private GameObject[] mSnakeType;//蛇的皮肤预制体
    /// <summary>
    /// Set on the first accepted tap so the one-time start work (PlayThrough state, wall tags,
    /// hiding the finger hint) runs only once.
    /// </summary>
    private bool mIsStart;
    [SerializeField]
    private GameObject mFailedEffect;
    [SerializeField]
    private GameObject[] mSnakeBodyEffect;
    /// <summary>
    /// Names of pending staggered body-animation delay calls, kept so a bomb, the door or the last
    /// callback can kill them all; the same names are added again on every pickup, so the list can
    /// hold duplicates.
    /// </summary>
    private List<string> mTimerName = new List<string>();
    private float mDistance;
    private GameObject mShowMagnetEffect;
    private ThroughSceneAI mThroughSceneAI;
    /// <summary>
    /// True from a bomb pickup until DestroyBomb runs; while set, coin pickups skip the body ripple
    /// animation.
    /// </summary>
    private bool mIsHaveBombEffect;
    /// <summary>
    /// Accumulator for the exit animation: one segment is hidden each time it exceeds mMaxTime
    /// (0.17 s, set in Start).
    /// </summary>
    private float mTimer = 0;
    private float mMaxTime;
    /// <summary>
    /// Index of the next segment to hide during the exit animation.
    /// </summary>
    private int mSnakeBodyNumber;
    /// <summary>
    /// Copy of the parent's segment list taken in Start, walked by the exit animation.
    /// </summary>
    private List<GameObject> mSnakeBody = new List<GameObject>();
    //箭头相关
    [SerializeField]
    private GameObject mFingerImage;

    /// <summary>
    /// Two-point world-space line drawn from the head toward the tap target while the head is far
    /// from it, and collapsed to a single point otherwise.
    /// </summary>
    private LineRenderer line;

    /// <summary>
    /// Registers OnTouch with the touch component on ThroughSceneAI and shows the current skin
    /// before Start runs.
    /// </summary>
    private void Awake()
    {
        mThroughSceneAI = GameObject.Find("ThroughSceneCanvas/ThroughSceneAI").GetComponent<ThroughSceneAI>();
        DDTouchSingle touch = mThroughSceneAI.gameObject.GetComponent<DDTouchSingle>();
        touch.AddCallback(OnTouch);
        ShowSnakeType(null);
    }

    /// <summary>
    /// Init must run before anything reads GetSnakeDis, and mSnakeBody is filled before
    /// ShowSnakeBody zero-scales the active segments and deactivates the rest.
    /// </summary>
    void Start()
    {
        // Collected coins fly toward this world position.
        mTargetPosition = GameObject.Find("ThroughSceneCanvas (1)/ThroughSceneCoin").transform.position;
        mThroughSceneAIGameObject = GameObject.Find("ThroughSceneCanvas/ThroughSceneAI").GetComponent<ThroughSceneAI>();
        mIsMoveForward = mThroughSceneAI.mIsMoveForThroghScene;
        mIsHaveBombEffect = false;
        mTimerName.Clear();
        Init();
        List<GameObject> tempSnakeBody = transform.parent.GetComponent<SnakeParent>().GetSnakeBody();
        for (int i = 0; i < tempSnakeBody.Count; i++)
        {
            mSnakeBody.Add(tempSnakeBody[i]);
        }
        ShowSnakeBody();
        mSnakeBodyNumber = 0;
        mMaxTime = 0.17f;
        line = this.gameObject.AddComponent<LineRenderer>();
        line.material = new Material(Shader.Find("Particles/Additive"));
        line.SetVertexCount(2);
        line.SetColors(Color.yellow, Color.red);
        line.SetWidth(0.05f, 0.05f);
        line.useWorldSpace = true;
        // The finger hint is scheduled, after 3 seconds, only when mThroughTipeSceneShow exceeds
        // 3; ShowFingerTipe is also what sets mIsStartTouch, which OnTouch requires.
        if (GamePref.sInstance.mThroughTipeSceneShow > 3) 
        {
            ShowFingerTipe (3);
        }
    }

    void Update()
    {
        // Once the stage has ended, forward motion stops and any turning tween (id 500) is killed
        // on every frame.
        if(GamePref.sInstance.mGameState == GamePref.GameState.EndThrough)
        {
            mThroughSceneAI.mIsMoveForThroghScene = false;
            mIsMoveForward = mThroughSceneAI.mIsMoveForThroghScene;
            DOTween.Kill(500);
        }

        if (mIsMoveForward)
        {
            // The distance in local units from the head to the last tap target selects the speed:
            // within 50 units the snake crawls at 0.3, and farther away it runs at 3.
            mDistance = Vector3.Distance(transform.localPosition, mTargetPos);
            if (mDistance < 50)
            {
                line.SetPosition(0, this.transform.position);
                line.SetPosition(1, this.transform.position);

                // Pulling the target onto the head keeps the distance small on the following
                // frames, so the slow speed holds until the next tap.
                mTargetPos = transform.localPosition;
                // During ThroughAnimation the door has already set speed 3, and that value must
                // not be overridden here.
                if(GamePref.sInstance.mGameState != GamePref.GameState.ThroughAnimation)
                {
                    mThroughSceneAI.mThroughSceneSnakeMoveSpeed = 0.3f;
                }
                transform.Translate(Vector3.up * Time.deltaTime * mThroughSceneAI.mThroughSceneSnakeMoveSpeed);
            }
            else
            {
                line.SetPosition(0, this.transform.position);
                line.SetPosition(1, mTargetPos / 100);
                if (GamePref.sInstance.mGameState != GamePref.GameState.ThroughAnimation)
                {
                    mThroughSceneAI.mThroughSceneSnakeMoveSpeed = 3f;
                }
                transform.Translate(Vector3.up * Time.deltaTime * mThroughSceneAI.mThroughSceneSnakeMoveSpeed);
            }
            // Exit animation: the door trigger has already scaled the head to zero, and segments
            // now disappear one by one from index 0, one every mMaxTime seconds.
            if (GamePref.sInstance.mGameState == GamePref.GameState.ThroughAnimation)
            {
                line.SetPosition(0, this.transform.position);
                line.SetPosition(1, this.transform.position);

                mTimer += Time.deltaTime;
                if (mTimer > mMaxTime)
                {

                    // NarrowSnakeBody zero-scales every earlier segment as well, so after each
                    // step all segments up to mSnakeBodyNumber are hidden.
                    NarrowSnakeBody(mSnakeBodyNumber);
                    mSnakeBody[mSnakeBodyNumber].transform.localScale = new Vector3(0, 0, 0);
                    // Disabling the collider keeps hidden segments from triggering further
                    // contacts.
                    mSnakeBody[mSnakeBodyNumber].GetComponent<SphereCollider>().enabled = false;
                    mSnakeBodyNumber++;
                    mTimer = 0;
                    // Example: with mSnakeBodyCount 8 and mMaxTime 0.17, the last segment goes
                    // after about 8 × 0.17 ≈ 1.4 seconds, and then control returns to the main
                    // game.
                    if (mSnakeBodyNumber >= GamePref.sInstance.mSnakeBodyCount)
                    {
                        // The return sequence re-enables GameAI and its audio, pops this scene,
                        // calls Resurrection on GameController, restarts the music and sets
                        // PlayGame; the obstacle branch of OnTriggerEnter repeats the same steps.
                        mIsMoveForward = false;
                        //gamescene
                        GameObject mGameAI = GameObject.Find("GameSceneCanvas/GameAI").gameObject;
                        if (mGameAI != null)
                        {
                            mGameAI.GetComponent<GameAI>().enabled = true;
                            mGameAI.GetComponent<GameAI>().SetIsPlayAudio(true);
                        }
                        DDLoadLevel.PopScene(1);
                        GameObject mGameScene = GameObject.Find("GameSceneCanvas/GameSceneParent").gameObject;
                        if (mGameScene != null)
                        {
                            mGameScene.GetComponentInChildren<GameController>().Resurrection();
                        }
                        GamePool.PlayBackGroundAudio背景音乐();
                        GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 开始穿墙,点击屏幕,蛇的旋转
    /// </summary>
    /// <returns>The touch.</returns>
    /// <param name="touch">Touch.</param>
    private bool OnTouch(DDTouch touch)
    {
        // Taps are ignored until mIsStartTouch is set, which ShowFingerTipe does after its delay.
        if (GamePref.sInstance.mIsStartTouch)
        {
            // Steering is accepted only while the stage is running; during the exit animation taps
            // do nothing, and after the end they only stop motion.
            if (GamePref.sInstance.mGameState != GamePref.GameState.EndThrough && GamePref.sInstance.mGameState != GamePref.GameState.ThroughAnimation)
            {
                
                // Raycasts all UI under the pointer so that a tap on the pause button can be
                // swallowed instead of steering the snake.
                PointerEventData pData = new PointerEventData(EventSystem.current);
                pData.position = Input.mousePosition;
                List<RaycastResult> list = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pData, list);
                // Steering runs inside this loop, so it needs at least one UI raycast hit; if the
                // pause button is among the hits, the method returns at that point.
                foreach (var ite in list)
                {
                    if (ite.gameObject.name.Equals("ThroughScenePuaseButton"))
                    {
                        return true;
                    }
                    mThroughSceneAI.mIsMoveForThroghScene = true;
                    mIsMoveForward = mThroughSceneAI.mIsMoveForThroghScene;
                    //当开始运动的时候,障碍物显示图片
                    if (!mIsStart)
                    {
                        mIsStart = true;
                        //未开始消除首次限制
                        GamePref.sInstance.mGameState = GamePref.GameState.PlayThrough;
                        GameObject[] tempWalls = GameObject.Find("ThroughSceneCanvas/ThroughSceneAI").GetComponent<ThroughSceneAI>().GetWall();
                        for (int i = 0; i < tempWalls.Length; i++)
                        {
                            tempWalls[i].tag = "Wall";
                        }
                        DOTween.Kill(500);
                        // The finger hint's endless loop stops with its image.
                        DOTween.Kill(999);
                        mFingerImage.transform.parent.gameObject.SetActive(false);
                    }
                    // Killing id 500 stops any turn still in progress before the new one starts.
                    DOTween.Kill(500);
                    mTargetPos = touch.Position;
                    // Direction from head to tap. Atan2(x, y) measures the angle clockwise from
                    // the up axis: a tap straight to the right (dx 100, dy 0) gives 90°, and
                    // TurnTo rotates to -90° around z so that the head's up axis points right.
                    Vector3 dis3 = new Vector3(touch.Position.x, touch.Position.y, -20) - transform.localPosition;
                    var angle = Mathf.Atan2(dis3.x, dis3.y) * Mathf.Rad2Deg;
                    TurnTo(angle);
                }
            }
            else if (GamePref.sInstance.mGameState == GamePref.GameState.EndThrough)
            {
                mThroughSceneAI.mIsMoveForThroghScene = false;
                mIsMoveForward = mThroughSceneAI.mIsMoveForThroghScene;
                DOTween.Kill(500);
            }
        }
        // The touch is always reported as handled.
        return true;
    }


    /// <summary>
    /// 转向
    /// </summary>
    private void TurnTo(float angle)
    {
        //旋转蛇尾
        transform.DORotate(new Vector3(0, 0, -angle), 0.5f)
            .SetId(500);
    }

    /// <summary>
    /// 蛇首领移动到指定位置
    /// </summary>
    /// <param name="aTouchPosition"></param>
    private void MoveToTargetPosition(Vector3 aTouchPosition)
    {
        transform.DOLocalMove(new Vector3(aTouchPosition.x, aTouchPosition.y, -20), 1, false)
                 .SetId(1000)
                 .OnComplete(() => { mIsMoveForward = true; GamePref.sInstance.mMoveLerp = 1; });
    }

    /// <summary>
    /// 计算蛇身体之间的距离
    /// </summary>
    private void Init()
    {
        float tempDis = 0;
        for (int i = 1; i < mSnakeDistance.Length; i++)
        {
            tempDis = Vector3.Distance(mSnakeDistance[i].transform.position, mSnakeDistance[i - 1].transform.position);
            mSnakeDis.Add(tempDis);
        }
    }

    /// <summary>
    /// 开始界面隐藏蛇身体
    /// </summary>
    private void ShowSnakeBody()
    {
        List<GameObject> tempSnakeBody = transform.parent.GetComponent<SnakeParent>().GetSnakeBody();
        Vector3 temp = Vector3.zero;
        for (int i = 0; i < GamePref.sInstance.mSnakeBodyCount; i++)
        {
            tempSnakeBody[i].SetActive(true);
            temp = transform.parent.transform.InverseTransformPoint(mSnakeDistance[1].transform.position);
            tempSnakeBody[i].transform.localPosition = temp;
            tempSnakeBody[i].transform.localScale = new Vector3(0,0,0);
        }
        for (int i = GamePref.sInstance.mSnakeBodyCount; i < tempSnakeBody.Count; i++)
        {
            tempSnakeBody[i].SetActive(false);
        }
    }

    /// <summary>
    /// 显示除头部和尾部的触发器
    /// </summary>
    private void ShowSnakeBodyTrigger()
    {
        List<GameObject> tempSnakeBody = transform.parent.GetComponent<SnakeParent>().GetSnakeBody();
        for (int i = 0; i < GamePref.sInstance.mSnakeBodyCount; i++)
        {
            tempSnakeBody[i].GetComponent<SphereCollider>().enabled = true;
            if (i == GamePref.sInstance.mSnakeBodyCount - 1)
            {
                tempSnakeBody[i].tag = "EndSnakeBody";
            }
            else
            {
                tempSnakeBody[i].tag = "StartSnakeBody";
            }
        }
    }

    /// <summary>
    /// 获取蛇身体之间的距离
    /// </summary>
    /// <returns>蛇身体之间的距离</returns>
    public List<float> GetSnakeDis()
    {
        return mSnakeDis;
    }

    /// <summary>
    /// 触发
    /// </summary>
    private void OnTriggerEnter(Collider collider)
    {
        //金币
        if (collider.gameObject.tag == "Coin")
        {
            if (!GamePref.sInstance.mIsHaveMagneticThrough)
            {
                GamePool.SpawnPlayAudio_吃到金币的声音(this);

                // The snake's material flashes for 0.2 seconds.
                GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(true);
                _DDDelayExtention.DelayCall(this, 0.2f, () =>
                {
                    GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(false);
                });
                // Disabling the collider and moving the coin to layer 13 keeps it from triggering
                // again while it flies away.
                collider.gameObject.GetComponent<SphereCollider>().enabled = false;
                collider.gameObject.GetComponent<CoinController>().SetIsRotate();
                collider.gameObject.GetComponent<CoinController>().GetChildGameObject().layer = 13;
                collider.gameObject.layer = 13;
                // Ripple along the body: segment i animates after i × 0.1 s, so 10 segments finish
                // after 0.9 s; the last callback kills every named timer and clears the list.
                if (!mIsHaveBombEffect)
                {
                    SnakeBodyController[] tempSnakeBody = transform.parent.GetComponentsInChildren<SnakeBodyController>();
                    for (int i = 0; i < tempSnakeBody.Length; i++)
                    {
                        mTimerName.Add("TimerName" + i);
                        // The index is passed in as the callback argument myi rather than
                        // captured, because a C# for-loop variable is shared across iterations and
                        // a captured i would read its final value.
                        _DDDelayExtention.DelayCall(this, "TimerName" + i, i * 0.1f, (myi) =>
                        {
                            if (tempSnakeBody[myi].mIsShow)
                            {
                                tempSnakeBody[myi].GetShowSnakeSkins().transform.DOLocalMoveZ(-40, 0.1f, false).SetId(1000);//休闲效果的蛇添加
                                //休闲效果添加
                                tempSnakeBody[myi].BackAnimation();
                            }
                            if (myi == tempSnakeBody.Length - 1)
                            {
                                if (mTimerName.Count > 0)
                                {
                                    for (int j = 0; j < mTimerName.Count; j++)
                                    {
                                        _DDDelayExtention.DelayKill(this, mTimerName[j]);
                                    }
                                }
                                mTimerName.Clear();
                            }
                        }, i);
                    }
                }
                // The coin flies to the HUD coin position; only when it arrives is it destroyed,
                // mCoin incremented and ChangeCoin sent.
                collider.gameObject.transform.DOMove(new Vector3(mTargetPosition.x, mTargetPosition.y, mTargetPosition.z), 0.5f, false)
                    .OnComplete(() =>
                    {
                        Destroy(collider.gameObject);
                        GamePref.sInstance.mCoin++;
                        DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
                    });
            }
            else
            {
                // Magnet path: every later step waits until the coin reaches the head.
                collider.transform.DOMove(gameObject.transform.position, 0.2f, false).OnComplete(() =>
                {
                    GamePool.SpawnPlayAudio_磁铁的声音(this);
                    GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(true);
                    _DDDelayExtention.DelayCall(this, 0.2f, () =>
                    {
                        GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(false);
                    });
                    collider.gameObject.GetComponent<SphereCollider>().enabled = false;
                    collider.gameObject.GetComponent<CoinController>().SetIsRotate();
                    collider.gameObject.GetComponent<CoinController>().GetChildGameObject().layer = 13;
                    collider.gameObject.layer = 13;
                    if (!mIsHaveBombEffect)
                    {
                        SnakeBodyController[] tempSnakeBody = transform.parent.GetComponentsInChildren<SnakeBodyController>();
                        for (int i = 0; i < tempSnakeBody.Length; i++)
                        {
                            mTimerName.Add("TimerName" + i);
                            _DDDelayExtention.DelayCall(this, "TimerName" + i, i * 0.1f, (myi) =>
                            {
                                if (tempSnakeBody[myi].mIsShow)
                                {
                                    tempSnakeBody[myi].GetShowSnakeSkins().transform.DOLocalMoveZ(-40, 0.1f, false).SetId(1000);//休闲效果的蛇添加
                                    //休闲效果添加
                                    tempSnakeBody[myi].BackAnimation();
                                }
                                if (myi == tempSnakeBody.Length - 1)
                                {
                                    if (mTimerName.Count > 0)
                                    {
                                        for (int j = 0; j < mTimerName.Count; j++)
                                        {
                                            _DDDelayExtention.DelayKill(this, mTimerName[j]);
                                        }
                                    }
                                    mTimerName.Clear();
                                }
                            }, i);
                        }
                    }
                    collider.gameObject.transform.DOMove(new Vector3(mTargetPosition.x, mTargetPosition.y, mTargetPosition.z), 0.5f, false)
                    .OnComplete(() =>
                    {
                        Destroy(collider.gameObject);
                        GamePref.sInstance.mCoin++;
                        DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
                    });
                });
            }
        }
        //导弹
        if (collider.gameObject.tag == "Rocket")
        {
            // The pickup is consumed and a new rocket is fired from the head along its current
            // rotation.
            GamePool.SpawnPlayAudio_导弹飞的声音(this);
            Destroy(collider.gameObject);
            CreateRocket();
        }
        //炸弹
        if (collider.gameObject.tag == "Bomb")
        {
            // Set before scheduling, so coin ripples stay suppressed until DestroyBomb clears the
            // flag.
            mIsHaveBombEffect = true;
            // Pending ripples are cancelled so that the bomb's own staggered sequence starts
            // fresh.
            if (mTimerName.Count > 0)
            {
                for (int i = 0; i < mTimerName.Count; i++)
                {
                    _DDDelayExtention.DelayKill(this, mTimerName[i]);
                }
            }
            mTimerName.Clear();
            Destroy(collider.gameObject);

            SnakeBodyController[] tempSnakeBody = transform.parent.GetComponentsInChildren<SnakeBodyController>();

            // With two or fewer segments there is nothing to cut, so the flag is cleared at once
            // and DestroyBomb is not scheduled.
            if (tempSnakeBody.Length > 2)
            {
                for (int i = 0; i < tempSnakeBody.Length; i++)
                {
                    mTimerName.Add("TimerName" + i);
                    _DDDelayExtention.DelayCall(this, "TimerName" + i, i * 0.1f, (myi) =>
                    {
                        if (tempSnakeBody[myi].mIsShow)
                        {
                            tempSnakeBody[myi].GetShowSnakeSkins().transform.DOLocalMoveZ(-40, 0.1f, false).SetId(1000);//休闲效果的蛇添加
                            //休闲效果添加
                            tempSnakeBody[myi].BackAnimation();
                        }
                        // When the ripple reaches the last active segment (index mSnakeBodyCount -
                        // 1), DestroyBomb runs 0.1 s later; with 9 active segments that is at 0.8
                        // + 0.1 = 0.9 s.
                        if (myi == GamePref.sInstance.mSnakeBodyCount - 1) 
                        {
                            _DDDelayExtention.DelayCall(this, 0.1f, () => 
                            {
                                DestroyBomb ();
                            });
                        }
                        if (myi == tempSnakeBody.Length - 1)
                        {
                            if (mTimerName.Count > 0)
                            {
                                for (int j = 0; j < mTimerName.Count; j++)
                                {
                                    _DDDelayExtention.DelayKill(this, mTimerName[j]);
                                }
                            }
                            mTimerName.Clear();
                        }
                    }, i);
                }
            }
            else
            {
                mIsHaveBombEffect = false;
            }
        }
        //磁铁
        if (collider.gameObject.tag == "Magnet")
        {
            // The magnet effect is parented to the head at its origin and destroyed after 6
            // seconds; the reference is kept so that an obstacle or the door can remove it early.
            GameObject tempMagnetEffect = Instantiate(mMagnetEffect);
            tempMagnetEffect.transform.parent = transform;
            tempMagnetEffect.transform.localPosition = new Vector3(0, 0, 0);
            tempMagnetEffect.transform.localScale = new Vector3(1, 1, 1);
            mShowMagnetEffect = tempMagnetEffect;
            Destroy(tempMagnetEffect.gameObject, 6);
            Destroy(collider.gameObject);
            mThroughSceneAIGameObject.ShowMagnetEnergy();
        }
        // Energy props are consumed, and ThroughSceneAI shows the matching energy.
        if (collider.gameObject.tag == "PressProp")
        {
            Destroy(collider.gameObject);
            mThroughSceneAIGameObject.ShowPressPropEnergy();
        }
        if (collider.gameObject.tag == "StaticProp")
        {
            Destroy(collider.gameObject);
            mThroughSceneAIGameObject.ShowStaticPropEnergy();
        }
        // Obstacles and tagged walls end the stage: vibrate for 50 ms, drop the magnet effect,
        // spawn the failure effect at mFailedEffect's position and set EndThrough, which makes
        // Update and OnTouch stop motion. Walls only carry the "Wall" tag after the first tap. Only
        // the first hit counts, so the return runs once.
        if ((collider.gameObject.tag == "Obstacle" || collider.gameObject.tag == "Wall") && GamePref.sInstance.mGameState != GamePref.GameState.EndThrough)
        {
            DDVibrator.Vibrate毫秒(50);
            if (GamePref.sInstance.mIsHaveMagneticThrough)
            {
                if (mShowMagnetEffect != null)
                {
                    Destroy(mShowMagnetEffect);
                }
            }
            GameObject tempFailedEffect = GamePool.Spawn碰撞到障碍失败的特效_FailedEffect(this).gameObject;
            GamePool.SpawnPlayAudio_失败的声音(this);
            tempFailedEffect.transform.position = mFailedEffect.transform.position;
            tempFailedEffect.transform.localScale = new Vector3(1, 1, 1);
            tempFailedEffect.layer = 17;
            GamePref.sInstance.mGameState = GamePref.GameState.EndThrough;
            // After one second, the same return to the main game runs as at the end of the exit
            // animation.
            _DDDelayExtention.DelayCall(this, 1, () =>
            {
                //gamescene
                GameObject mGameAI = GameObject.Find("GameSceneCanvas/GameAI").gameObject;
                if (mGameAI != null)
                {
                    mGameAI.GetComponent<GameAI>().enabled = true;
                    mGameAI.GetComponent<GameAI>().SetIsPlayAudio(true);
                }
                DDLoadLevel.PopScene(1);
                GameObject mGameScene = GameObject.Find("GameSceneCanvas/GameSceneParent").gameObject;
                if (mGameScene != null)
                {
                    mGameScene.GetComponentInChildren<GameController>().Resurrection();
                }
                GamePool.PlayBackGroundAudio背景音乐();
                GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
            });
        }
        if (collider.gameObject.tag == "door")
        {
            //蛇身体包含炸弹计时器的内容重新开始
            GamePref.sInstance.mGameState = GamePref.GameState.ThroughAnimation;
            if (GamePref.sInstance.mIsHaveMagneticThrough)
            {
                if (mShowMagnetEffect != null)
                {
                    Destroy(mShowMagnetEffect);
                }
            }
            // Turning and pending ripples are cancelled; if a bomb cut is still pending, it is
            // applied now so that the exit animation sees the final body length.
            DOTween.Kill(500);
            if (mTimerName.Count > 0)
            {
                for (int i = 0; i < mTimerName.Count; i++)
                {
                    _DDDelayExtention.DelayKill(this, mTimerName[i]);
                }
            }
            mTimerName.Clear();
            if (mIsHaveBombEffect)
            {
                DestroyBomb();
            }

            // Forward motion is forced on at speed 3, which Update leaves unchanged in this state.
            mThroughSceneAI.mIsMoveForThroghScene = true;
            mIsMoveForward = mThroughSceneAI.mIsMoveForThroghScene;
            mThroughSceneAI.mThroughSceneSnakeMoveSpeed = 3f;

            // The head is hidden and its collider disabled so that it triggers nothing more.
            transform.localScale = new Vector3(0, 0, 0);
            GetComponent<SphereCollider>().enabled = false;
            ShowSnakeBodyTrigger();
        }
    }

    /// <summary>
    /// 销毁炸弹
    /// </summary>
    public void DestroyBomb()
    {
        GamePool.SpawnPlayAudio_蛇被炸的声音(this);
        List<GameObject> tempSnakeBody = transform.parent.GetComponent<SnakeParent>().GetSnakeBody();
        if (GamePref.sInstance.mSnakeBodyCount > 6)
        {
            int number = UnityEngine.Random.Range(3, 6);
            int srcBodyCount = GamePref.sInstance.mSnakeBodyCount;
            GamePref.sInstance.mSnakeBodyCount -= number;
            // Walks from the end of the list down to the new count; only indices that were active
            // before (below srcBodyCount) get a burst effect, but all of them are deactivated.
            for (int i = tempSnakeBody.Count - 1; i >= GamePref.sInstance.mSnakeBodyCount; i--)
            {
                if (i < srcBodyCount && i >= GamePref.sInstance.mSnakeBodyCount)
                {
                    // mSkinIndex is used one-based here, so the effect and skin arrays are indexed
                    // with mSkinIndex - 1.
                    GameObject tempObj = Instantiate(mSnakeBodyEffect[GamePref.sInstance.mSkinIndex - 1]);
                    tempObj.transform.parent = tempSnakeBody[i].transform.parent.transform;
                    tempObj.transform.localScale = new Vector3(1, 1, 1);
                    tempObj.transform.localPosition = tempSnakeBody[i].transform.localPosition;
                    tempObj.ddexSetLayer把父Layer赋给本对象及其子孙();
                }
                tempSnakeBody[i].SetActive(false);
            }
        }
        else
        {
            int srcBodyCount = GamePref.sInstance.mSnakeBodyCount;
            GamePref.sInstance.mSnakeBodyCount = 2;
            for (int i = tempSnakeBody.Count - 1; i >= GamePref.sInstance.mSnakeBodyCount; i--)
            {
                if (i < srcBodyCount && i >= GamePref.sInstance.mSnakeBodyCount)
                {
                    GameObject tempObj = Instantiate(mSnakeBodyEffect[GamePref.sInstance.mSkinIndex - 1]);
                    tempObj.transform.parent = tempSnakeBody[i].transform.parent.transform;
                    tempObj.transform.localScale = new Vector3(1, 1, 1);
                    tempObj.transform.localPosition = tempSnakeBody[i].transform.localPosition;
                    tempObj.ddexSetLayer把父Layer赋给本对象及其子孙();
                }
                tempSnakeBody[i].SetActive(false);
            }
        }
        mIsHaveBombEffect = false;
        mThroughSceneAI.GetShowDoor().GetComponent<SphereCollider>().enabled = true;
        mThroughSceneAI.GetShowDoor().GetComponent<ThrounghDoorController>().SetIsUseTrigger(true);
    }

    /// <summary>
    /// 创建导弹
    /// </summary>
    private void CreateRocket()
    {
        GameObject go = Instantiate(mRocketPrefab);
        go.transform.parent = GameObject.Find("ThroughSceneCanvas/ThroughParent/RewardProp").transform;
        go.transform.position = gameObject.transform.position;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.rotation = transform.rotation;
        go.name = "CreateRocket";
        go.GetComponent<TrailRenderer>().Clear();
    }

    /// <summary>
    /// 显示蛇的皮肤
    /// </summary>
    /// <param name="data"></param>
    public void ShowSnakeType(object data)
    {
        for (int i = 0; i < mSnakeType.Length; i++)
        {
            mSnakeType[i].SetActive(false);
        }
        mSnakeType[GamePref.sInstance.mSkinIndex - 1].SetActive(true);
    }

    /// <summary>
    /// 获取蛇类型
    /// </summary>
    /// <returns></returns>
    public GameObject[] GetSnakeTrye()
    {
        return mSnakeType;
    }

    /// <summary>
    /// 变小蛇身体
    /// </summary>
    /// <param name="aNumber"></param>
    private void NarrowSnakeBody(int aNumber)
    {
        if (aNumber > 0)
        {
            for (int i = 0; i < aNumber; i++)
            {
                mSnakeBody[i].transform.localScale = new Vector3(0, 0, 0);
            }
        }
        else
        {
            mSnakeBody[0].transform.localScale = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// 显示提示手指
    /// </summary>
    /// <param name="aTimer"></param>
    public void ShowFingerTipe(float aTimer)
    {
        _DDDelayExtention.DelayCall(this, aTimer, () =>
        {
            GamePref.sInstance.mIsStartTouch = true;
            mFingerImage.transform.parent.parent = GameObject.Find("ThroughSceneCanvas (1)").transform;
            mFingerImage.transform.parent.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            mFingerImage.transform.parent.transform.position = gameObject.transform.position;
            mFingerImage.transform.parent.transform.rotation = gameObject.transform.rotation;
            mFingerImage.transform.parent.gameObject.SetActive(true);
            mFingerImage.transform.DOLocalMoveY(100f, 1, false)
                        .SetLoops(-1, LoopType.Restart)
                        .SetId(999);
        });
    }
}
