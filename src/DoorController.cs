/*
 * Handles snake pieces entering a door trigger, acting by the door object's name. For door, each
 * snake piece that enters is hidden by zero scale. The end piece then clears mIsRotate, pushes
 * ThroughScene and destroys the door. For Throughdoor, the end piece instead re-enables GameAI and
 * its audio, pops the scene and calls Resurrection on GameController. It also restarts background
 * music and sets PlayGame.
 */
using RENLAVO;
using UnityEngine;

public class DoorController : MonoBehaviour
{

    #region 方法

    #region 生命周期:
    void Start()
    {

    }


    void Update()
    {

    }
    /// <summary>
    /// 触发器的响应函数
    /// </summary>
    /// <param name="collider"></param>
    private void OnTriggerEnter(Collider collider)
    {
        if (name.Equals("door"))
        {
            if (collider.gameObject.tag.Equals("StartSnakeBody") || collider.gameObject.tag.Equals("EndSnakeBody"))
            {
                // Zero scale hides the piece without destroying it.
                collider.gameObject.transform.localScale = new Vector3(0, 0, 0);
                if (collider.gameObject.tag.Equals("EndSnakeBody"))
                {
                    GamePref.sInstance.mIsRotate = false;
                    // Destroying the door afterwards leaves no trigger for later pieces.
                    DDLoadLevel.PushScene("ThroughScene");																			  
                    Destroy(gameObject);
                }
            }
        }
        if (name.Equals("Throughdoor"))
        {
            // Past this tag filter, only the two snake tags below lead to any action.
            if (!collider.gameObject.tag.Equals("Coin") &&
                   !collider.gameObject.tag.Equals("Rocket") &&
                   !collider.gameObject.tag.Equals("Bomb") &&
                   !collider.gameObject.tag.Equals("Magnet") &&
                   !collider.gameObject.tag.Equals("PressProp") &&
                   !collider.gameObject.tag.Equals("StaticProp") &&
                   !collider.gameObject.tag.Equals("Obstacle") &&
                   !collider.gameObject.tag.Equals("Wall"))
            {
                if (collider.gameObject.tag.Equals("StartSnakeBody") || collider.gameObject.tag.Equals("EndSnakeBody"))
                {
                    collider.gameObject.transform.localScale = new Vector3(0, 0, 0);
                    if (collider.gameObject.tag.Equals("EndSnakeBody"))
                    {
                        // GameObject.Find by path returns only active objects. Each lookup is
                        // null-checked, but the pop, music and state change below run either way.
                        GameObject mGameAI = GameObject.Find("GameSceneCanvas/GameAI");
                        if (mGameAI != null)
                        {
                            mGameAI.GetComponent<GameAI>().enabled = true;
                            mGameAI.GetComponent<GameAI>().SetIsPlayAudio(true);
                        }
                        DDLoadLevel.PopScene(1);
                        GameObject mGameController = GameObject.Find("GameSceneCanvas/GameSceneParent");
                        if (mGameController != null)
                        {
                            mGameController.GetComponentInChildren<GameController>().Resurrection();
                        }
                        GamePool.PlayBackGroundAudio背景音乐();
                        GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
                    }
                }
            }
        }

    }
    #endregion 

    #endregion
}
