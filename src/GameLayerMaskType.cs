/*
 * Named layer slots with int values counting upward from loading through the popups.
 */
using UnityEngine;

/// <summary>
/// 游戏图层，加遮罩
/// </summary>
public enum GameLayerMaskType
{
    /// <summary>
    /// Starting at 1 makes later members count on, so main is 2 and Game is 3.
    /// </summary>
    loading = 1,
    main,
    Game,
    GameUp,
    Snake,
    ThroughScene,
    ThroughSceneBack,   // 穿行提示的图层，在动态图的背后
    ThroughSceneFront,  // 穿行提示的图层，在动态图的前面
    mainUp,
    PopupBox,
    POPUP1,
    POPUP2,
    POPUP3,
    POPUP4,
    POPUP5,
    POPUP6,
    POPUP7,
    POPUP8,
    POPUP9,
    SELFAD,
}
