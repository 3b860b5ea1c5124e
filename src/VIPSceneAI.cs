/*
 * Animates a panel in: on Start it sets the start button sprite, stretches the viewport over its
 * parent, scales the panel to full size over one second, and then sets five snake objects and
 * their shadows bobbing forever. HideScene moves the panel up and pops one scene from DDLoadLevel
 * when that move ends.
 */
using UnityEngine;
using DG.Tweening;
using RENLAVO;
using UnityEngine.UI;

public class VIPSceneAI : MonoBehaviour {

    /// <summary>
    /// The sprite.
    /// </summary>
    [SerializeField]
    private Sprite[] mStartButtonSprites;

    [SerializeField]
    private GameObject mVIPSceneParent;

    [SerializeField]
    private GameObject mStartButton;

    [SerializeField]
    private GameObject[] mSnakeGameObjects;

    [SerializeField]
    private GameObject[] mSnakeShadowGameObjects;

    [SerializeField]
    private RectTransform mViewport;

    void Start () {
        Init();
        // Zero insets and sizes on the left and top edges, followed by anchors at zero and one,
        // leave the viewport covering its whole parent.
        mViewport.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
        mViewport.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
        mViewport.anchorMin = Vector2.zero; 
        mViewport.anchorMax = Vector2.one; 

        // Snake i and shadow i share a duration, for example 1.5 seconds for index 1, so the up
        // and down move and the shadow's scale stay in step; both arrays need at least five
        // entries.
        mVIPSceneParent.transform.DOScale(new Vector3(1f,1f,1f),1f).OnComplete(delegate {
            mSnakeGameObjects[0].transform.DOLocalMoveY(-46.5f, 1).SetLoops(-1,LoopType.Yoyo);
            mSnakeShadowGameObjects[0].transform.DOScale(new Vector3(1f,1f,1f),1).SetLoops(-1,LoopType.Yoyo);

            mSnakeGameObjects[1].transform.DOLocalMoveY(-20.5f, 1.5f).SetLoops(-1,LoopType.Yoyo);
            mSnakeShadowGameObjects[1].transform.DOScale(new Vector3(1f,1f,1f),1.5f).SetLoops(-1,LoopType.Yoyo);

            mSnakeGameObjects[2].transform.DOLocalMoveY(-34f, 2).SetLoops(-1,LoopType.Yoyo);
            mSnakeShadowGameObjects[2].transform.DOScale(new Vector3(1f,1f,1f),2).SetLoops(-1,LoopType.Yoyo);

            mSnakeGameObjects[3].transform.DOLocalMoveY(-10.6f, 1.5f).SetLoops(-1,LoopType.Yoyo);
            mSnakeShadowGameObjects[3].transform.DOScale(new Vector3(1f,1f,1f),1.5f).SetLoops(-1,LoopType.Yoyo);

            mSnakeGameObjects[4].transform.DOLocalMoveY(-5.8f, 1).SetLoops(-1,LoopType.Yoyo);
            mSnakeShadowGameObjects[4].transform.DOScale(new Vector3(1f,1f,1f),1).SetLoops(-1,LoopType.Yoyo);
        });
    }

    void Update () {}

    public void HideScene(){
        // Ease.InBack pulls the panel back slightly before it rises to world Y 14.34 over one
        // second; the scene pops only after the move completes.
        mVIPSceneParent.transform.DOMoveY(14.34f,1f).SetEase(Ease.InBack, 1f, 1f).OnComplete(delegate{
            DDLoadLevel.PopScene(1);
        });
    }

    /// <summary>
    /// Index 0 is read, so the button sprite array needs at least one entry.
    /// </summary>
    private void Init(){
        mStartButton.GetComponent<Image>().sprite = mStartButtonSprites[0];
    }
}
