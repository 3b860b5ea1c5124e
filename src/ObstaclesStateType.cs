/// <summary>
/// 障碍物的状态类型
/// </summary>
public enum ObstaclesStateType
{
    /// <summary>
    /// 待定义
    /// </summary>
    None = 0,

    /// <summary>
    /// 静止类型
    /// </summary>
    Standstill = 1,

    /// <summary>
    /// 以中心点缩放
    /// </summary>
    CenterScale = 2,

    /// <summary>
    /// 从X轴方向进行缩放
    /// </summary>
    XScale = 3,

    /// <summary>
    /// 从Y轴方向进行缩放
    /// </summary>
    YScale = 4,

    /// <summary>
    /// 从Z轴方向进行缩放
    /// </summary>
    ZScale = 5,

    /// <summary>
    /// 以非中心点为缩放中心
    /// </summary>
    NotCenterPivot = 6,

    /// <summary>
    /// 以中心点为缩放中心
    /// </summary>
    CenterPivot = 7,

    /// <summary>
    /// 原地旋转
    /// </summary>
    RotateSelf = 8,

    /// <summary>
    /// 上下移动
    /// </summary>
    MoveUpDown = 9,

    /// <summary>
    /// 左右移动
    /// </summary>
    MoveLeftRight = 10,

    /// <summary>
    /// 移动到障碍范围内的目标点
    /// </summary>
    MoveToTarget = 11,

    /// <summary>
    /// 沿路径移动
    /// </summary>
    MovePath = 12,

    /// <summary>
    /// 从Z方向，障碍区域为center
    /// </summary>
    CenterZScale = 13,

}
