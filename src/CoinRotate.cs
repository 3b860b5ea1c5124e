/*
 * Objects named Candy bob along local Z forever. Objects named Coin spin about Z at mRotateSpeed
 * degrees per second.
 */
using DG.Tweening;
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
    #region 字段:
    public float mRotateSpeed;
    #endregion

    #region 方法

    #region 生命周期:
    void Start()
    {
        if (name.Equals("Candy"))
        {
            // The offset is a whole 4 to 10 units toward -Z.
            transform.DOLocalMoveZ(-Random.Range(4, 11), Random.Range(0f, 2f), false).SetLoops(-1, LoopType.Yoyo);
        }
    }

    void Update()
    {
        if (name.Equals("Coin"))
        {
            transform.Rotate(new Vector3(0, 0, mRotateSpeed * Time.deltaTime));
        }
    }
    #endregion 

    #endregion


}
