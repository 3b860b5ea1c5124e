using UnityEngine;

public class SnakeMaterials : MonoBehaviour {

	// Use this for initialization


    [SerializeField]
    GameObject mSnakeHead;
    [SerializeField]
    Material[] mSnakeMaterials;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



    /// <summary>
    /// 修改蛇的材质
    /// </summary>
    public void SetSnakeMaterials(bool aIsChangeMaterials) {

        
        // true selects the second material and false the first, so the array needs at least two
        // entries.
        if(aIsChangeMaterials){
            mSnakeHead.GetComponent<Renderer>().material = mSnakeMaterials[1];
        }else {
            mSnakeHead.GetComponent<Renderer>().material = mSnakeMaterials[0];
        }
    }
}
