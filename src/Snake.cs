/*
 * Controls the player's snake head. Each frame it spins the snake parent around a centre point,
 * and on trigger contact it reacts by tag to candy, coin, rocket, bomb, magnet, obstacle,
 * pass-through prop and door objects. Body length lives in GamePref.sInstance.mSnakeBodyCount,
 * which indexes the serialized mSnakeBody array. Segments below the count are shown and the rest
 * are hidden. Candy growth, bomb cuts and obstacle cuts change that count and then show or hide
 * segments to match. While a bomb ripple runs, mIsEndBomb is false and candy growth waits in
 * mBombAddCandyCount until DestroyBomb applies it. A door starts the timer in Update, which
 * shrinks segments one by one and then pushes the "ThroughScene" scene.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using RENLAVO;

public class Snake : MonoBehaviour
{
    [SerializeField]
    private GameObject mSnakeParent;

    [SerializeField]
    private GameObject mPointCenter;

    [SerializeField]
    private GameObject mSnakeDir;
    [SerializeField]
    private GameObject mCamera;

    /// <summary>
    /// Looked up by hierarchy path in Start. Provides the rocket, the rocket wall, the magnet
    /// energy display, the double-hit image and level changes.
    /// </summary>
    private GameAI mGameAI;

    /// <summary>
    /// Degrees per frame at 60 fps. Update multiplies it by Time.deltaTime * 60, so 1 gives about
    /// 60 degrees per second at any frame rate. The same value is also passed to the rocket.
    /// </summary>
    private float mRotateSpeed = 1;

    [SerializeField]
    private GameController mController;
    [SerializeField]
    private GameObject[] mSnakeBody;

    /// <summary>
    /// Reference points along the body. Init measures the gaps between them into mSnakeDis.
    /// </summary>
    [SerializeField]
    private GameObject[] mSnakeDistance;

    [SerializeField]
    private GameObject mSuccseeedEffect;

    [SerializeField]
    private GameObject mMagnetEffect;

    [SerializeField]
    private GameObject mPassThrounghdoor;

    [SerializeField]
    private GameObject mPassThrounghdoorPosition;

    [SerializeField]
    private GameObject mPassThrounghdoorParent;

    [SerializeField]
    private GameObject mFailedEffect;

    [SerializeField]
    private GameObject mSnakeSize;

    /// <summary>
    /// Death effects, one per skin. They are indexed by mSkinIndex - 1, so skin indices start at 1.
    /// </summary>
    [SerializeField]
    private GameObject[] mSnakeBodyEffect;

    /// <summary>
    /// Gap lengths measured once in Init. Entry 0 is the head-to-first-point distance and each
    /// later entry is the gap between consecutive points.
    /// </summary>
    private List<float> mSnakeDis = new List<float>();

    /// <summary>
    /// Latest magnet effect instance. The door handler and DestroyMagnetEffectGameObject use a
    /// non-null check on it to decide whether magnet cleanup is needed.
    /// </summary>
    private GameObject mMagnetEffectGameObject;

    private bool mIsStartTimer;

    private float mTimer;

    /// <summary>
    /// Index of the next segment to shrink during a door passage. Start resets it and Update
    /// advances it.
    /// </summary>
    private int mSnakeBodyNumber;

    /// <summary>
    /// Door that was entered. Update destroys it once every segment has shrunk and the scene push
    /// has happened.
    /// </summary>
    private GameObject mDoor;

    /// <summary>
    /// Names of pending candy ripple calls, so that a bomb, a door or the ripple's own last step
    /// can cancel them. The names are "TimerName" plus the segment index, so overlapping ripples
    /// share names and the list can hold duplicates.
    /// </summary>
    private List<string> mTimerName = new List<string>();

    /// <summary>
    /// True when no bomb ripple is running. Candy growth happens only while it is true.
    /// </summary>
    private bool mIsEndBomb = true;

    /// <summary>
    /// Seconds between segment shrinks during a door passage. Its value depends on the controller's
    /// object name. A name other than the three listed leaves it at 0, so one segment shrinks every
    /// frame.
    /// </summary>
    private float mMaxTime;

    void Start()
    {
        // GetComponent is called on the result of a path lookup, so the object
        // "GameSceneCanvas/GameAI" must exist when Start runs.
        mGameAI = GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>();
        mIsEndBomb = true;
        // Init measures the segment gaps. FirstShowSnakeBody then sets the starting length and
        // places those segments.
        Init();
        FirstShowSnakeBody();
        mTimerName.Clear();
        switch (mController.gameObject.name)
        {
            case "GameType1":
                // With 0.14 s per step, eight segments take about 1.1 s to shrink. After the
                // seventh step the interval drops to 0.12 s.
                mMaxTime = 0.14f;
                break;
            case "GameType2":
                mMaxTime = 0.12f;
                break;
            case "GameType3":
                mMaxTime = 0.13f;
                break;
        }
        mSnakeBodyNumber = 0;
    }

    void Update()
    {
        // Rotation needs mIsRotate and a state outside the listed ones. Throughing is not listed,
        // so the snake keeps turning while it passes through a door.
        if ((GamePref.sInstance.mIsRotate == true) && (GamePref.sInstance.mGameState != GamePref.GameState.PauseGame) && (GamePref.sInstance.mGameState != GamePref.GameState.GameOver) && (GamePref.sInstance.mGameState != GamePref.GameState.GameSuccseeed) && (GamePref.sInstance.mGameState != GamePref.GameState.None) && (GamePref.sInstance.mGameState != GamePref.GameState.PlayThrough) && (GamePref.sInstance.mGameState != GamePref.GameState.StartThrough) && (GamePref.sInstance.mGameState != GamePref.GameState.EndThrough) && (GamePref.sInstance.mGameState != GamePref.GameState.Skining))
        {
            // The axis runs from the centre point to mSnakeDir. Moving either object changes the
            // plane of the orbit.
            mSnakeParent.transform.RotateAround(mPointCenter.transform.position, mSnakeDir.transform.position - mPointCenter.transform.position, mRotateSpeed * Time.deltaTime * 60);
        }
        if (mIsStartTimer == true)
        {            
            mTimer += Time.deltaTime;
            if (mTimer > mMaxTime)
            {
                // NarrowSnakeBody zeroes every segment below the index, and the next line zeroes
                // the indexed one. After step n, segments 0 to n are all at zero scale.
                NarrowSnakeBody(mSnakeBodyNumber);
                mSnakeBody[mSnakeBodyNumber].transform.localScale = new Vector3(0, 0, 0);
                mSnakeBody[mSnakeBodyNumber].GetComponent<SphereCollider>().enabled = false;
                mSnakeBodyNumber += 1;
                // This fires once, when the seventh segment has shrunk, so every later step is
                // 0.02 s shorter.
                if (mSnakeBodyNumber == 7)
                {
                    mMaxTime -= 0.02f;
                }
                mTimer = 0;
                // Once the index reaches the body count, the passage ends. A body of 0 still
                // shrinks segment 0 on the first tick, then stops.
                if (mSnakeBodyNumber >= GamePref.sInstance.mSnakeBodyCount)
                {
                    mIsStartTimer = false;
                    GamePref.sInstance.mIsRotate = false;
                    mController.DestoryGroundBackEffect();
                    RENLAVO.DDLoadLevel.PushScene("ThroughScene");
                    Destroy(mDoor);

                }
            }
        }
    }

    /// <summary>
    /// Sets the scale of segments 0 to aNumber - 1 to zero. With aNumber 0 it zeroes segment 0.
    /// Update then zeroes segment aNumber itself.
    /// </summary>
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
            mSnakeBody[0].transform.localScale = new Vector3(0.0f, 0, 0);
        }
    }

    /// <summary>
    /// The tags are checked with separate if statements, not else-if. Each contact runs only the
    /// block whose tag matches.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Candy")
        {
            mController.DeleteOccupyPosition(collider.gameObject);

            // A candy is eaten at once when no magnet is active, or when its trigger is not
            // enlarged. An enlarged candy under a magnet is instead pulled to the head over 0.2 s
            // and eaten when it arrives.
            if ((GamePref.sInstance.mIsHaveMagnetic == false) || ((GamePref.sInstance.mIsHaveMagnetic == true) && (collider.GetComponent<CandyController>().GetIsEnlargeTrigger() == false)))
            {
                GamePool.SpawnPlayAudio_吃到糖果的声音(this);
                // The head flashes a second material for 0.2 s.
                GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(true);
                this.DelayCall(0.2f, () =>
                {
                    GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(false);
                });
                // The candy counts toward the goal even during a bomb ripple. Only the growth is
                // deferred.
                GamePref.sInstance.mCandyNumber += 1;
				ShowDoubleHitImage ();
                collider.gameObject.GetComponent<CandyController>().SetIsDestroy(true);
                if (GamePref.sInstance.mCreateSnakeGameObjects.Contains(collider.gameObject))
                {
                    GamePref.sInstance.mCreateSnakeGameObjects.Remove(collider.gameObject);
                }
                Destroy(collider.gameObject);
                mGameAI.ChangeLevel();
                if (mIsEndBomb == true)
                {
                    AddSnakeBody();
                    // The head pulses to 1.2 and back. Id 200 lets the door handler's
                    // DOTween.Kill(200) stop these tweens.
                    mSnakeSize.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).OnComplete(() =>
                    {
                        mSnakeSize.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetId(200);
                    }).SetId(200);

                    // This is read after AddSnakeBody, so the ripple includes the segment just
                    // added.
                    int tempSnakeCount = GamePref.sInstance.mSnakeBodyCount;
                    for (int i = 0; i < tempSnakeCount; i++)
                    {
                        mTimerName.Add("TimerName" + i);
                        // Segment i reacts after (i + 1) * 0.1 s. For a body of 4 that is 0.1,
                        // 0.2, 0.3 and 0.4 s. Segments marked as not shown are skipped.
                        this.DelayCall<int>("TimerName" + i, (i + 1) * 0.1f, myi =>
                        {
                            if (mSnakeBody[myi].GetComponent<SnakeBodyMoveController>().mIsShowSnake == true)
                            {
                                mSnakeBody[myi].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).SetId(200);
                                mSnakeBody[myi].GetComponent<SnakeBodyMoveController>().BackAnimation();
                            }
                            // The last step calls DelayKill for every stored name and empties the
                            // list. That includes names added by a later candy whose ripple shares
                            // them.
                            if ((myi == tempSnakeCount - 1))
                            {
                                if (mTimerName.Count > 0)
                                {
                                    for (int a = 0; a < mTimerName.Count; a++)
                                    {
                                        this.DelayKill(mTimerName[a]);
                                    }
                                }
                                mTimerName.Clear();
                            }
                        }, i);
                    }
                }
                else
                {
                    // A bomb ripple is running. DestroyBomb adds one segment per count stored
                    // here.
                    GamePref.sInstance.mBombAddCandyCount += 1;
                }
                CheckIsSuccseeed();

            }
            else
            {
                // Shrinks the candy's enlarged trigger before pulling it in, and passes null to
                // NarrowTrigger.
                if (collider.GetComponent<CandyController>().GetIsEnlargeTrigger() == true)
                {
                    collider.GetComponent<CandyController>().NarrowTrigger(null);
                }
                collider.transform.DOMove(gameObject.transform.position, .2f).OnComplete(() =>
                {
                    // A destroyed Unity object compares equal to null, so a candy removed during
                    // the pull gives no score.
                    if (collider != null)
                    {
                        GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(true);
                        GamePool.SpawnPlayAudio_磁铁的声音(this);
                        this.DelayCall(0.2f, () => {
                            GetComponentInChildren<SnakeMaterials>().SetSnakeMaterials(false);
                        });
                        GamePref.sInstance.mCandyNumber += 1;
						ShowDoubleHitImage ();
                        collider.gameObject.GetComponent<CandyController>().SetIsDestroy(true);
                        if (GamePref.sInstance.mCreateSnakeGameObjects.Contains(collider.gameObject))
                        {
                            GamePref.sInstance.mCreateSnakeGameObjects.Remove(collider.gameObject);
                        }
                        Destroy(collider.gameObject);
                        mGameAI.ChangeLevel();
                        if (mIsEndBomb == true)
                        {
                            AddSnakeBody();
                            mSnakeSize.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).OnComplete(() =>
                            {
                                mSnakeSize.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetId(200);
                            }).SetId(200);

                            int tempSnakeCount = GamePref.sInstance.mSnakeBodyCount;
                            for (int i = 0; i < tempSnakeCount; i++)
                            {
                                mTimerName.Add("TimerName" + i);
                                // Unlike the direct path, the delays here start at 0. For a body
                                // of 3, segments react at 0, 0.1 and 0.2 s.
                                this.DelayCall<int>("TimerName" + i, (i) * 0.1f, myi =>
                                {
                                    if (mSnakeBody[myi].GetComponent<SnakeBodyMoveController>().mIsShowSnake == true)
                                    {
                                        mSnakeBody[myi].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).SetId(200);
                                        mSnakeBody[myi].GetComponent<SnakeBodyMoveController>().BackAnimation();
                                    }
                                    if ((myi == tempSnakeCount - 1))
                                    {
                                        if (mTimerName.Count > 0)
                                        {
                                            for (int a = 0; a < mTimerName.Count; a++)
                                            {
                                                this.DelayKill(mTimerName[a]);
                                            }
                                        }
                                        mTimerName.Clear();
                                    }
                                }, i);
                            }
                        }
                        else
                        {
                            GamePref.sInstance.mBombAddCandyCount += 1;
                        }

                        CheckIsSuccseeed();
                    }


                });

            }
        }

        if (collider.gameObject.tag == "Coin")
        {
            GamePool.SpawnPlayAudio_吃到金币的声音(this);
            // Frees the coin's occupied position before the coin is destroyed, so the controller
            // can reuse the spot.
            mController.DeleteOccupyPosition(collider.gameObject);
            collider.gameObject.GetComponent<ShowCoinController>().SetIsDestroy(true);
            Destroy(collider.gameObject);
            GamePref.sInstance.mCoin += 1;
            RENLAVO.DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数);
        }



        if (collider.gameObject.tag == "Rocket")
        {
            GamePool.SpawnPlayAudio_导弹飞的声音(this);
            mController.DeleteOccupyPosition(collider.gameObject);
            Destroy(collider.gameObject);
            // Reuses the single rocket and rocket wall from mGameAI rather than creating new ones.
            CreateRocket();
        }

        if (collider.gameObject.tag == "Bomb")
        {
            // Set to false before anything else, so candies eaten during the ripple only add to
            // mBombAddCandyCount.
            mIsEndBomb = false;
            // Running candy ripples are cancelled so they cannot overlap the bomb ripple.
            if (mTimerName.Count > 0)
            {
                for (int i = 0; i < mTimerName.Count; i++)
                {
                    this.DelayKill(mTimerName[i]);
                }
            }
            mTimerName.Clear();
            mController.DeleteOccupyPosition(collider.gameObject);
            Destroy(collider.gameObject);

            mSnakeSize.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).OnComplete(() =>
            {
                mSnakeSize.transform.DOScale(new Vector3(1, 1, 1), 0.1f);
            });

            // The body length is captured when the bomb hits. The ripple and its last-step check
            // use this value.
            int tempSnakeCount = GamePref.sInstance.mSnakeBodyCount;
            // A body of 0 or 1 is not cut. The bomb state ends at once and DestroyBomb is never
            // scheduled.
            if (tempSnakeCount > 1)
            {
                for (int i = 0; i < tempSnakeCount; i++)
                {
                    // The ripple steps 0.1 s per segment. The last step schedules DestroyBomb 0.1 s
                    // later, even if an obstacle has shortened the body meanwhile.
                    this.DelayCall<int>((i + 1) * 0.1f, (myi) =>
                    {
                        mSnakeBody[myi].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f);
                        mSnakeBody[myi].GetComponent<SnakeBodyMoveController>().BackAnimation();
                        if ((myi == tempSnakeCount - 1))
                        {
                            this.DelayCall(0.1f, () =>
                            {
                                DestroyBomb();
                            });

                        }
                    }, i);
                }
            }
            else
            {
                mIsEndBomb = true;
            }
        }

        if (collider.gameObject.tag == "Magnet")
        {
            mController.DeleteOccupyPosition(collider.gameObject);
            // The effect is parented to the head at zero local offset and unit scale, so it
            // follows the head.
            GameObject aMagnetEffect = Instantiate(mMagnetEffect);
            aMagnetEffect.transform.parent = transform;
            aMagnetEffect.transform.localPosition = new Vector3(0, 0, 0);
            aMagnetEffect.transform.localScale = new Vector3(1, 1, 1);
            mMagnetEffectGameObject = aMagnetEffect;

            // "Magnet1" is recorded in GameAI's delay list under the same name as the delayed call
            // that removes the effect.
            mGameAI.GetDelayName().Add("Magnet1");
            // The effect is destroyed after 5.5 s. DestroyMagnetEffectGameObject or the door
            // handler can remove it sooner.
            this.DelayCall("Magnet1", 5.5f, () =>
            {
                Destroy(aMagnetEffect.gameObject);
            });
            Destroy(collider.gameObject);
            mGameAI.ShowMagnetEnergy();
        }

        if (collider.gameObject.tag == "Obstacle")
        {
            DDVibrator.Vibrate毫秒(50);
            // In the new version an obstacle cuts segments. It ends the game only when the body is
            // already empty. The old version always ends the game.
            if (GamePref.sInstance.mNewVersion == true)
            {
                if (GamePref.sInstance.mSnakeBodyCount < 1)
                {
                    GameOverShow();
                }
                else
                {
                    GamePool.SpawnPlayAudio_导弹炸的声音(this);
                    GameObject tempObj = collider.gameObject.GetComponent<RocketEffect>().GetRocketEffect();
                    Material tempShowMaterial = collider.gameObject.GetComponent<RocketEffect>().GetShowMaterial();
                    // The layer is copied onto the children of the source effect object before it
                    // is instantiated, so the copy inherits the obstacle's layer.
                    Transform[] aTempChild = tempObj.GetComponentsInChildren<Transform>();
                    for (int k = 0; k < aTempChild.Length; k++)
                    {
                        aTempChild[k].gameObject.layer = collider.gameObject.layer;
                    }
                    // The obstacle is deactivated rather than destroyed. The effect copy is placed
                    // under the same parent, at the position that RocketEffect supplies.
                    collider.gameObject.SetActive(false);
                    GameObject aEffct = Instantiate(tempObj);
                    aEffct.transform.parent = collider.gameObject.transform.parent.transform;
                    aEffct.transform.localScale = new Vector3(1, 1, 1);
                    aEffct.transform.position = collider.gameObject.GetComponent<RocketEffect>().GetPosition().position;

                    if (tempShowMaterial != null)
                    {
                        Renderer[] tempRe = aEffct.GetComponentsInChildren<Renderer>();
                        for (int k = 0; k < tempRe.Length; k++)
                        {
                            tempRe[k].material = tempShowMaterial;
                        }
                    }

                    // The cut size comes from DestroyCount. A body of 1 loses its only segment, so
                    // the next obstacle ends the game.
                    DestroySnakeBody();
                }

            }
            else
            {
                GameOverShow();
            }
        }

        if (collider.gameObject.tag == "PassThrounghProp")
        {
            GamePool.SpawnPlayAudio_吃到糖果的声音(this);
            mController.DeleteOccupyPosition(collider.gameObject);
            // The pass-through effect itself is handled by the controller. The head only frees the
            // position and removes the prop.
            mController.ShowThrounghEffect();
            Destroy(collider.gameObject);
        }

        if (collider.gameObject.tag == "door")
        {
            GamePool.SpawnPlayAudio_穿越的声音(this);
            mController.DeleteOccupyPosition(collider.gameObject);
            // The earlier state is saved before the switch to Throughing.
            GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
            GamePref.sInstance.mGameState = GamePref.GameState.Throughing;
            // Disabling the head collider and setting its scale to zero stops further pickups
            // during the passage.
            GetComponent<SphereCollider>().enabled = false;
            transform.localScale = new Vector3(0, 0, 0);
            // Stops every tween with id 200, which covers the candy pulses and ripple scales,
            // without completing them.
            DOTween.Kill(200, false);
            // Clears all tags first, then retags only the active segments as start or end segments
            // with their colliders enabled.
            ChangeSnakeBodyTag();
            ShowSnakeBodyTrigger();
            mGameAI.GetRocket().SetActive(false);
            mGameAI.GetRocketWall().SetActive(false);
            mController.GetObstacleParent().SetActive(false);
            mController.GetCandyParent().SetActive(false);
            mController.GetPropParent().SetActive(false);
            mController.SetIsRotate(false);
            // The controller stops rotating, but the snake keeps turning: Throughing is not one of
            // the states Update excludes.
            GamePref.sInstance.mIsRotate = true;
            // Same magnet cleanup as DestroyMagnetEffectGameObject, repeated here before the
            // passage.
            if (mMagnetEffectGameObject != null)
            {
                GamePref.sInstance.mIsHaveMagnetic = false;
                RENLAVO.DDEvent.SendEvent(GameEventType.NarrowTrigger_缩小触发器);
                mGameAI.HideMagnetEnergy();
                Destroy(mMagnetEffectGameObject);
            }
            // Disabling the door's collider prevents it from triggering again. The door is kept in
            // mDoor so Update can destroy it later.
            collider.gameObject.GetComponent<SphereCollider>().enabled = false;
            mDoor = collider.gameObject;
            mGameAI.SetIsPlayAudio(false);
            mGameAI.enabled = false;
            // Segment animators are turned off so they do not fight the scale changes that Update
            // applies.
            for (int i = 0; i < GamePref.sInstance.mSnakeBodyCount; i++)
            {
                if (mSnakeBody[i].GetComponent<Animator>() != null)
                {
                    mSnakeBody[i].GetComponent<Animator>().enabled = false;
                }
            }
            if (mTimerName.Count > 0)
            {
                for (int i = 0; i < mTimerName.Count; i++)
                {
                    this.DelayKill(mTimerName[i]);
                }
            }
            mTimerName.Clear();
            // Starts the shrink sequence in Update at the segment index Start set to 0.
            mIsStartTimer = true;
            GameObject tempGO = mController.ShowThrounghdoor();
            tempGO.SetActive(true);
            // The door is turned to match the head's rotation before the two pass-through doors
            // from the controller are shown.
            collider.transform.rotation = transform.rotation;

            GameObject tempDoor = mController.ShowThrounghdoor1();
            mCamera.SetActive(false);
            mGameAI.SetSnakeCamera(mCamera);
            tempDoor.SetActive(true);
            collider.gameObject.GetComponent<PassThrounghController>().GetTipeArrow().SetActive(false);
        }
    }

    /// <summary>
    /// Moves the shared rocket and its wall to the snake parent's position and rotation, then
    /// starts the rocket on the same orbit with the same speed.
    /// </summary>
    private void CreateRocket()
    {
        GameObject aRocket = mGameAI.GetRocket();
        GameObject aRocketWall = mGameAI.GetRocketWall();
        aRocket.SetActive(true);
        // Clearing the trail stops a streak from being drawn from the rocket's previous position.
        aRocket.GetComponent<TrailRenderer>().Clear();
        aRocketWall.SetActive(true);
        aRocket.transform.position = mSnakeParent.transform.position;
        aRocket.transform.rotation = mSnakeParent.transform.rotation;
        aRocketWall.transform.position = mSnakeParent.transform.position;
        aRocketWall.transform.rotation = mSnakeParent.transform.rotation;

        aRocket.GetComponent<RocketController>().InitData(true, mRotateSpeed, mSnakeDir.transform.position, mPointCenter);
    }

    private void GameOverShow()
    {
        // The failure effect always appears, even when the state checks below prevent game over.
        GameObject aFailedEffect = GamePool.Spawn碰撞到障碍失败的特效_FailedEffect(this).gameObject;
        aFailedEffect.transform.position = mFailedEffect.transform.position;
        aFailedEffect.transform.localScale = new Vector3(1, 1, 1);
        aFailedEffect.layer = 11;
        // Once success has started or finished, a hit shows only the effect and the game does not
        // end.
        if (GamePref.sInstance.mGameState != GamePref.GameState.GameSuccseeed)
        {
            if (GamePref.sInstance.mGameState != GamePref.GameState.StartSuccseeed)
            {
                GamePool.SpawnPlayAudio_失败的声音(this);
                GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
                GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                GamePref.sInstance.mIsRotate = false;
                mController.SetIsRotate(false);
                GamePref.sInstance.mIsHaveMagnetic = false;
                RENLAVO.DDEvent.SendEvent(GameEventType.NarrowTrigger_缩小触发器);
                mGameAI.GameOverMagnetShow();
                mGameAI.GetRocket().SetActive(false);
                mGameAI.GetRocketWall().SetActive(false);
                ChangeSnakeBodyTag();

                // Scans the loaded scenes so that "FailedScene" is pushed only once, even if
                // several hits arrive.
                bool aHaveScene = false;
                for (int k = 0; k < UnityEngine.SceneManagement.SceneManager.sceneCount; k++)
                {
                    if (UnityEngine.SceneManagement.SceneManager.GetSceneAt(k).name == "FailedScene")
                    {
                        aHaveScene = true;
                        break;
                    }
                }
                if (aHaveScene == false)
                {
                    RENLAVO.DDLoadLevel.PushScene("FailedScene");
                }
            }
        }
    }


    /// <summary>
    /// Cuts the body after an obstacle hit. Segments from the old last index down to the new count
    /// are hidden, each with a skin effect at its place.
    /// </summary>
    private void DestroySnakeBody()
    {
        int tempAddBombCount = GamePref.sInstance.mSnakeBodyCount;
        GamePref.sInstance.mSnakeBodyCount -= DestroyCount(GamePref.sInstance.mSnakeBodyCount);

        for (int i = tempAddBombCount - 1; i >= GamePref.sInstance.mSnakeBodyCount; i--)
        {
            GameObject aEffct = Instantiate(mSnakeBodyEffect[GamePref.sInstance.mSkinIndex - 1]);
            aEffct.transform.parent = mSnakeBody[i].transform.parent.transform;
            aEffct.transform.localScale = new Vector3(1, 1, 1);
            aEffct.transform.localPosition = mSnakeBody[i].transform.localPosition;
            aEffct.ddexSetLayer把父Layer赋给本对象及其子孙();

            mSnakeBody[i].GetComponent<SnakeBodyMoveController>().mIsShowSnake = false;
            mSnakeBody[i].SetActive(false);
        }
    }

    /// <summary>
    /// Returns the largest n with 0 + 1 + ... + n &lt;= aCount. For 5, the running sum goes 0, 1,
    /// 3, 6, so it returns 2. For 6 the sum hits 6 at n = 3. For 0 it returns 0.
    /// </summary>
    private int DestroyCount(int aCount)
    {
        int tempCount = 0;
        int tempNumber = 0;
        while (1 > 0)
        {
            tempCount += tempNumber;
            if (tempCount > aCount)
            {
                return tempNumber - 1;
            }
            else if (tempCount == aCount)
            {
                return tempNumber;
            }
            else
            {
                tempNumber += 1;
            }
        }
    }

    /// <summary>
    /// Ends a bomb. A body longer than 6 loses 3, 4 or 5 segments, since the int Random.Range
    /// excludes its upper bound. Any shorter body is set to exactly 2.
    /// </summary>
    public void DestroyBomb()
    {
        GamePool.SpawnPlayAudio_蛇被炸的声音(this);
        if (GamePref.sInstance.mSnakeBodyCount > 6)
        {
            int tempAddBombCount = GamePref.sInstance.mSnakeBodyCount;
            int tempCount = UnityEngine.Random.Range(3, 6);
            GamePref.sInstance.mSnakeBodyCount -= tempCount;


            for (int i = tempAddBombCount - 1; i >= GamePref.sInstance.mSnakeBodyCount; i--)
            {
                GameObject tempEffct = Instantiate(mSnakeBodyEffect[GamePref.sInstance.mSkinIndex - 1]);
                tempEffct.transform.parent = mSnakeBody[i].transform.parent.transform;
                tempEffct.transform.localScale = new Vector3(1, 1, 1);
                tempEffct.transform.localPosition = mSnakeBody[i].transform.localPosition;
                tempEffct.ddexSetLayer把父Layer赋给本对象及其子孙();

                mSnakeBody[i].GetComponent<SnakeBodyMoveController>().mIsShowSnake = false;
                mSnakeBody[i].SetActive(false);
            }
        }
        else
        {
            // Setting the count to 2 raises a body of 0 or 1 and skips the loop.
            // CheckUpSnakeBodyShow then activates segments 0 and 1.
            int tempAddBombCount = GamePref.sInstance.mSnakeBodyCount;
            GamePref.sInstance.mSnakeBodyCount = 2;
            for (int i = tempAddBombCount - 1; i >= GamePref.sInstance.mSnakeBodyCount; i--)
            {
                GameObject tempEffct = Instantiate(mSnakeBodyEffect[GamePref.sInstance.mSkinIndex - 1]);
                tempEffct.transform.parent = mSnakeBody[i].transform.parent.transform;
                tempEffct.transform.localScale = new Vector3(1, 1, 1);
                tempEffct.transform.localPosition = mSnakeBody[i].transform.localPosition;
                tempEffct.ddexSetLayer把父Layer赋给本对象及其子孙();

                mSnakeBody[i].GetComponent<SnakeBodyMoveController>().mIsShowSnake = false;
                mSnakeBody[i].SetActive(false);
            }
        }
        // Candies eaten while the bomb ran were counted at once, but for growth they only raised
        // mBombAddCandyCount. Their growth is applied now, after the cut.
        if (GamePref.sInstance.mBombAddCandyCount > 0)
        {
            for (int i = 0; i < GamePref.sInstance.mBombAddCandyCount; i++)
            {
                AddSnakeBody();
            }
        }
        GamePref.sInstance.mBombAddCandyCount = 0;
        // Matches active segments to the final count, including segments the deferred growth
        // re-activated.
        CheckUpSnakeBodyShow();
        // Candy growth resumes only now, after the deferred candies are applied.
        mIsEndBomb = true;
    }

    /// <summary>
    /// Sets the starting length. Type 1 in the new version gives 2 or 3 segments, type 1 in the old
    /// version gives 2 to 8, and other types give 2. Segments start at zero scale on the head's
    /// parent position.
    /// </summary>
    public void FirstShowSnakeBody()
    {
        if (GamePref.sInstance.mNewVersion == true)
        {
            if (mController.GetIsNotGameType1() == true)
            {
                GamePref.sInstance.mSnakeBodyCount = 2;
            }
            else
            {
                GamePref.sInstance.mSnakeBodyCount = UnityEngine.Random.Range(2, 4);
            }
        }
        else
        {
            if (mController.GetIsNotGameType1() == true)
            {
                GamePref.sInstance.mSnakeBodyCount = 2;
            }
            else
            {
                GamePref.sInstance.mSnakeBodyCount = UnityEngine.Random.Range(2, 9);
            }
        }

        mSnakeBody[0].SetActive(true);
        mSnakeBody[0].transform.position = transform.parent.transform.position;
        mSnakeBody[0].transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        for (int i = 1; i < GamePref.sInstance.mSnakeBodyCount; i++)
        {
            mSnakeBody[i].SetActive(true);
            mSnakeBody[i].transform.position = mSnakeBody[0].transform.position;
            mSnakeBody[i].transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    /// <summary>
    /// Re-activates and stacks the current segments without changing the count. Unlike
    /// FirstShowSnakeBody, it leaves segment 0's scale as it is.
    /// </summary>
    public void ShowSnakeBody()
    {
        if (GamePref.sInstance.mSnakeBodyCount > 0)
        {
            mSnakeBody[0].SetActive(true);
            mSnakeBody[0].transform.position = transform.parent.transform.position;
        }
        
        for (int i = 1; i < GamePref.sInstance.mSnakeBodyCount; i++)
        {
            mSnakeBody[i].SetActive(true);
            mSnakeBody[i].transform.position = mSnakeBody[0].transform.position;
            mSnakeBody[i].transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    /// <summary>
    /// Brings every segment in line with the count: indices below it are active and the rest are
    /// inactive.
    /// </summary>
    private void CheckUpSnakeBodyShow()
    {

        for (int i = 0; i < mSnakeBody.Length; i++)
        {
            if (i < GamePref.sInstance.mSnakeBodyCount)
            {
                mSnakeBody[i].SetActive(true);
            }
            else
            {
                mSnakeBody[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Grows the body by one, up to the array length. The new segment starts at the previous
    /// segment's position, or at the head's parent when the body is empty.
    /// </summary>
    private void AddSnakeBody()
    {
        if (GamePref.sInstance.mSnakeBodyCount < mSnakeBody.Length)
        {
            mSnakeBody[GamePref.sInstance.mSnakeBodyCount].SetActive(true);
            if (GamePref.sInstance.mSnakeBodyCount == 0)
            {

                mSnakeBody[GamePref.sInstance.mSnakeBodyCount].transform.position = transform.parent.transform.position;
            }
            else
            {
                mSnakeBody[GamePref.sInstance.mSnakeBodyCount].transform.position = mSnakeBody[GamePref.sInstance.mSnakeBodyCount - 1].transform.position;
            }
            GamePref.sInstance.mSnakeBodyCount += 1;
        }
    }

    /// <summary>
    /// Must run before GetSnakeDis is used. With n reference points it adds n distances.
    /// </summary>
    private void Init()
    {
        float tempDis = Vector3.Distance(gameObject.transform.parent.transform.position, mSnakeDistance[0].transform.position);
        mSnakeDis.Add(tempDis);
        for (int i = 1; i < mSnakeDistance.Length; i++)
        {
            tempDis = Vector3.Distance(mSnakeDistance[i].transform.position, mSnakeDistance[i - 1].transform.position);
            mSnakeDis.Add(tempDis);
        }
    }

    public List<float> GetSnakeDis()
    {
        // Returns the live list, so a caller's changes affect this component.
        return mSnakeDis;
    }

    public List<GameObject> GetSnakeBody()
    {
        // Builds a new list on every call, holding all segments whether active or not.
        List<GameObject> tempList = new List<GameObject>();
        for (int i = 0; i < mSnakeBody.Length; i++)
        {
            tempList.Add(mSnakeBody[i]);
        }
        return tempList;
    }

    /// <summary>
    /// Disables colliders only on segments 0 and 1. Every segment is untagged, marked as not shown
    /// and deactivated.
    /// </summary>
    public void HideSnakeBody()
    {
        for (int i = 0; i < mSnakeBody.Length; i++)
        {
            if ((i == 0) || (i == 1))
            {
                mSnakeBody[i].GetComponent<SphereCollider>().enabled = false;
            }
            mSnakeBody[i].GetComponent<SnakeBodyMoveController>().mIsShowSnake = false;
            mSnakeBody[i].tag = "Untagged";
            mSnakeBody[i].SetActive(false);
        }
    }

    public void ChangeSnakeBodyTag()
    {
        for (int i = 0; i < mSnakeBody.Length; i++)
        {
            mSnakeBody[i].tag = "Untagged";
        }
    }

    /// <summary>
    /// Places the success effect at a fixed local offset and tilt under the controller's parent.
    /// </summary>
    private void CreateSuccseeedEffect()
    {
        GameObject aSuccseeedEffect = Instantiate(mSuccseeedEffect);
        aSuccseeedEffect.transform.parent = mController.gameObject.transform.parent.transform;
        aSuccseeedEffect.transform.localScale = new Vector3(1, 1, 1);
        aSuccseeedEffect.transform.localPosition = new Vector3(0, -1301f, -4438f);
        aSuccseeedEffect.transform.Rotate(new Vector3(-51, 0, 0));
    }

    public GameObject GetController()
    {
        return mController.gameObject;
    }

    /// <summary>
    /// With a body of 1, the single segment gets "EndSnakeBody".
    /// </summary>
    public void ShowSnakeBodyTrigger()
    {

        for (int i = 0; i < GamePref.sInstance.mSnakeBodyCount; i++)
        {
            mSnakeBody[i].GetComponent<SphereCollider>().enabled = true;
            if (i == (GamePref.sInstance.mSnakeBodyCount - 1))
            {
                mSnakeBody[i].tag = "EndSnakeBody";
            }
            else
            {
                mSnakeBody[i].tag = "StartSnakeBody";
            }
        }
    }

    /// <summary>
    /// Either starts success once the goal is reached, or, at each milestone, spawns the next wave
    /// of food.
    /// </summary>
    public void CheckIsSuccseeed()
    {
        if (GamePref.sInstance.mCandyNumber >= GamePref.sInstance.mSubCandyNumber)
        {
            // A candy that arrives once success has begun starts nothing again.
            if (GamePref.sInstance.mGameState != GamePref.GameState.GameOver && GamePref.sInstance.mGameState != GamePref.GameState.StartSuccseeed && GamePref.sInstance.mGameState != GamePref.GameState.GameSuccseeed)
            {
                GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
                GamePref.sInstance.mGameState = GamePref.GameState.StartSuccseeed;

                if (GamePref.sInstance.mNewVersion == true)
                {
                    // In the new version an empty body at success also stops the snake's rotation.
                    if (GamePref.sInstance.mSnakeBodyCount == 0)
                    {
                        GamePref.sInstance.mIsRotate = false;
                    }
                }

                GamePool.SpawnPlayAudio_成功时障碍炸的声音(this);
                RENLAVO.DDEvent.SendEvent(GameEventType.ShowSuccseeObstacleEffect_显示成功时的障碍的效果);
                mController.SetIsRotate(false);
                // The head collider is disabled so nothing is picked up after success starts.
                GetComponent<SphereCollider>().enabled = false;
                mGameAI.GetRocket().SetActive(false);
                mGameAI.GetRocketWall().SetActive(false);
                CreateSuccseeedEffect();
                mGameAI.ShowSuccsee();
            }

        }
        else if (GamePref.sInstance.mCandyNumber == GamePref.sInstance.mCanCreateSnakeFoodCount)
        {
            if (Mathf.RoundToInt((GamePref.sInstance.mSubCandyNumber - GamePref.sInstance.mCanCreateSnakeFoodCount) / 2f) <= 4)
            {
                GamePref.sInstance.mCanCreateSnakeFoodCount = GamePref.sInstance.mSubCandyNumber - GamePref.sInstance.mCanCreateSnakeFoodCount;
                mGameAI.ShowReWardTipAnimation();
                mController.ShowSnakeFood(GamePref.sInstance.mCanCreateSnakeFoodCount);
                mController.ShowPorpCoin();
                // The final wave is in place, so the milestone becomes the goal itself and the
                // success branch takes over.
                GamePref.sInstance.mCanCreateSnakeFoodCount = GamePref.sInstance.mSubCandyNumber;
            }
            else
            {
                GamePref.sInstance.mCanCreateSnakeFoodCount = Mathf.RoundToInt((GamePref.sInstance.mSubCandyNumber - GamePref.sInstance.mCanCreateSnakeFoodCount) / 2f);
                mGameAI.ShowReWardTipAnimation();
                mController.ShowSnakeFood(GamePref.sInstance.mCanCreateSnakeFoodCount);
                mController.ShowPorpCoin();
                // The wave size is added to the current candy count, giving the next milestone.
                GamePref.sInstance.mCanCreateSnakeFoodCount += GamePref.sInstance.mCandyNumber;
            }
        }
    }

    /// <summary>
    /// Does nothing once the magnet effect is gone. Otherwise it turns the magnet off, shrinks
    /// candy triggers via the event, hides the energy display and removes the effect.
    /// </summary>
    public void DestroyMagnetEffectGameObject()
    {
        if (mMagnetEffectGameObject != null)
        {
            GamePref.sInstance.mIsHaveMagnetic = false;
            RENLAVO.DDEvent.SendEvent(GameEventType.NarrowTrigger_缩小触发器);
            mGameAI.HideMagnetEnergy();
            Destroy(mMagnetEffectGameObject);
        }
    }

	void ShowDoubleHitImage()
	{
		mGameAI.CreateDoubleHitImage ();
	}


}
