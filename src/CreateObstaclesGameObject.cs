using UnityEngine;

/// <summary>
/// A group of obstacles that ObstacleParent places in a random layout of the bonus stage.
/// </summary>
public class CreateObstaclesGameObject : MonoBehaviour
{
    void Start()
    {
        ReStartZScaleDoTween();
    }

    public void PressDoTween()
    {
        foreach (Obstacles tempObstacle in GetComponentsInChildren<Obstacles>())
        {
            tempObstacle.PressDoTween();
        }
    }

    public void ReStartZScaleDoTween()
    {
        foreach (Obstacles tempObstacle in GetComponentsInChildren<Obstacles>())
        {
            tempObstacle.ReStartZScaleDoTween();
        }
    }
}
