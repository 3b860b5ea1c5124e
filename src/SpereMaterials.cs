using UnityEngine;

public class SpereMaterials : MonoBehaviour
{
    [SerializeField]
    Material[] mSphereMaterials;


    // Use this for initialization
    void Start()
    {
        //随机设置一个
        int mIndex = Random.Range(0, mSphereMaterials.Length);
        // The int Range excludes its max, so any index from 0 to Length - 1 can be picked. An
        // empty array throws here.
        GetComponent<Renderer>().material = mSphereMaterials[mIndex];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
