using DG.Tweening;
using UnityEngine;

/// <summary>
/// One obstacle of the bonus stage. Its height, the z scale, pulses in a loop with tween id 200,
/// which the freeze prop pauses; the press prop flattens it for a while.
/// </summary>
public class Obstacles : MonoBehaviour
{
    private Vector3 mScale;

    void Awake()
    {
        mScale = transform.localScale;
    }

    internal void PressDoTween()
    {
        DOTween.Kill(transform);
        transform.DOScale(new Vector3(mScale.x, mScale.y, mScale.z * 0.1f), 0.5f);
    }

    internal void ReStartZScaleDoTween()
    {
        DOTween.Kill(transform);
        transform.localScale = mScale;
        transform.DOScale(new Vector3(mScale.x, mScale.y, mScale.z * 0.5f), 1f).SetLoops(-1, LoopType.Yoyo).SetId(200);
    }
}
