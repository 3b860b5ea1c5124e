/*
 * Returns the world positions of the obstacles listed in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;


public class SpecialObstacle : MonoBehaviour {

    [SerializeField]
    GameObject[] Obstacle;


	void Start () {
	
	}
	
	void Update () {
	
	}


    /// <summary>
    /// 获取当前障碍物的内部的障碍物的位置
    /// </summary>
    public List<Vector3> GetSpecialObstaclePosition() {
        // A new list is built on each call, in the same order as the array. It is empty when the
        // array is empty.
        List<Vector3> mSpecialPositons = new List<Vector3>();

        for (int k = 0; k < Obstacle.Length; k++)
        {
            mSpecialPositons.Add(Obstacle[k].transform.position);
        }
        return mSpecialPositons;
    }

}
