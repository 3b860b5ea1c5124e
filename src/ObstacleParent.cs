using UnityEngine;

/// <summary>
/// Lays out the obstacles and pickups of one round of the bonus stage, under this object, in the
/// play area that ThroughSceneAI passes in. A round either uses the preset layout CreateSnake
/// chose or fills the area's 70-unit cells at random, leaving the snake's lane free.
/// </summary>
public class ObstacleParent : MonoBehaviour
{
    /// <summary>
    /// The preset layouts, each holding a SpecialObstaclesType, by GamePref.mSpecialObstaclesType.
    /// </summary>
    [SerializeField]
    private GameObject[] mSpecialObstacles;

    /// <summary>
    /// Obstacle groups for random layouts, each holding a CreateObstaclesGameObject.
    /// </summary>
    [SerializeField]
    private GameObject[] mObstacleGroups;

    /// <summary>
    /// The pickups by ObstaclesTypes, from Coin: coin, bomb, magnet, rocket, static and press prop.
    /// </summary>
    [SerializeField]
    private GameObject[] mProps;

    /// <summary>
    /// The snake's rectangles, in the same local frame as this object.
    /// </summary>
    [SerializeField]
    private SnakeData mSnakeData;

    private float mStartX;
    private float mStartY;
    private float mWidth;
    private float mHeight;
    private float mGridSize = 70;

    /// <summary>
    /// aStartX and aStartY are the centre of the top-left cell; the area runs aWidth to the right
    /// and aHeight down from that cell's outer edges.
    /// </summary>
    public void SetData(float aStartX, float aStartY, float aWidth, float aHeight)
    {
        mStartX = aStartX;
        mStartY = aStartY;
        mWidth = aWidth;
        mHeight = aHeight;
    }

    public void InitScene()
    {
        if (GamePref.sInstance.mCreateSpecialObstacles)
        {
            CreateAt(mSpecialObstacles[GamePref.sInstance.mSpecialObstaclesType], Vector3.zero);
            return;
        }

        // Three cells in ten get an obstacle group and one a pickup; the rest stay empty.
        int tempLine = Mathf.FloorToInt(mWidth / mGridSize);
        int tempVertical = Mathf.FloorToInt(mHeight / mGridSize);
        for (int i = 0; i < tempLine; i++)
        {
            for (int j = 0; j < tempVertical; j++)
            {
                Vector3 tempCell = new Vector3(mStartX + mGridSize * i, mStartY - mGridSize * j, 0);
                if (IsSnakeCell(tempCell))
                {
                    continue;
                }
                int tempRandom = Random.Range(0, 10);
                if (tempRandom < 3)
                {
                    CreateAt(mObstacleGroups[Random.Range(0, mObstacleGroups.Length)], tempCell);
                }
                else if (tempRandom == 3)
                {
                    ObstaclesTypes tempType = (ObstaclesTypes)Random.Range((int)ObstaclesTypes.Coin, (int)ObstaclesTypes.PressProp + 1);
                    CreateAt(mProps[tempType - ObstaclesTypes.Coin], tempCell);
                }
            }
        }
    }

    private void CreateAt(GameObject aPrefab, Vector3 aLocalPosition)
    {
        GameObject tempCreate = Instantiate(aPrefab);
        tempCreate.transform.parent = transform;
        tempCreate.transform.localScale = new Vector3(1, 1, 1);
        tempCreate.transform.localPosition = aLocalPosition;
    }

    /// <summary>
    /// True when the cell overlaps the snake's Move rectangle.
    /// </summary>
    private bool IsSnakeCell(Vector3 aCell)
    {
        float tempHalf = mGridSize / 2;
        return aCell.x + tempHalf > mSnakeData.mMoveCurrLeftDownPosition.x && aCell.x - tempHalf < mSnakeData.mMoveCurrRightUpPosition.x
            && aCell.y + tempHalf > mSnakeData.mMoveCurrLeftDownPosition.y && aCell.y - tempHalf < mSnakeData.mMoveCurrRightUpPosition.y;
    }
}
