/// <summary>
/// 障碍物类型
/// </summary>
public enum ObstaclesTypes
{
    /// <summary>
    /// 待定义
    /// </summary>
    None = 0,

    /// <summary>
    /// 单圈
    /// </summary>
    SingleCircular = 1,

    /// <summary>
    /// 单椭圆
    /// </summary>
    SingleElliptical = 2,

    /// <summary>
    /// 两圈圆
    /// </summary>
    TwoCircular = 3,

    /// <summary>
    /// 两圈椭圆
    /// </summary>
    TwoElliptical = 4,

    /// <summary>
    /// 圆柱多个
    /// </summary>
    MultipleCylinder = 5,

    /// <summary>
    /// 四个角
    /// </summary>
    FourCourners =6,

    /// <summary>
    /// 内椭圆外圆柱
    /// </summary>
    EllipseCylinder = 7,

    /// <summary>
    /// 内椭圆外中心
    /// </summary>
    EllipseCenter = 8,

    /// <summary>
    /// 内圆柱外椭圆
    /// </summary>
    CylinderEllipse = 9,

    /// <summary>
    /// 内圆柱外中心
    /// </summary>
    CylinderCenter = 10,

    /// <summary>
    /// 金币障碍物
    /// </summary>
    Coin = 11,

    /// <summary>
    /// 炸弹障碍物
    /// </summary>
    Bomb = 12,

    /// <summary>
    /// 磁铁障碍物
    /// </summary>
    Magnet = 13,

    /// <summary>
    /// 火箭障碍物
    /// </summary>
    Rocket = 14,

    /// <summary>
    /// 静止道具
    /// </summary>
    StaticProp = 15,

    /// <summary>
    /// 按压道具
    /// </summary>
    PressProp = 16,
}
