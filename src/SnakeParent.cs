/*
 * Holds the serialized array of body segments and builds a fresh list on every GetSnakeBody call,
 * so callers can change their list freely while the segment objects themselves stay shared.
 */
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///蛇身体父控件
/// </summary>
public class SnakeParent : MonoBehaviour
{
    [SerializeField]
    private GameObject[] mSnakeBody;//蛇身体数组

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// 拿到蛇的身体
    /// </summary>
    /// <returns></returns>
    public List<GameObject> GetSnakeBody()
    {
        List<GameObject> tempSnakeBody = new List<GameObject>();
        for (int i = 0; i < mSnakeBody.Length; i++)
        {
            tempSnakeBody.Add(mSnakeBody[i]);
        }
        return tempSnakeBody;
    }
}
