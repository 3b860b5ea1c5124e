/*
 * Holds an obstacle's explosion effect, spawn point and randomly picked material, which
 * RocketController reads when a rocket hits. On Start it subscribes to the success-event and tints
 * mObstacles with one of mMaterials. When the event fires, this object hides itself and spawns a
 * random success effect at mPosition, scaled to 20 and given its parent's layer.
 */
using UnityEngine;

public class RocketEffect : MonoBehaviour {

    [SerializeField]
    private GameObject mRocketEffect;

    [SerializeField]
    private GameObject[] mSuccseeEffect;

    [SerializeField]
    private Transform mPosition;

    [SerializeField]
    private Material[] mMaterials;

    private Material mUseMaterial;

    [SerializeField]
    private GameObject mObstacles;

    public float mRocketEffectScale = 1f;

    private void Start() {

        RENLAVO.DDEvent.AddListener(this, GameEventType.ShowSuccseeObstacleEffect_显示成功时的障碍的效果, ShowSuccseeObstacleEffect);

        SetMaterials();
    }

    void Update() {

    }

    public GameObject GetRocketEffect() {

        return mRocketEffect;

    }

    public Transform GetPosition() {

        return mPosition;
    }

    void SetMaterials() {

        if (mObstacles != null && mMaterials != null && mMaterials.Length > 0) {

            // Integer Range excludes the upper bound, so with 3 materials the index is 0, 1 or 2.
            int index = UnityEngine.Random.Range(0, mMaterials.Length);

            mObstacles.GetComponent<Renderer>().material = mMaterials[index];

            mUseMaterial = mMaterials[index];
        }
    }

    public Material GetShowMaterial() {

        return mUseMaterial;
    }

    public void ShowSuccseeObstacleEffect(object data) {

        Vector3 pos = mPosition.position;

        this.gameObject.SetActive(false);

        if (mSuccseeEffect != null && mPosition != null) {

            GameObject effect = Instantiate(mSuccseeEffect[Random.Range(0, mSuccseeEffect.Length)]);

            // Parented beside this object, so the effect stays visible after this object was
            // deactivated above.
            effect.transform.parent = this.transform.parent.transform;
            effect.transform.position = pos;
            effect.transform.localScale = new Vector3(20, 20, 20);
            effect.ddexSetLayer把父Layer赋给本对象及其子孙();
        }
    }
}
