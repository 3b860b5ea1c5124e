/*
 * Shakes this object's position in an endless DOTween loop.
 */
using UnityEngine;
using DG.Tweening;

public class ModelAnimation : MonoBehaviour {


    void Start () {
        this.transform.DOShakePosition(2f, 3f, 3, 30f).SetLoops(-1);
	}
	
	void Update () {
		
	}
}
