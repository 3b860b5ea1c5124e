/*
 * Makes one body segment follow the segment ahead of it, with segment "0" following the head's
 * parent. The segment moves only while it is farther than mMaxDis from its target. The first time
 * that happens it is revealed: scaled to 1 outside the start animation, and tagged "SnakeBody" if
 * untagged. When the last counted segment appears, the show door is hidden, and during the start
 * animation rotation is stopped. Movement is a Slerp step toward the target, slowed to 60 % when
 * rotation is off, and skipped on long frames. The visible skin follows the shared skin index and
 * is updated by event.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using RENLAVO;


public class SnakeBodyMoveController : MonoBehaviour
{

    [SerializeField]
    Snake mSnake;                       //蛇头的指针

    /// <summary>
    /// Taken from the snake's distance list by this segment's index. The segment stays still until
    /// its target is farther away than this.
    /// </summary>
    float mMaxDis;                    //当前身体节点和上一个身体的节点的最大距离
    public GameObject mFollowGameObject;              //当前身体节点需要跟随的节点
    public float mSpeed = 5;

    [SerializeField]
    GameObject[] mSnakeType;
    [SerializeField]  
    GameObject mPointCenter;
    [SerializeField]
    GameObject mRotateGameObject;


    [SerializeField]
    GameObject mShowSnakeType;

    public bool mIsShowSnake;
    float mtempSpeed;                       //临时速度


    void Awake()
    {
        RENLAVO.DDEvent.AddListener(this, GameEventType.ShowSnakeType_修改蛇的皮肤类型, ShowSnakeType);
    }
 

    void Start()
    {
        //1,显示不同类型的蛇
        ShowSnakeType(null);

        //2,获取跟随节点和当前的跟随距离
        Init();

        mtempSpeed = mSpeed;
  
    }


    void Update()
    {
        //蛇死亡后的设置
        if (GamePref.sInstance.mGameState != GamePref.GameState.GameOver)
        {
            //1,计算当前的距离，如果当前距离到达设置的最大距离则开始显示内部的蛇(移动到距离的时候就展示蛇)
            if (Vector3.Distance(mFollowGameObject.transform.position, transform.position) > mMaxDis)
            {
                //判断是否是显示的第一个，如果是则显示
                if (mIsShowSnake == false)
                {
                    // The object's name must be a whole number, or int.Parse throws.
                    int mBodyIndex = int.Parse(this.name);

                    //显示出门
                    if (mBodyIndex == GamePref.sInstance.mSnakeBodyCount - 1)
                    {
                        // The door is hidden once the last counted segment has come out.
                        mSnake.GetController().GetComponent<GameController>().GetShowDoor().SetActive(false);
                        #region 开场的时候，如果末端蛇体已经出来了，就停止旋转
                        if (GamePref.sInstance.mGameState == GamePref.GameState.StartSuccseeed)
                        {
                            GamePref.sInstance.mIsRotate = false;
                        }
                        #endregion
                    }

                    // During the start animation the scale is left as it is.
                    if(GamePref.sInstance.mGameState != GamePref.GameState.StartSuccseeed){
                        transform.localScale = new Vector3(1, 1, 1);
                    }

                    //这个值要放在out外面，这样休息判断起来比较精确
                    mIsShowSnake = true;

                    if (this.gameObject.tag == "Untagged")
                    {
                        this.gameObject.tag = "SnakeBody";
                    }

                }


                // Frames of 0.05 s or longer skip the step. Otherwise one long frame would move
                // the segment by a large fraction, for example 0.1 × 5 = 0.5 of the way.
                if (Time.deltaTime < 0.05f)
                {
                    if (GamePref.sInstance.mIsRotate)
                    {
                        // Vector3.Slerp treats both positions as directions from the world origin
                        // and blends their lengths linearly. The step fraction is deltaTime ×
                        // mSpeed, for example 0.016 × 5 = 0.08.
                        transform.position = Vector3.Slerp(transform.position, mFollowGameObject.transform.position, Time.deltaTime * mSpeed);
                    }
                    else {
                        transform.position = Vector3.Slerp(transform.position, mFollowGameObject.transform.position, Time.deltaTime * mSpeed * 0.6f);
                    }
                }
       

                // While the segment is out of range, it copies the shared rotation object's
                // rotation each frame.
                transform.rotation = mRotateGameObject.transform.rotation;


            }
        }

    }

   //初始化数据
    void Init()
    {
        // Segment "0" follows the head's parent at distance entry 0. Segment n follows body entry
        // n − 1, so the body list must hold that entry.
        List<float> mSankeDis = mSnake.GetSnakeDis();                             //蛇的距离集合
        List<float> mTempDis = new List<float>();

        int mDisCount = mSankeDis.Count;

        List<GameObject> mSnakeGameObjects = mSnake.GetSnakeBody();

        for (int i = 0; i < mSankeDis.Count; i++)
        {
            mTempDis.Add(mSankeDis[i]);
        }


        //计算了身体距离
        if (this.name == "0")
        {
            //设置这个第一个蛇头第一次需要跟随的节点
            mFollowGameObject = mSnake.gameObject.transform.parent.gameObject;            //蛇头的GamemObject
            mMaxDis = mTempDis[0];
        }
        else
        {
            int mIndex = int.Parse(this.gameObject.name);
            // Indices past the distance list reuse its last entry. For example, with 3 distances,
            // index 5 uses mTempDis[2].
            if (mIndex > mDisCount - 1)
            {
                mMaxDis = mTempDis[mDisCount - 1];
            }
            else
            {
                mMaxDis = mTempDis[mIndex];
            }
            mFollowGameObject = mSnakeGameObjects[mIndex - 1];
        }
    }


    #region 修改蛇的皮肤类型
    /// <summary>
    /// 修改了蛇的皮肤类型
    /// </summary>
    public void ShowSnakeType(object data)
    {
        // Besides switching the visible model, this records it so GetShowSnakeType returns the
        // skin now showing.
        for (int i = 0; i < mSnakeType.Length; i++)
        {
            mSnakeType[i].SetActive(false);
        }


        mSnakeType[GamePref.sInstance.mSkinIndex - 1].SetActive(true);
        mShowSnakeType = mSnakeType[GamePref.sInstance.mSkinIndex - 1];
    }
    #endregion


    #region 获取当前的蛇的类型
    /// <summary>
    /// 获取当前的蛇的类型.
    /// </summary>
    public GameObject GetShowSnakeType() {
        return mShowSnakeType;
    }
    #endregion



    #region 回弹动画。增加美感

    /// <summary>
    /// 回弹动画效果
    /// </summary>
    public void BackAnimation() {
        //0.1秒后操作第一个球

        this.DelayCall(0.1f, () => {
            
            // After 0.1 s, the segment tweens back to scale 1 over 0.1 s. Id 200 groups these
            // tweens for DOTween calls made by id.
            transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.1f).SetId<Tweener>(200);
        });
    
    }
    #endregion
}
