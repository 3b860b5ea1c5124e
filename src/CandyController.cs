using RENLAVO;
using DG.Tweening;
using UnityEngine;

public class CandyController : MonoBehaviour
{
    #region 字段

    //红糖果爆炸的特效:
    [SerializeField]
    private GameObject mCandyEffect;

    /// <summary>
    /// 是否摧毁:
    /// </summary>
    private bool mIsDestroy;

    /// <summary>
    /// 糖果组父物体:
    /// </summary>
    private GameObject mCandyParent;

    /// <summary>
    /// 是否是刷新后的触发器:
    /// </summary>
    private bool mIsEnlargeTrigger;

    /// <summary>
    /// 触发器的半径:
    /// </summary>
    private float mTriggerRadius;

    #endregion

    #region 方法
    #region 脚本声明周期

    private void Awake()
    {
        // The listeners are registered in Awake, and the radius baseline is read with them: a candy
        // hidden right after it is made gets the events before its Start.
        // This is the base radius that the enlarge and narrow guards compare against.
        mTriggerRadius = GetComponent<SphereCollider>().radius;
        DDEvent.AddListener(this, GameEventType.EnlargeTrigger_放大触发器, EnlargeTrigger);
        DDEvent.AddListener(this, GameEventType.NarrowTrigger_缩小触发器, NarrowTrigger);

    }

    void Start()
    {
        // An object with this exact name must exist, or OnDestroy fails when it spawns the effect.
        mCandyParent = GameObject.Find("GameSceneCanvas (1)");
    }


    void Update()
    {

    }

    #endregion

    #region 自定义

    public void EnlargeTrigger(object data)
    {
        mIsEnlargeTrigger = true;
        float mRaduis = GetComponent<SphereCollider>().radius;
        // The guard stops a repeated enlarge from compounding. With base 1, the first event makes
        // it 7, and a second sees 7 and leaves it.
        if (mRaduis < mTriggerRadius * 1.5f)//一开始,手还没出来,触发器已经放大1.5倍:
            GetComponent<SphereCollider>().radius = mRaduis * 7;

    }
    public void NarrowTrigger(object data)
    {
        mIsEnlargeTrigger = false;
        float mRaduis = GetComponent<SphereCollider>().radius;
        // Dividing by 7 undoes one enlarge: with base 1, 7 becomes 1. A radius not enlarged is left
        // as it is.
        if (mRaduis > mTriggerRadius * 1.5f)
            GetComponent<SphereCollider>().radius = mRaduis / 7;
    }
    /// <summary>
    /// 执行糖果爆炸的特效
    /// </summary>
    private void OnDestroy()
    {
        // The effect spawns only after SetIsDestroy(true). Any other destruction spawns nothing.
        if (mIsDestroy)
        {
            GameObject mGameObject = Instantiate(mCandyEffect);
            mGameObject.transform.parent = mCandyParent.transform;
            mGameObject.transform.localScale = new Vector3(1, 1, 1);
            mGameObject.transform.Rotate(90, 0, 0);
            // The effect is placed at a fixed spot in mCandyParent, not where this candy was.
            mGameObject.transform.localPosition = new Vector3(0f, 18.4f, -174f);
        }

    }

    /// <summary>
    /// 设置摧毁的值
    /// </summary>
    public void SetIsDestroy(bool aIsDestroy)
    {
        mIsDestroy = aIsDestroy;
    }
    public void StartPlayAnimation()
    {
        // A random 0 to 1 s delay keeps the candies from animating in step.
        float mTime = Random.Range(0, 1f);
        this.DelayCall(mTime, () =>
        {
            GetComponent<Animator>().enabled = true;
        });
    }
    /// <summary>
    /// 获取是否进入触发器的值
    /// </summary>
    public bool GetIsEnlargeTrigger()
    {
        return mIsEnlargeTrigger;
    }
    #endregion

    #endregion
}
