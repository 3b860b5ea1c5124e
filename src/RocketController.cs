/*
 * Moves a rocket around a center object once InitData supplies the orbit settings, and handles its
 * trigger hits. Hitting a "RocketWall" hides both the rocket and the wall. Hitting an "Obstacle"
 * plays a sound, hides the obstacle and spawns a copy of its explosion effect at its marked
 * position, tinted with the obstacle's chosen material. The obstacle branch runs on both enter and
 * stay, and the rocket itself stays active after it.
 */
using UnityEngine;

public class RocketController : MonoBehaviour {

    private Vector3 mRocketDir = Vector3.zero;
    private bool mIsRocketRotateAround = false;
    private float mRocketRotateSpeed;
    private GameObject mPointCenter;

    void Start() {

    }

    void Update() {

        // Orbits only while the game is in PlayGame and InitData turned rotation on. The axis runs
        // from the center toward mRocketDir, and the angle step is applied once per frame without
        // deltaTime.
        if (GamePref.sInstance.mGameState == GamePref.GameState.PlayGame && mIsRocketRotateAround) {
            this.gameObject.transform.RotateAround(mPointCenter.transform.position, mRocketDir - mPointCenter.transform.position, mRocketRotateSpeed);
        }

    }

    public void InitData(bool aIsRocketRotateAround, float aRocketRotateSpeed, Vector3 aRocketDir, GameObject aPointCenter) {

        mIsRocketRotateAround       = aIsRocketRotateAround;
        // Stored tripled, so a passed speed of 2 turns the rocket 6 degrees each frame.
        mRocketRotateSpeed          = aRocketRotateSpeed * 3;
        mRocketDir                  = aRocketDir;
        mPointCenter                = aPointCenter;

    }

    void OnTriggerEnter(Collider collider) {
        //撞墙爆炸
        if (collider.gameObject.tag == "RocketWall") {

            // Clearing the flag keeps the rocket from orbiting again if it is later reactivated.
            mIsRocketRotateAround = false;
            this.gameObject.SetActive(false);
            collider.gameObject.SetActive(false);


        }





        //撞到障碍爆炸
        if (collider.gameObject.tag == "Obstacle") {

            GamePool.SpawnPlayAudio_导弹炸的声音(this);

            GameObject effect = collider.gameObject.GetComponent<RocketEffect>().GetRocketEffect();
            Material material = collider.gameObject.GetComponent<RocketEffect>().GetShowMaterial();




            // Changes the layer on the referenced effect object and all its descendants, root
            // included, so the copy made below starts with the obstacle's layer.
            Transform[] effectTransforms = effect.GetComponentsInChildren<Transform>();

            for (int i = 0; i < effectTransforms.Length; i++) {

                effectTransforms[i].gameObject.layer = collider.gameObject.layer;

            }



            collider.gameObject.SetActive(false);


            GameObject effectCopy = Instantiate(effect);
            // Parented to the obstacle's parent rather than the obstacle, so the effect stays
            // visible after the obstacle was deactivated above.
            effectCopy.transform.parent = collider.gameObject.transform.parent.transform;
            effectCopy.transform.localScale = new Vector3(1, 1, 1);
            effectCopy.transform.position = collider.gameObject.GetComponent<RocketEffect>().GetPosition().position;

            // The material is null when the obstacle's RocketEffect had no material list to pick
            // from, and then the effect keeps its own materials.
            if (material != null) {
                Renderer[] renderers = effectCopy.GetComponentsInChildren<Renderer>();

                for (int i = 0; i < renderers.Length; i++) {

                    renderers[i].material = material;

                }
            }

        }



    }


    /// <summary>
    /// Repeats the obstacle branch for a collider the rocket already overlaps; hiding the obstacle
    /// ends further stay calls for it.
    /// </summary>
    void OnTriggerStay(Collider collider) {



        if (collider.gameObject.tag == "Obstacle") {


            GamePool.SpawnPlayAudio_导弹炸的声音(this);

            GameObject effect = collider.gameObject.GetComponent<RocketEffect>().GetRocketEffect();
            Material material = collider.gameObject.GetComponent<RocketEffect>().GetShowMaterial();





            Transform[] effectTransforms = effect.GetComponentsInChildren<Transform>();

            for (int i = 0; i < effectTransforms.Length; i++) {

                effectTransforms[i].gameObject.layer = collider.gameObject.layer;

            }



            collider.gameObject.SetActive(false);


            GameObject effectCopy = Instantiate(effect);
            effectCopy.transform.parent = collider.gameObject.transform.parent.transform;
            effectCopy.transform.localScale = new Vector3(1, 1, 1);
            effectCopy.transform.position = collider.gameObject.GetComponent<RocketEffect>().GetPosition().position;

            if (material != null) {
                Renderer[] renderers = effectCopy.GetComponentsInChildren<Renderer>();

                for (int i = 0; i < renderers.Length; i++) {

                    renderers[i].material = material;

                }
            }
        }


    }
}
