/*
 * Hands out four serialized child objects by fixed array slot: slot 0 is switched on directly,
 * while slots 1 to 3 are returned to callers.
 */
using UnityEngine;

public class PassThrounghController : MonoBehaviour {

    [SerializeField]
    private GameObject[] mChilderGameObject;

	void Start () {
		
	}
	
	void Update () {
		
	}

    public void ShowChilderEffect() {
        mChilderGameObject[0].SetActive(true);
    }

    public GameObject ShowChilderDoor() {
        return mChilderGameObject[1];
    }

    public GameObject ShowDoor() {
        return mChilderGameObject[2];
    }

    public GameObject GetTipeArrow() {
        return mChilderGameObject[3];
    }
}
