using UnityEngine;


public class SkinSnake : MonoBehaviour
{
    [SerializeField]
    private GameObject[] mSkinSnake;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 改变皮肤
    /// </summary>
    /// <param name="aLayer">层</param>
    public void ChangeSkinSnake(int aLayer)
    {
        for (int i = 0; i < mSkinSnake.Length; i++)
        {
            // Only each listed object's own layer changes; children keep theirs, so list every
            // object that renders.
            mSkinSnake[i].layer = aLayer;
        }
    }
}
