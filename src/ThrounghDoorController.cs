/*
 * Stores a single flag saying whether the door's trigger should be used; DestroyBomb turns it on,
 * and readers query it through GetIsUseTrigger.
 */
using RENLAVO;
using UnityEngine;

public class ThrounghDoorController : MonoBehaviour
{
    private bool mIsUseTrigger;

    void Start()
    {
    }
    void Update()
    {
    }

    /// <summary>
    /// 是否调用触发器
    /// </summary>
    /// <returns></returns>
    public bool GetIsUseTrigger()
    {
        return mIsUseTrigger;
    }

    /// <summary>
    /// 是否调用触发器
    /// </summary>
    /// <param name="aIsUseTrigger"></param>
    public void SetIsUseTrigger(bool aIsUseTrigger)
    {
        mIsUseTrigger = aIsUseTrigger;
    }
}
