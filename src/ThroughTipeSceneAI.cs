/*
 * Sets a background image and a text image to either the Chinese or the non-Chinese sprite once
 * when the object starts, then resizes both images to the native size of their new sprites.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

public class ThroughTipeSceneAI : MonoBehaviour {
    
            
    [SerializeField]
    private GameObject mThroughTipeBackGround;

    [SerializeField]
    private Sprite[] mThroughTipeBackGroundSprites;

    [SerializeField]
    private GameObject mThroughTipeText;

    [SerializeField]
    private Sprite[] mThroughTipeTextSprites;

    void Start () {
        InitScene();
    }

    void Update () {}

    private void InitScene(){
        // Index 1 is used when GamePref marks Chinese display and index 0 otherwise, so both
        // sprite arrays need at least two entries; SetNativeSize follows each swap so the image
        // takes the new sprite's pixel size.
        if(GamePref.sInstance.mIsShowChinese){
            mThroughTipeBackGround.GetComponent<Image>().sprite = mThroughTipeBackGroundSprites[1];
            mThroughTipeBackGround.GetComponent<Image>().SetNativeSize();
            mThroughTipeText.GetComponent<Image>().sprite = mThroughTipeTextSprites[1];
            mThroughTipeText.GetComponent<Image>().SetNativeSize();
        }else{
            mThroughTipeBackGround.GetComponent<Image>().sprite = mThroughTipeBackGroundSprites[0];
            mThroughTipeBackGround.GetComponent<Image>().SetNativeSize();
            mThroughTipeText.GetComponent<Image>().sprite = mThroughTipeTextSprites[0];
            mThroughTipeText.GetComponent<Image>().SetNativeSize();
        }
    }
}
