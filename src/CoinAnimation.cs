/*
 * Turns to -30° on Y in 1 s, then swings to +30° and back forever, 2 s per leg.
 */
using DG.Tweening;
using UnityEngine;

public class CoinAnimation : MonoBehaviour
{

    void Start()
    {
        transform.DORotate(new Vector3(0, -30, 0), 1).OnComplete(
                       () => transform.DORotate(new Vector3(0, 30, 0), 2).SetLoops(-1, LoopType.Yoyo));


    }


    void Update()
    {

    }
}
