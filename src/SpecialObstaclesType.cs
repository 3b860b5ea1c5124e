using DG.Tweening;
using UnityEngine;

/// <summary>
/// One of the preset layouts of the bonus stage. Its obstacles are its direct children, in
/// order; the whole layout turns about z in a loop with tween id 100, and its obstacles pulse.
/// </summary>
public class SpecialObstaclesType : MonoBehaviour
{
    /// <summary>
    /// Seconds for one full turn.
    /// </summary>
    [SerializeField]
    private float mRotateTime = 10;

    /// <summary>
    /// Kept from Awake, so an obstacle destroyed later leaves a null at its index.
    /// </summary>
    private GameObject[] mChildObstacles;

    void Awake()
    {
        mChildObstacles = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            mChildObstacles[i] = transform.GetChild(i).gameObject;
        }
    }

    void Start()
    {
        SetIsRoate(true);
        ReStartZScaleDoTween();
    }

    public GameObject[] getchildObstacles()
    {
        return mChildObstacles;
    }

    /// <summary>
    /// Stops the turning, or starts it again from the current angle.
    /// </summary>
    public void SetIsRoate(bool aIsRoate)
    {
        DOTween.Kill(transform);
        if (aIsRoate)
        {
            transform.DOLocalRotate(transform.localEulerAngles + new Vector3(0, 0, 360), mRotateTime, RotateMode.FastBeyond360)
                .SetEase(Ease.Linear).SetLoops(-1).SetId(100);
        }
    }

    public void PressDoTween()
    {
        foreach (Obstacles tempObstacle in GetComponentsInChildren<Obstacles>())
        {
            tempObstacle.PressDoTween();
        }
    }

    public void ReStartZScaleDoTween()
    {
        foreach (Obstacles tempObstacle in GetComponentsInChildren<Obstacles>())
        {
            tempObstacle.ReStartZScaleDoTween();
        }
    }
}
