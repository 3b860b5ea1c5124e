/// <summary>
/// 障碍区域类型
/// </summary>
public enum ObstacleAreaType
{
    /// <summary>
    /// 待定义
    /// </summary>
    None = 0,

    /// <summary>
    /// 圆形
    /// </summary>
    Circular = 1,

    /// <summary>
    /// 矩形
    /// </summary>
    Rectangle = 2,

    /// <summary>
    /// 三角形
    /// </summary>
    Corner = 3,
}
