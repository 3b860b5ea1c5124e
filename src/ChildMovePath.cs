using DG.Tweening;
using UnityEngine;

public class ChildMovePath : MonoBehaviour
{
    [SerializeField]
    private Transform[] mMoveToPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 移动到某个位置
    /// </summary>
    /// <param name="aIndex">位置的下标</param>
    /// <param name="aTime">移动时间</param>
    public void MoveToTargetPosition(int aIndex, float aTime)
    {
        // Tweens localPosition to the target's localPosition, so mover and targets should share a
        // parent.
        transform.DOLocalMove(mMoveToPosition[aIndex].localPosition, aTime);
    }
}
