/*
 * Spins a child object about its own Y axis once rotation is switched on, and scales the attached
 * sphere collider's radius up or down threefold when the enlarge or narrow events arrive, which
 * are registered in Start.
 */
using RENLAVO;
using UnityEngine;

public class CoinController : MonoBehaviour
{
    [SerializeField]
    private GameObject mChildGameObject;

    private bool mIsRotate;
    public float mRotateSpeed;

    // Start is called before the first frame update
    void Start()
    {
        DDEvent.AddListener(this, GameEventType.EnlargeCoinTrigger_放大触发器, EnlargeCoinTrigger);
        DDEvent.AddListener(this, GameEventType.NarrowCoinTrigger_缩小触发器, NarrowCoinTrigger);
    }

    // Update is called once per frame
    void Update()
    {
        if (mIsRotate)
        {
            // Scaling by deltaTime makes mRotateSpeed degrees per second: 90 gives a quarter turn
            // each second at any frame rate.
            mChildGameObject.transform.Rotate(new Vector3(0, mRotateSpeed * Time.deltaTime, 0));
        }
    }

    /// <summary>
    /// 放大3倍
    /// </summary>
    /// <param name="aData"></param>
    public void EnlargeCoinTrigger(object aData)
    {
        float radius = GetComponent<SphereCollider>().radius;
        // Each call multiplies the current radius, so 0.5 becomes 1.5, then 4.5.
        GetComponent<SphereCollider>().radius = radius * 3f;
    }

    /// <summary>
    /// 缩小3倍
    /// </summary>
    /// <param name="aData"></param>
    public void NarrowCoinTrigger(object aData)
    {
        float radius = GetComponent<SphereCollider>().radius;
        GetComponent<SphereCollider>().radius = radius / 3f;
    }

    public void SetIsRotate()
    {
        mIsRotate = true;
    }

    public GameObject GetChildGameObject()
    {
        return mChildGameObject;
    }
}
