/*
 * Cuts the snake when a body trigger touches an object tagged "Obstacle". Start copies the body
 * segment list from a Snake or SnakeParent component, chosen by this object's name. On a hit, the
 * parent's name is read as the segment index. Each active segment from that index onward is
 * replaced by a skin-matched particle effect and hidden, and the shared body count is cut to that
 * index. The game state then decides whether a door collider is re-armed, the new tail is
 * retagged, or the start-animation rotation stops.
 */
using UnityEngine;
using System.Collections.Generic;
using RENLAVO;

public class SnakeBodyDestory : MonoBehaviour {

    [SerializeField]
    GameObject mSnakeParent;                     //蛇的头部
    [SerializeField]
    GameObject[] mSnakeBodyEffect;               //蛇被碰到的粒子
    List<GameObject> mSnakeBody=new List<GameObject>();
    /// <summary>
    /// Blocks repeated handling of one hit. It is cleared again when the cut loop reaches an
    /// already hidden segment.
    /// </summary>
    bool mIsTrigger;                            //是否已经碰到过了


    void Start() {

        //1,获取蛇的身体的GameObject数据
        if (this.name == "SnakeBodyTrigger")
        {
            // The list holds the same segment objects the snake uses, so hiding one here hides it
            // in the snake.
            List<GameObject> mTempSanke = mSnakeParent.GetComponent<Snake>().GetSnakeBody();
            for (int i = 0; i < mTempSanke.Count; i++)
            {
                mSnakeBody.Add(mTempSanke[i]);
            }
        }
        else {
            List<GameObject> mTempSanke = mSnakeParent.GetComponent<SnakeParent>().GetSnakeBody();
            for (int i = 0; i < mTempSanke.Count; i++)
            {
                mSnakeBody.Add(mTempSanke[i]);
            }
        }
        
    }

    void Update() {


    }

    void OnTriggerEnter(Collider collider) {
        if (mIsTrigger == false && collider.gameObject.tag == "Obstacle")
        {
            mIsTrigger = true;
            int mBodyIndex = -1;


            GamePool.SpawnPlayAudio_蛇被炸的声音(this);

            // A non-numeric parent name skips the cut, but the sound has played and mIsTrigger
            // stays true.
            if (int.TryParse(transform.parent.gameObject.name, out mBodyIndex))
            {
                // Only segments inside the current count are cut. For example, with count 5 and a
                // hit on index 3, segments 3 and 4 are hidden and the count becomes 3.
                if (GamePref.sInstance.mSnakeBodyCount > mBodyIndex)
                {
                    for (int i = mBodyIndex; i < mSnakeBody.Count; i++)
                    {
                        if (mSnakeBody[i].activeSelf)
                        {
                            //特效
                            GameObject mTempGameObject = GameObject.Instantiate(mSnakeBodyEffect[GamePref.sInstance.mSkinIndex - 1]);
                            // The effect takes the segment's place under the same parent at scale
                            // 1, and copies the parent's layer so the same cameras render it.
                            mTempGameObject.transform.parent = mSnakeBody[i].transform.parent.transform;
                            mTempGameObject.transform.localPosition = mSnakeBody[i].transform.localPosition;
                            mTempGameObject.transform.localScale = new Vector3(1, 1, 1);
                            mTempGameObject.ddexSetLayer把父Layer赋给本对象及其子孙();

                            mSnakeBody[i].SetActive(false);
                        }
                        else {
                            // Reaching a hidden segment ends the cut and clears the guard, so this
                            // trigger can fire again later.
                            mIsTrigger = false;
                            break;
                        }
                    }


                    // Set even when the loop stopped early, so the count always equals the hit
                    // index.
                    GamePref.sInstance.mSnakeBodyCount = mBodyIndex;

                    //检测默认模式障碍物是否显示
                    if (GamePref.sInstance.mGameState == GamePref.GameState.PlayThrough)
                    {
                        // In through mode, the door's sphere collider is turned on and the door is
                        // marked, so this happens only once.
                        ThrounghDoorController mThroughDoor = GameObject.Find("ThroughSceneCanvas/ThroughSceneAI").GetComponent<ThroughSceneAI>().GetShowDoor().GetComponent<ThrounghDoorController>();

                        if (!mThroughDoor.GetIsUseTrigger())
                        {
                            mThroughDoor.gameObject.GetComponent<SphereCollider>().enabled = true;
                            mThroughDoor.SetIsUseTrigger(true);
                        }
                    }

                    if (GamePref.sInstance.mGameState == GamePref.GameState.ThroughAnimation && GamePref.sInstance.mSnakeBodyCount > 0)
                    {
                        // Count - 1 is the new tail after the cut; a cut at segment 0 leaves none.
                        mSnakeBody[GamePref.sInstance.mSnakeBodyCount - 1].tag = "EndSnakeBody";
                    }


                    //开始动画的时候，如果碰到障碍物了，就把旋转禁止酒吧

                    if (GamePref.sInstance.mGameState == GamePref.GameState.StartSuccseeed) {
                        // During the opening animation, a hit stops the rotation.
                        GamePref.sInstance.mIsRotate = false;
                    }
                }
            
            }
        }
    }
}
