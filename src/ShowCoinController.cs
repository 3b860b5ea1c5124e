/*
 * One script serves two objects told apart by name. "ShowCoinEffect" spins about its z axis each
 * frame while its parent flies to the canvas coin icon in half a second and is then destroyed.
 * "Coin", once SetIsDestroy(true) was called, spawns mShowCoin under a second canvas when it is
 * destroyed.
 */
using UnityEngine;
using DG.Tweening;



public class ShowCoinController : MonoBehaviour {

    public float mRotateSpeed = 0;

    private Vector3 mTargetPosition;

    [SerializeField]
    private GameObject mShowCoin;

    private bool mIsDestroy = false;

    void Start() {
        if (this.gameObject.name == "ShowCoinEffect") {

            mTargetPosition = GameObject.Find("GameSceneCanvas/GameSceneCoinIcon").transform.position;

            this.transform.parent.gameObject.transform.DOMove(new Vector3(mTargetPosition.x, mTargetPosition.y, mTargetPosition.z), 0.5f).OnComplete(() => { Destroy(this.transform.parent.gameObject); });
        }
    }

    void Update() {

        if (this.gameObject.name == "ShowCoinEffect") {
            this.transform.Rotate(new Vector3(0, 0, mRotateSpeed * Time.deltaTime));
        }
    }

    void OnDestroy() {

        if (mIsDestroy && this.gameObject.name == "Coin") {
            CreateShowCoin();
        }

    }

    void CreateShowCoin() {

        GameObject coin = Instantiate(mShowCoin);
        coin.transform.parent = GameObject.Find("GameSceneCanvas (1)").transform;
        coin.transform.localScale = new Vector3(1, 1, 1);
        // Placed 37 units up from the canvas's origin in local space, at unit scale.
        coin.transform.localPosition = new Vector3(0, 37, 0);
    }

    public void SetIsDestroy(bool aIsDestroy) {
        mIsDestroy = aIsDestroy;
    }
}
