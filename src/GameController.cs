/*
 * Builds and runs one level of a game played on a sphere. At start it spreads candidate points
 * evenly over a sphere and places obstacles. It then spawns hidden food, coins and other props on
 * points that are clear of obstacles and not yet taken, and finally a door. Touches drive the
 * state held in GamePref: the first release in StartGame reveals a batch of food and props and
 * switches to PlayGame, later presses choose a turning direction and speed, and Update turns the
 * snake's parent each frame. Every spawn method shares mOccupyPosition, and obstacles must exist
 * before food is filtered against them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RENLAVO;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;


/// <summary>
/// Sits on the level's root object, whose name (GameType1, GameType2, GameType3) selects obstacle
/// density, the snake's reset position and whether obstacles and the rocket are made at all.
/// </summary>
public class GameController : MonoBehaviour
{
	//渲染风船的时候使用的半径
	private float size;

    // 计算小点线条用的
    [SerializeField] private GameObject mTempBall;

    // 计算半径用的
    [SerializeField] private GameObject mReferenceBall;

    // 候选点的母体
    [SerializeField] private GameObject mCandyParent;

    // 蛇吃的 食物的母体
    [SerializeField] private GameObject mPointCenter;
	
	//食物的预设
    [SerializeField] private GameObject mCandyPrefab;

    //关卡穿越道具预设
    [SerializeField] private GameObject mPassThrounghProp;

    //蛇往左的时候是 true 往右 是 false
    private bool mIsRotateLeft = false;

    /// <summary>
    /// Set together with mIsRotateLeft by OnTouch, and Update turns right while it is true. Both
    /// flags are cleared on release, on level reset and by SetIsRotate(false).
    /// </summary>
    private bool mIsRotateRight = false;

    //蛇一样范围的大小
    [SerializeField] private GameObject mSnakeParent;

    //右边的相对点
    [SerializeField] private GameObject[] mRotatePointRight;

    //左边的相对点
    [SerializeField] private GameObject[] mRotatePointLeft;


    /// <summary>
    /// Select which entry of mRotatePointLeft or mRotatePointRight supplies the turning axis in
    /// Update. Every assignment here sets them to 0.
    /// </summary>
    private int mRotatePointLeftIndex = 0;
    private int mRotatePointRightIndex = 0;

    [SerializeField] private GameObject mEffect;

    [SerializeField] private GameObject mSnake;

    [SerializeField] private GameObject[] mSnakeType;


    [SerializeField] private GameObject[] mObstaclePrefab;
    [SerializeField] private GameObject mObstacleParent;

    [SerializeField] private GameObject[] mSpecialObstaclePrefab;

    [SerializeField] private GameObject mPropParent;
    [SerializeField] private GameObject mCoinPrefab;
    [SerializeField] private GameObject mRocketPrefab;
    [SerializeField] private GameObject mBombPrefasb;
    [SerializeField] private GameObject mMagnetPrefab;


    [SerializeField] Snake mSnakeScript;

    [SerializeField] private GameObject mPassThrounghdoor;
    [SerializeField] private GameObject mShowDoor;
    private GameObject mThrounghdoor;

    [SerializeField] private GameObject mPassThrounghPropEffect;
    [SerializeField] private GameObject mPassThrounghPropEffectLinght;
    [SerializeField] private GameObject mCamera;
    private GameObject mPassThrounghEffect;
    private GameObject mGroundBackEffect;

    /// <summary>
    /// Number of candidate points sampled over the sphere for food and props.
    /// </summary>
    private int MN = 250;
    /// <summary>
    /// Every sampled point, before the obstacle filter is applied.
    /// </summary>
    private List<Vector3> mCandyPosition = new List<Vector3>();

    /// <summary>
    /// Sampled points more than 0.9 from every obstacle. Each spawn method copies this list and
    /// then drops the points that are already occupied.
    /// </summary>
    private List<Vector3> mCandySurePosition = new List<Vector3>();

    /// <summary>
    /// Degrees per second at full speed. Update multiplies it by mRotateSpeedRadio (0 to 1) and
    /// Time.deltaTime.
    /// </summary>
    private float mRotateSpeed = 125.99999f;
	
    /// <summary>
    /// Set from the touch's horizontal distance in OnTouch as min(|x| / 210, 1). So x = -105 gives
    /// 0.5, and any |x| of 210 or more gives 1.
    /// </summary>
    private float mRotateSpeedRadio = 1f;

    /// <summary>
    /// Candidate obstacle points from a 30- or 50-point sphere sample.
    /// </summary>
    private List<Vector3> mObstaclePosition = new List<Vector3>();

    //本地摆放障碍物的时候用的
    private List<Vector3> mObstacleCreatePosition = new List<Vector3>();


    //存储占过的位置
    private List<Vector3> mOccupyPosition = new List<Vector3>();

    /// <summary>
    /// Hidden props (coins, rocket, bomb, magnet, pass-through prop) not yet revealed. ShowPorpCoin
    /// removes items as it shows them.
    /// </summary>
    private List<GameObject> mPorpCoin = new List<GameObject>();

    private bool mIsNotGameType1 = true; // 判断游戏类型的

    /// <summary>
    /// Cleared after the first press once food is showing, so the tip image is hidden only once.
    /// </summary>
    private bool mIsShowGameTipe = true;

	/// <summary>
	/// Runs before Start, so the chosen skin is visible before the level is built. The skin index
	/// is reset to 1 only when all five checks pass: not Chinese mode, no weekly, monthly or yearly
	/// subscription, and an index above 9.
	/// </summary>
	void Awake ()
	{
        //点击蛇的区域
        var mClickToStartGameObject =
			GameObject.Find ("GameSceneCanvas/GameSceneParent").GetComponent<DDTouchSingle> ();
        //监听玩家是否更换皮肤 如何更换再载入世界中改变
        DDEvent.AddListener (this, GameEventType.ShowSnakeType_修改蛇的皮肤类型, ShowSnakeType);

        // OnTouch receives every touch reported by the DDTouchSingle on GameSceneParent.
        mClickToStartGameObject.AddCallback (OnTouch);
        if (!GamePref.sInstance.mIsShowChinese && !GamePref.sInstance.WeekSubscription &&
			!GamePref.sInstance.MonthSubscription &&
			!GamePref.sInstance.YearSubscription && GamePref.sInstance.mSkinIndex > 9)
            GamePref.sInstance.mSkinIndex = 1;
        // Applies the current skin once now. Later changes arrive through the listener registered
        // above.
        ShowSnakeType (null);
	}

	// Use this for initialization.
	void Start()
	{
        
        // The food lists live on the shared GamePref instance, so they are emptied here before
        // this level adds its own food.
        GamePref.sInstance.mIsCreateSnakeFood = false;
        GamePref.sInstance.mIsShowSnakeFood = false;
        GamePref.sInstance.mCreateSnakeFood.Clear();
        mPorpCoin.Clear();
        InitEffect();
        mOccupyPosition.Clear();
        // Must be set before any CalualteSphere call below, since every sampled point is scaled by
        // it.
        size = Vector3.Distance(mReferenceBall.transform.position, mCandyParent.transform.position)*100;
        //非第一关生成障碍物。
        if(this.gameObject.name != "GameType1")
        {
            // mIsNotGameType1 stays true only on GameType1 and becomes false here on every other
            // level.
            mIsNotGameType1 = false; // 不是游戏的第一关  
          
            //去衡量一下是生成随机 或是 生成关卡地形
            int obAllType = UnityEngine.Random.Range (0, 2);
            // Above level 5 there is a 50/50 choice, since Range(0, 2) gives 0 or 1: a prefabbed
            // terrain or 4 to 10 random obstacles. Up to level 5, only 3 to 6 random obstacles are
            // made, because the int Range upper bound is exclusive.
            if (GamePref.sInstance.MaxOpenedLevel > 5)//控制起始关卡不生成特殊障碍物
            {
                if (obAllType == 0)//生成地形
                {
                    CreateSpecialObstacle ();
                } else
                {
                    CreateObstacle (UnityEngine.Random.Range (4, 11));
                }
            }
            else
            {
                CreateObstacle (UnityEngine.Random.Range (3, 7));
            }
        }

        // Runs after obstacles so that GetSureCandyPosition can keep food and props away from
        // them.
        CreateSnakeFood();
    }
	
	// Update is called once per frame
	void Update()
    {
        //控制是否可以转动的方法(游戏中蛇运动的控制面板)
        if (GamePref.sInstance.mGameState != GamePref.GameState.GameOver &&
			GamePref.sInstance.mGameState != GamePref.GameState.GameSuccseeed &&
			GamePref.sInstance.mGameState != GamePref.GameState.Throughing)
        {
            //在左侧且点击左侧界面
            if (mIsRotateLeft)
            {
                // Rotates the snake's parent in world space about the axis from the current left
                // rotate point to mPointCenter. At ratio 1 this is about 126 degrees per second.
                mSnakeParent.transform.Rotate (
                    mPointCenter.transform.position - mRotatePointLeft[mRotatePointLeftIndex].transform.position,
					mRotateSpeed * Time.deltaTime * mRotateSpeedRadio, Space.World);
            }
            //在右侧且点击右侧界面
            if (mIsRotateRight)
            {
                // Uses the same axis construction from the right rotate point, but with a negative
                // angle, turning the other way.
                mSnakeParent.transform.Rotate (
                    mPointCenter.transform.position - mRotatePointRight[mRotatePointRightIndex].transform.position,
					-mRotateSpeed * Time.deltaTime * mRotateSpeedRadio, Space.World);
                
            }
        } 
    }


    /// <summary>
    /// Handles one touch in stages that can chain within a single call: a release in StartGame
    /// starts play, PlayGame touches steer, and GameSuccseeed loads the next level. UI hits are
    /// tested at Input.mousePosition, not at the touch position. Because StartGame switches to
    /// PlayGame before the PlayGame block is tested, the starting release also runs the Ended
    /// branch below, which sets mIsRotate and clears turning.
    /// </summary>
    private bool OnTouch (DDTouch touch)
	{
        //游戏开始点击任意位置后
        if (GamePref.sInstance.mGameState == GamePref.GameState.StartGame && touch.Phase == TouchPhase.Ended)
        {
            

            //检测点击的UI
            PointerEventData ped = new PointerEventData (EventSystem.current);
            ped.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(ped, results);
            // This body runs for the first UI hit under the pointer only, so with no hit the touch
            // does nothing. A first hit on the pause button ends handling.
            foreach (var result in results)
            {
                if (result.gameObject.name.Equals ("GameScenePauseBuuton"))
                    return true;
                GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>().SetIsPlayAudio(true);
                // Writes "/" plus mSubCandyNumber into the counter text, replacing the "/0" set
                // when the level was built.
                GameObject.Find("GameSceneCanvas/CandySubCount/CandySubCount").GetComponent<Text>().text = "/" + GamePref.sInstance.mSubCandyNumber;
                ShowPorpCoin();
                // How much food to reveal depends on n = mSubCandyNumber. When round(n/3) is at
                // most 4 it shows round(n/2), otherwise round(n/3). For n = 12, 12/3 = 4, so 6
                // items show. For n = 21, 7 items show.
                if (Mathf.RoundToInt(GamePref.sInstance.mSubCandyNumber/3f) <= 4)
                {
                    GamePref.sInstance.mCanCreateSnakeFoodCount = Mathf.RoundToInt(GamePref.sInstance.mSubCandyNumber / 2f);
                    ShowSnakeFood(GamePref.sInstance.mCanCreateSnakeFoodCount);
                }  else
                {
                    GamePref.sInstance.mCanCreateSnakeFoodCount = Mathf.RoundToInt(GamePref.sInstance.mSubCandyNumber / 3f);
                    ShowSnakeFood(GamePref.sInstance.mCanCreateSnakeFoodCount);
                }
                //打开食物显示
                GamePref.sInstance.mIsCreateSnakeFood = true;
                // Stores the previous state before switching to PlayGame. The PlayGame block below
                // then runs in this same call.
                GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
                GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
                break;
            }
        }

     
        if (GamePref.sInstance.mGameState == GamePref.GameState.PlayGame)
        {
             
            PointerEventData ped = new PointerEventData(EventSystem.current);
            ped.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(ped, results);
            //判断指针按下事件
            if (touch.Phase == TouchPhase.Began)
            {
                foreach (var result in results)
                {
                    // Touches that hit the pause button or either slider are left to those
                    // controls and do not steer.
                    if (result.gameObject.name.Equals("GameScenePauseBuuton") || result.gameObject.name.Equals("Slider") || result.gameObject.name.Equals("Slider (1)"))
                        return true;

                    if (mIsShowGameTipe && GamePref.sInstance.mIsCreateSnakeFood)
                    {
                        // The tip image is hidden on the first steering press, but only once food
                        // has been revealed.
                        GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>().GetTipeImage().SetActive(false);
                        mIsShowGameTipe = false;
                    }

                    // Only the left index is reset on press. Both indices are reset on release.
                    mRotatePointLeftIndex = 0;
                    // A negative touch x turns left, and zero or positive turns right. The two
                    // flags are set as opposites, so Update rotates one way at a time.
                    if (touch.Position.x < 0)
                    {
                        mIsRotateLeft = true;
                        mIsRotateRight = false;
                    }
                    else
                    {
                        mIsRotateLeft = false;
                        mIsRotateRight = true;
                    }

                    // Recomputed on every press and move, so the turn speed follows the finger.
                    mRotateSpeedRadio = Mathf.Min (Mathf.Abs (touch.Position.x) / 210, 1);
                }
            }

            //在按下加载食物方法
            foreach (var result in results)
            {
                if (result.gameObject.name.Equals("GameScenePauseBuuton") || result.gameObject.name.Equals("Slider") || result.gameObject.name.Equals("Slider (1)"))
                    return true;
                // If play is in PlayGame without food revealed, the same reveal as the StartGame
                // path runs here on any touch phase. The state is not changed here.
                if (!GamePref.sInstance.mIsCreateSnakeFood)
                {
                    GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>().SetIsPlayAudio(true);
                    GameObject.Find("GameSceneCanvas/CandySubCount/CandySubCount").GetComponent<Text>().text = "/" + GamePref.sInstance.mSubCandyNumber;
                    ShowPorpCoin();
                    if (Mathf.RoundToInt(GamePref.sInstance.mSubCandyNumber / 3f) <= 4)
                    {
                        GamePref.sInstance.mCanCreateSnakeFoodCount = Mathf.RoundToInt(GamePref.sInstance.mSubCandyNumber / 2f);
                        ShowSnakeFood(GamePref.sInstance.mCanCreateSnakeFoodCount);
                    }
                    else
                    {
                        GamePref.sInstance.mCanCreateSnakeFoodCount = Mathf.RoundToInt(GamePref.sInstance.mSubCandyNumber / 3f);
                        ShowSnakeFood(GamePref.sInstance.mCanCreateSnakeFoodCount);
                    }
                    //打开食物显示
                    GamePref.sInstance.mIsCreateSnakeFood = true;
                    GamePref.sInstance.mHistoryGameState = GamePref.sInstance.mGameState;
                }
            }

            ///移动
            if (touch.Phase == TouchPhase.Moved)
            {

                foreach (var result in results)
                {
                    if (result.gameObject.name.Equals("GameScenePauseBuuton") || result.gameObject.name.Equals("Slider") || result.gameObject.name.Equals("Slider (1)"))
                        return true;

                    // Dragging across x = 0 switches direction mid-drag.
                    mRotatePointLeftIndex = 0;
                    if (touch.Position.x < 0)
                    {
                        mIsRotateLeft = true;
                        mIsRotateRight = false;
                    }
                    else
                    {
                        mIsRotateLeft = false;
                        mIsRotateRight = true;
                    }

                    mRotateSpeedRadio = Mathf.Min (Mathf.Abs (touch.Position.x) / 210, 1);

                }

            }

            //点击完停止转动
            if (touch.Phase == TouchPhase.Ended)
            {

                foreach (var result in results)
                {
                    if (result.gameObject.name.Equals("GameScenePauseBuuton") || result.gameObject.name.Equals("Slider") || result.gameObject.name.Equals("Slider (1)"))
                        return true;

                    // On release, mIsRotate on GamePref is set to true, and both turning flags and
                    // indices are cleared, so Update stops rotating.
                    GamePref.sInstance.mIsRotate = true;
                    mRotatePointLeftIndex = 0;
                    mRotatePointRightIndex = 0;
                    mIsRotateLeft = false;
                    mIsRotateRight = false;
                }
            }
        }

       

        ///游戏成功
        if (GamePref.sInstance.mGameState == GamePref.GameState.GameSuccseeed)
        {
            //如果=true可以进入下关
            if (GamePref.sInstance.mIsShowedSkinTipe || AutoFunction.Instance.IsCanBuySkin()==1)
            {
                // Advances only when the skin tip was already shown or IsCanBuySkin returns 1;
                // otherwise a touch here does nothing. Reloading GameScene builds the next level
                // through Start.
                GamePref.sInstance.MaxOpenedLevel++;
                DDLoadLevel.LoadRoot("GameScene");
            }
        }
        
        // Returns true on every path, including the early returns for the pause button and
        // sliders.
        return true;
    }

    /// <summary>
    /// Spreads aTemp points evenly over a sphere with the golden-angle spiral. y climbs from near
    /// -1 to near 1 in equal steps, the ring radius at each y is sqrt(1 - y²), and each point turns
    /// about 2.4 radians from the last. Each point is scaled by size and set as mTempBall's local
    /// position, so the list holds world positions in the frame of mTempBall's parent. For aTemp =
    /// 250, off = 0.008 and the first y is -0.996.
    /// </summary>
    private List<Vector3> CalualteSphere (float aTemp)
	{
        List<Vector3> aPotinArray = new List<Vector3>();
        //calculate points on sphere
        float inc = Mathf.PI * (3 - Mathf.Sqrt(5));
        float off = 2.0f / aTemp;
        for (int k = 0; k < aTemp; k++)
        {
            float y = k * off - 1 + (off / 2);
            float r = Mathf.Sqrt(1 - y * y);
            float phi = k * inc;
            var zhiyx = new Vector3(Mathf.Cos(phi) * r * size, y * size, Mathf.Sin(phi) * r * size);
            mTempBall.transform.localPosition = zhiyx;
            aPotinArray.Add(mTempBall.transform.position);
        }
        return aPotinArray;
    }

    /// <summary>
    /// 地图最初生成食物体
    /// </summary>
    private void CreateSnakeFood ()
	{
        //创建食物坐标
        mCandyPosition = CalualteSphere (MN);
        //获取最终点的
        mCandySurePosition = GetSureCandyPosition ();
        //生成食物的数量
        int tempRand = UnityEngine.Random.Range (10, 31);
        // Builds the pickups in a fixed order so that each method sees the points used by the ones
        // before: food (10 to 30 items, n stored as mSubCandyNumber), 1 or 2 coins, a rocket
        // except on GameType1, a bomb, a magnet, the pass-through prop and the door. Everything is
        // created hidden at zero scale.
        GamePref.sInstance.mCandyNumber = 0;
        GamePref.sInstance.mSubCandyNumber = tempRand;
        //生成食物方法
        CreateSnakeFood (tempRand);
        //生成金币
        CreateCoin (UnityEngine.Random.Range (1, 3));
        //生成火箭道具第一关不生成
        if (this.gameObject.name != "GameType1")
        {
            CreateRocket();
        }      
        CreateBomb();
        CreateMagnet();

        CreatePassThrounghProp();
        CreatePassThrounghdoor();

        GameObject.Find("GameSceneCanvas/CandySubCount/CandySubCount").GetComponent<Text>().text = "/" + 0;
        GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>().ChangeLevel();
    }

    //随机生成食物
    private void CreateSnakeFood (int aFoodCount)
	{
        // Starts from the obstacle-free points minus every occupied one. List.Contains compares
        // Vector3 values exactly, which matches here because occupied points are copied from this
        // same list.
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < mCandySurePosition.Count; i++)
        {
            tempList.Add(mCandySurePosition[i]);
        }
        if (mOccupyPosition != null && mOccupyPosition.Count > 0)
        {
            for (int q = 0; q < mOccupyPosition.Count; q++)
            {
                if (tempList.Contains(mOccupyPosition[q]))
                {
                    tempList.Remove(mOccupyPosition[q]);
                }
            }
        }
        // Picks aFoodCount distinct points at random. Each chosen point is removed from tempList
        // and recorded in mOccupyPosition.
        for (int i = 0; i < aFoodCount; i++)
        {
	        var count = UnityEngine.Random.Range (0, tempList.Count);
	        var branch = Instantiate (mCandyPrefab);
	        branch.transform.parent = mCandyParent.transform;
	        // Stays at zero scale and inactive until ShowSnakeFood sets scale 1 and activates it.
	        branch.transform.localScale = new Vector3 (0, 0, 0);
	        branch.transform.position = tempList[count];
	        // Turns the item's forward axis toward mPointCenter so it is oriented relative to the
	        // sphere.
	        branch.transform.LookAt (mPointCenter.transform.position, Vector3.up);
            //下次占领的位置
	        mOccupyPosition.Add (tempList[count]);
	        tempList.RemoveAt (count);
	        // mCreateSnakeFood is the pool that ShowSnakeFood draws from and shrinks. The item is
	        // also added to mCreateSnakeGameObjects, which ShowSnakeFood does not touch.
	        GamePref.sInstance.mCreateSnakeFood.Add (branch);
	        GamePref.sInstance.mCreateSnakeGameObjects.Add (branch);
	        branch.SetActive (false);
        }
    }

    //获取最终食物点的方法（障碍物位置到食物点方法）
    private List<Vector3> GetSureCandyPosition ()
	{
        // Keeps a sampled point only if it lies more than 0.9 world units from every obstacle
        // position; the inner loop breaks at the first obstacle within 0.9. With no obstacles, as
        // on GameType1, all MN points are kept. The cost is points times obstacles, for example
        // 250 × 10 distance checks.
        bool tempIsTrue = false;
        List<Vector3> tempList = new List<Vector3>();
        //如果有障碍物
        if (mObstacleCreatePosition.Count > 0)
        {
            for (int i = 0; i < mCandyPosition.Count; i++)
            {
                for (int i1 = 0; i1 < mObstacleCreatePosition.Count; i1++)
                {
                    //判断障碍物xyz距离食物点的距离如果大于0.9就被放入食物列表
                    if (Vector3.Distance (mCandyPosition[i], mObstacleCreatePosition[i1]) > 0.9f)
                    {
                        tempIsTrue = true;
                    }
                    else
                    {
                        tempIsTrue = false;
                        break;
                    }
                }
                if (tempIsTrue)
                {
                    tempList.Add (mCandyPosition[i]);
                }
            }
        }
        //else 添加到tempList里
        else
        {
            for (int i = 0; i < mCandyPosition.Count; i++)
            {
                tempList.Add (mCandyPosition[i]);
            }
        }
        return tempList;
    }

    /// <summary>
    /// Creates the background effect under GameSceneCanvas at local z 880 and keeps it in
    /// mGroundBackEffect for DestoryGroundBackEffect. Start and Resurrection both call it.
    /// </summary>
    public void InitEffect ()
	{
        var branch = Instantiate (mEffect);
        branch.transform.parent = GameObject.Find ("GameSceneCanvas").transform;
        branch.transform.localPosition = new Vector3 (0, 0, 880);
        branch.transform.localScale = new Vector3 (1, 1, 1);
        mGroundBackEffect = branch;
    }

    /// <summary>
    /// Does nothing when no effect is stored. Clearing the field makes a second call a no-op.
    /// </summary>
    public void DestoryGroundBackEffect ()
	{
        if (mGroundBackEffect != null)
        {
            Destroy (mGroundBackEffect);
            mGroundBackEffect = null;
        }
    }
    
    
    //重复游戏
    public void GameResurrection ()
	{
        // Returns the snake to its level start without rebuilding the scene. The parent's rotation
        // is cleared, and the snake goes to local z -170, -220 or -270 on GameType1, 2 or 3 (other
        // names keep its position). The body count is set to 2 and the body rebuilt, turning
        // stops, and the magnet state resets before the success check.
        mSnakeParent.transform.rotation = Quaternion.identity;
        switch (gameObject.name)
        {
          
            case "GameType1":
                mSnake.transform.localPosition = new Vector3 (0f, 0f, -1.7f * 100);
                break;
            //第二关
            case "GameType2":
                mSnake.transform.localPosition = new Vector3 (0f, 0f, -2.2f * 100);
                break;
			case "GameType3":
                mSnake.transform.localPosition = new Vector3 (0f, 0f, -2.7f * 100);
                break;
            default:
                break;
        }
        mSnake.transform.rotation = Quaternion.identity;
        GamePref.sInstance.mSnakeBodyCount = 2;
        mSnakeScript.HideSnakeBody();
        mSnakeScript.ShowSnakeBody();
        mIsRotateLeft = false;
        mIsRotateRight = false;
        mSnakeScript.DestroyMagnetEffectGameObject();
        GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>().InitMagnetEnergy();
        mSnakeScript.CheckIsSuccseeed();
    }

    /// <summary>
    /// 重置游戏场景
    /// </summary>
    public void Resurrection ()
	{
        // Restores the scene objects. It recreates the background effect, re-enables the camera,
        // the obstacle, food and prop parents and the snake's collider, resets scale and rotation,
        // and rebuilds the body using the current body count.
        InitEffect();
        mCamera.SetActive(true);
        mSnakeParent.transform.rotation = Quaternion.identity;
        //不同的关卡蛇的位置也会有所不同
        switch (gameObject.name)
        {
            //第一关
            case "GameType1":
                mSnake.transform.localPosition = new Vector3 (0f, 0f, -1.7f * 100);
                break;
            //第二关
            case "GameType2":
                mSnake.transform.localPosition = new Vector3 (0f, 0f, -2.2f * 100);
                break;
			case "GameType3":
                mSnake.transform.localPosition = new Vector3 (0f, 0f, -2.7f * 100);
                break;
            default:
                break;
        }
        mSnake.transform.rotation = Quaternion.identity;

        mObstacleParent.SetActive(true);
        mCandyParent.SetActive(true);
        mPropParent.SetActive(true);
        mSnakeScript.gameObject.GetComponent<SphereCollider>().enabled = true;

        mSnakeScript.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        GamePref.sInstance.mIsRotate = true;
        mSnakeScript.ChangeSnakeBodyTag();
        mSnakeScript.HideSnakeBody();
        mSnakeScript.ShowSnakeBody();
       

        mIsRotateLeft = false;
        mIsRotateRight = false;
        mShowDoor.SetActive (true);
        // With a body count of 0, the show door is hidden again 0.1 s later; otherwise it stays
        // active.
        if (GamePref.sInstance.mSnakeBodyCount==0)
        {
            this.DelayCall(0.1f,()=> {
                mShowDoor.SetActive(false);
            });
        }
       
        mSnakeScript.CheckIsSuccseeed();
        
    }

    /// <summary>
    /// Activates exactly one skin object. mSkinIndex is 1-based, so index 1 shows mSnakeType[0].
    /// The data argument is not read, which is why Awake can pass null.
    /// </summary>
    public void ShowSnakeType(object data)
	{
        for (int i = 0; i < mSnakeType.Length; i++)
        {
            mSnakeType[i].SetActive(false);
        }
        mSnakeType[GamePref.sInstance.mSkinIndex - 1].SetActive(true);
       
    }


    /// <summary>
    /// Samples 30 candidate points on GameType2 and 50 elsewhere, drops the band near x = 0, then
    /// places obstacles with random prefabs. If the request is at least the number of candidates,
    /// an obstacle goes on every candidate; otherwise aObstacleCount distinct random candidates are
    /// used. Each placed world position goes to mObstacleCreatePosition for the food filter.
    /// </summary>
    private void CreateObstacle(int aObstacleCount)
    {
        // Cleared first so that only this call's obstacles are recorded.
        mObstacleCreatePosition.Clear();
        if (this.gameObject.name == "GameType2")
        {
            mObstaclePosition = CalualteSphere(30);
        } 
        else
        {
            mObstaclePosition = CalualteSphere(50);
        }
        int tempIndex = 0;
        List<Vector3> tempList = GetSureObstaclePosition();
        if (aObstacleCount >= tempList.Count)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                tempIndex = UnityEngine.Random.Range(0, mObstaclePrefab.Length);
                var branch = Instantiate(mObstaclePrefab[tempIndex]);
                branch.transform.parent = mObstacleParent.transform;
                branch.transform.localScale = new Vector3(1, 1, 1);
                branch.transform.position = tempList[i];
                branch.transform.LookAt(mPointCenter.transform.position, Vector3.up);

                mObstacleCreatePosition.Add(branch.transform.position);
            }
        }
        else
        {
            for (int i = 0; i < aObstacleCount; i++)
            {
                int tempRint = UnityEngine.Random.Range(0, tempList.Count);
                tempIndex = UnityEngine.Random.Range(0, mObstaclePrefab.Length);
                var branch = Instantiate (mObstaclePrefab[tempIndex]);
                branch.transform.parent = mObstacleParent.transform;
                branch.transform.localScale = new Vector3 (1, 1, 1);
                branch.transform.position = tempList[tempRint];
                branch.transform.LookAt (mPointCenter.transform.position, Vector3.up);
                tempList.RemoveAt (tempRint);
                mObstacleCreatePosition.Add (branch.transform.position);
            }
        }
    }

    /// <summary>
    /// Returns the sampled points whose world x lies outside the open range (-1, 1). For example, x
    /// = 0.5 is dropped and x = 1 is kept. The loop reads mObstaclePosition and edits only the
    /// copy, so indexes stay valid.
    /// </summary>
    private List<Vector3> GetSureObstaclePosition()
    {
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < mObstaclePosition.Count; i++)
        {
            tempList.Add(mObstaclePosition[i]);
        }
        for (int q = 0; q < mObstaclePosition.Count; q++)
        {
            if (mObstaclePosition[q].x > -1f)
            {
                if (mObstaclePosition[q].x < 1f)
                {
                    if (tempList.Contains(mObstaclePosition[q]))
                    {
                        tempList.Remove(mObstaclePosition[q]);
                    }
                }
            }
        }

        return tempList;
    }

    //创建具有历史事件地形
    private void CreateSpecialObstacle()
    {
        // Instantiates one random terrain prefab at the obstacle parent's origin and copies the
        // positions its SpecialObstacle reports into mObstacleCreatePosition, so food avoids them
        // like ordinary obstacles. With no prefabs assigned, nothing is created and food sees no
        // obstacles.
        if (mSpecialObstaclePrefab!=null&&mSpecialObstaclePrefab.Length>0)
        {
            int tempIndex = UnityEngine.Random.Range(0, mSpecialObstaclePrefab.Length);
            var branch = Instantiate(mSpecialObstaclePrefab[tempIndex]);
            branch.transform.parent = mObstacleParent.transform;
            branch.transform.localScale = new Vector3(1, 1, 1);
            branch.transform.localPosition = new Vector3(0, 0, 0);
            
            List<Vector3> tempList = branch.GetComponent<SpecialObstacle>().GetSpecialObstaclePosition();
            for (int i = 0; i < tempList.Count; i++)
            {
                mObstacleCreatePosition.Add(tempList[i]);
            }
        }
    }


    /// <summary>
    /// Uses the same free-point selection as food: copy mCandySurePosition, drop occupied points,
    /// then pick aCoinCount distinct points. Coins are named "Coin" and queued in mPorpCoin for
    /// ShowPorpCoin.
    /// </summary>
    private void CreateCoin(int aCoinCount)
    {
        List<Vector3> tempList = new List<Vector3>();
        for ( int i = 0; i < mCandySurePosition.Count; i++)
        {
            tempList.Add(mCandySurePosition[i]);
        }
        if (mOccupyPosition!=null && mOccupyPosition.Count > 0)
        {
            for (int q = 0; q < mOccupyPosition.Count; q++)
            {
                if (tempList.Contains(mOccupyPosition[q]))
                {
                    tempList.Remove(mOccupyPosition[q]);
                }
            }
        }
        for (int i = 0; i < aCoinCount; i++)
        {
	        var temCount = UnityEngine.Random.Range (0, tempList.Count);
	        var branch = Instantiate (mCoinPrefab);
	        branch.transform.parent = mPropParent.transform;
	        branch.transform.localScale = new Vector3 (0f, 0f, 0f);
	        branch.transform.position = tempList[temCount];
	        branch.transform.LookAt (mPointCenter.transform.position, Vector3.up);
	        branch.name = "Coin";
	        mPorpCoin.Add (branch);
	        mOccupyPosition.Add (tempList[temCount]);
	        tempList.RemoveAt (temCount);
	        branch.SetActive (false);
        }

    }

    /// <summary>
    /// Places one hidden rocket on a random free point, marks the point occupied and queues it in
    /// mPorpCoin.
    /// </summary>
    private void CreateRocket()
    {
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < mCandySurePosition.Count; i++)
        {
            tempList.Add(mCandySurePosition[i]);
        }
        if (mOccupyPosition!=null && mOccupyPosition.Count > 0)
        {
            for (int q = 0; q < mOccupyPosition.Count; q++)
            {
                if (tempList.Contains(mOccupyPosition[q]))
                {
                    tempList.Remove(mOccupyPosition[q]);
                }
            }
        }
        var temCount = UnityEngine.Random.Range (0, tempList.Count);
        var branch = Instantiate (mRocketPrefab);
        branch.transform.parent = mPropParent.transform;
        branch.transform.localScale = new Vector3 (0, 0, 0);
        branch.transform.position = tempList[temCount];
        branch.transform.LookAt (mPointCenter.transform.position, Vector3.up);
        mPorpCoin.Add (branch);
        mOccupyPosition.Add (tempList[temCount]);
        tempList.RemoveAt (temCount);
        branch.SetActive (false);
    }

    //生成关卡穿越道具
    private void CreatePassThrounghProp()
    {
        // Places one hidden pass-through prop in the same way. ShowPorpCoin adds an extra effect
        // to any revealed prop tagged PassThrounghProp.
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < mCandySurePosition.Count; i++)
        {
            tempList.Add(mCandySurePosition[i]);
        }
        if (mOccupyPosition != null && mOccupyPosition.Count > 0)
        {
            for (int q = 0; q < mOccupyPosition.Count; q++)
            {
                if (tempList.Contains(mOccupyPosition[q]))
                {
                    tempList.Remove(mOccupyPosition[q]);
                }
            }
        }
        var temCount = UnityEngine.Random.Range(0, tempList.Count);
        var branch = Instantiate(mPassThrounghProp);
        branch.transform.parent = mPropParent.transform;
        branch.transform.localScale = new Vector3(0, 0, 0);
        branch.transform.position = tempList[temCount];
        branch.transform.LookAt(mPointCenter.transform.position, Vector3.up);
        mPorpCoin.Add(branch);
        mOccupyPosition.Add(tempList[temCount]);
        tempList.RemoveAt(temCount);
        branch.SetActive(false);
    }

    //生成炸弹道具
    private void CreateBomb()
    {
        // Places one hidden bomb and queues it in the same way as the rocket.
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < mCandySurePosition.Count; i++)
        {
            tempList.Add(mCandySurePosition[i]);
        }
        if (mOccupyPosition != null && mOccupyPosition.Count > 0)
        {
            for (int q = 0; q < mOccupyPosition.Count; q++)
            {
                if (tempList.Contains(mOccupyPosition[q]))
                {
                    tempList.Remove(mOccupyPosition[q]);
                }
            }
        }
        var temCount = UnityEngine.Random.Range(0, tempList.Count);
        var branch = Instantiate(mBombPrefasb);
        branch.transform.parent = mPropParent.transform;
        branch.transform.localScale = new Vector3(0, 0, 0);
        branch.transform.position = tempList[temCount];
        branch.transform.LookAt(mPointCenter.transform.position, Vector3.up);
        mPorpCoin.Add(branch);
        mOccupyPosition.Add(tempList[temCount]);
        tempList.RemoveAt(temCount);
        branch.SetActive(false);
    }

    //生成磁铁道具
    private void CreateMagnet()
    {
        // Places one hidden magnet and queues it in the same way as the rocket.
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < mCandySurePosition.Count; i++)
        {
            tempList.Add(mCandySurePosition[i]);
        }
        if (mOccupyPosition != null && mOccupyPosition.Count > 0)
        {
            for (int q = 0; q < mOccupyPosition.Count; q++)
            {
                if (tempList.Contains(mOccupyPosition[q]))
                {
                    tempList.Remove(mOccupyPosition[q]);
                }
            }
        }
        var temCount = UnityEngine.Random.Range(0, tempList.Count);
        var branch = Instantiate(mMagnetPrefab);
        branch.transform.parent = mPropParent.transform;
        branch.transform.localScale = new Vector3(0, 0, 0);
        branch.transform.position = tempList[temCount];
        branch.transform.LookAt(mPointCenter.transform.position, Vector3.up);
        mPorpCoin.Add(branch);
        mOccupyPosition.Add(tempList[temCount]);
        tempList.RemoveAt(temCount);
        branch.SetActive(false);
    }



    /// <summary>
    /// 删除被占的位置
    /// </summary>
    public void DeleteOccupyPosition(GameObject go)
    {
        // Frees the point under go's current position so that later spawns can reuse it. The match
        // is exact on all three coordinates, so it succeeds only while the object still sits at
        // its spawn point.
        if (mOccupyPosition !=null && mOccupyPosition.Count > 0)
        {
            if (mOccupyPosition.Contains(go.transform.position))
            {
                mOccupyPosition.Remove(go.transform.position);
            }
        }
        else
        {
            mOccupyPosition.Clear();
        }
    }

    /// <summary>
    /// Accessors for the three spawn parents that Resurrection reactivates.
    /// </summary>
    public GameObject GetCandyParent()
    {
        return mCandyParent;
    }
    public GameObject GetObstacleParent()
    {
        return mObstacleParent;
    }
    public GameObject GetPropParent()
    {
        return mPropParent;
    }
    /// <summary>
    /// 生成穿越门
    /// </summary>
    private void CreatePassThrounghdoor()
    {
        // Places the hidden door on a free point, parented to mCandyParent's parent. It is kept in
        // mThrounghdoor instead of mPorpCoin, so ShowPorpCoin never reveals it.
        List<Vector3> tempList = new List<Vector3>();
        for (int i = 0; i < mCandySurePosition.Count; i++)
        {
            tempList.Add(mCandySurePosition[i]);
        }
        if (mOccupyPosition != null && mOccupyPosition.Count > 0)
        {
            for (int q = 0; q < mOccupyPosition.Count; q++)
            {
                if (tempList.Contains(mOccupyPosition[q]))
                {
                    tempList.Remove(mOccupyPosition[q]);
                }
            }
        }
        var temCount = UnityEngine.Random.Range(0, tempList.Count);
        var branch = Instantiate(mPassThrounghdoor);
        branch.transform.parent = mCandyParent.transform.parent.transform;
        branch.transform.localScale = new Vector3(0, 0, 0);
        branch.transform.position = tempList[temCount];
        branch.transform.LookAt(mPointCenter.transform.position, Vector3.up);
        branch.name = "door";
        mThrounghdoor = branch;
        tempList.RemoveAt(temCount);
        mOccupyPosition.Add(branch.transform.position);
        branch.SetActive(false);
    }


    public GameObject GetShowDoor()
    {
        return mShowDoor;
    }

    /// <summary>
    /// Reveals the door at double scale with a sound, a light effect destroyed after 1 s, and a 0.5
    /// s camera shake whose per-axis strength is a random integer from -20 to 19. After 1 s the
    /// door's child effect starts and its SphereCollider is enabled. Does nothing if no door was
    /// made.
    /// </summary>
    public void ShowThrounghEffect()
    {
        if (mThrounghdoor != null)
        {
            GamePool.SpawnPlayAudio_落雷的声音(this);
            mThrounghdoor.SetActive(true);
            mThrounghdoor.transform.localScale = new Vector3(2, 2, 2);
            var tempMPassThrounghPropEffectLinght = Instantiate(mPassThrounghPropEffectLinght);
            tempMPassThrounghPropEffectLinght.transform.parent = mThrounghdoor.transform;
            tempMPassThrounghPropEffectLinght.transform.localPosition = new Vector3(0, 0, 0);
            tempMPassThrounghPropEffectLinght.transform.localScale = new Vector3(1, 1, 1);
            tempMPassThrounghPropEffectLinght.transform.rotation = mThrounghdoor.transform.rotation;
            Destroy(tempMPassThrounghPropEffectLinght , 1f);
            this.DelayCall(1f,()=> {
                mThrounghdoor.GetComponent<PassThrounghController>().ShowChilderEffect();
                mThrounghdoor.GetComponent<SphereCollider>().enabled = true;
            });
            mCamera.transform.DOShakePosition(0.5f, new Vector3(UnityEngine.Random.Range(-20, 20), UnityEngine.Random.Range(-20, 20), UnityEngine.Random.Range(-20, 20)), 10, 90f, false);
             
        }

    }

    /// <summary>
    /// Both door accessors pass through to the door's PassThrounghController and read mThrounghdoor
    /// directly, so CreatePassThrounghdoor must have run first.
    /// </summary>
    public GameObject ShowThrounghdoor()
    {
        return mThrounghdoor.GetComponent<PassThrounghController>().ShowChilderDoor();
    }

    public GameObject ShowThrounghdoor1()
    {
        return mThrounghdoor.GetComponent<PassThrounghController>().ShowDoor();
    }

    /// <summary>
    /// Reveals queued props. With more than 3 queued, it shows 1 to 3 random ones and removes them,
    /// leaving the rest for later calls; with 3 or fewer, it shows all and empties the queue. For
    /// example, with 5 queued, Range(1, 4) might give 2, so two are shown and 3 remain. A shown
    /// prop tagged PassThrounghProp also gets an effect child at local (1, 0, 5), scale 100, turned
    /// -90 degrees about X.
    /// </summary>
    public void ShowPorpCoin()
    {
        if (mPorpCoin != null && mPorpCoin.Count > 0)
        {
            if (mPorpCoin.Count > 3)
            {
                int tempCount = UnityEngine.Random.Range(1, 4);
                for (int i = 0; i < tempCount; i++)
                {
                    int tempIndex = UnityEngine.Random.Range(0, mPorpCoin.Count);
                    mPorpCoin[tempIndex].SetActive(true);
                    mPorpCoin[tempIndex].transform.localScale = new Vector3(1, 1, 1);
                    if (mPorpCoin[tempIndex].tag == "PassThrounghProp")
                    {
                        var tempPassThrounghPropEffect = Instantiate(mPassThrounghPropEffect);
                        tempPassThrounghPropEffect.transform.parent = mPorpCoin[tempIndex].transform;
                        tempPassThrounghPropEffect.transform.localPosition = new Vector3(1f, 0f, 5f);
                        tempPassThrounghPropEffect.transform.localScale = new Vector3(100f, 100f, 100f);
                        tempPassThrounghPropEffect.transform.rotation = mPorpCoin[tempIndex].transform.rotation;
                        tempPassThrounghPropEffect.transform.Rotate(new Vector3(-90, 0, 0));
                    }
                   
                    mPorpCoin.RemoveAt(tempIndex);
                }
            }
            else
            {
                for ( int i = 0; i < mPorpCoin.Count; i++)
                {
                    mPorpCoin[i].SetActive(true);
                    mPorpCoin[i].transform.localScale = new Vector3(1, 1, 1);
                    if (mPorpCoin[i].tag == "PassThrounghProp")
                    {
                        var tempPassThrounghPropEffect = Instantiate(mPassThrounghPropEffect);
                        tempPassThrounghPropEffect.transform.parent = mPorpCoin[i].transform;
                        tempPassThrounghPropEffect.transform.localPosition = new Vector3(1f, 0f, 5f);
                        tempPassThrounghPropEffect.transform.localScale = new Vector3(100f, 100f, 100f);
                        tempPassThrounghPropEffect.transform.rotation = mPorpCoin[i].transform.rotation;
                        tempPassThrounghPropEffect.transform.Rotate(new Vector3(-90, 0, 0));
                    }

                }
                mPorpCoin.Clear();
            }
        }
    }


    /// <summary>
    /// 显示几块食物
    /// </summary>
    public void ShowSnakeFood(int aNumber)
    {
        // Reveals aNumber random items from the hidden-food pool and removes them from it. If the
        // pool holds fewer than aNumber, nothing is shown: 5 left and 6 asked shows none. Each
        // shown item gets scale 1 and starts its CandyController animation.
        if (GamePref.sInstance.mCreateSnakeFood.Count >= aNumber)
        {
            for (int i = 0; i < aNumber; i++)
            {
                int tempCount = UnityEngine.Random.Range(0, GamePref.sInstance.mCreateSnakeFood.Count);
                GamePref.sInstance.mCreateSnakeFood[tempCount].SetActive(true);
                GamePref.sInstance.mCreateSnakeFood[tempCount].transform.localScale = new Vector3(1, 1, 1);
                GamePref.sInstance.mCreateSnakeFood[tempCount].GetComponent<CandyController>().StartPlayAnimation();
                GamePref.sInstance.mCreateSnakeFood.RemoveAt(tempCount);
            }
        }
    }

   
    /// <summary>
    /// 设置左右转动状态
    /// </summary>
    public void SetIsRotate(bool aIsRotate)
    {
        // Passing false stops turning in both directions. Passing true sets both flags, so Update
        // applies both rotations each frame.
        mIsRotateLeft = aIsRotate;
        mIsRotateRight = aIsRotate;
    }

    /// <summary>
    /// As set in Start, this is true only on the level named GameType1.
    /// </summary>
    public bool GetIsNotGameType1()
    {
        return mIsNotGameType1;
    }

}
