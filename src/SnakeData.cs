/*
 * Plain data holder for eight corner positions, a moving and a not-moving value for each of the
 * four corners; its Start and Update do nothing.
 */
using RENLAVO;
using UnityEngine;

/// <summary>
/// 储存偏移之后的数据
/// </summary>
public class SnakeData : MonoBehaviour 
{
    public Vector3 mMoveCurrLeftUpPosition;
    public Vector3 mNotMoveCurrLeftUpPosition;
    public Vector3 mMoveCurrRightUpPosition;
    public Vector3 mNotMoveCurrRightUpPosition;
    public Vector3 mMoveCurrLeftDownPosition;
    public Vector3 mNotMoveCurrLeftDownPosition;
    public Vector3 mMoveCurrRightDownPosition;
    public Vector3 mNotMoveCurrRightDownPosition;

    void Start () 
	{		
	}
	
	void Update () 
	{
		
	}
}
