namespace RENLAVO
{

    /// <summary>
    /// ItemType可以分为三种：
    /// 
    /// 1. consumable可消耗
    /// 如游戏里面的金块，银币等。
    /// 
    /// 2. non_consumable不可消耗
    /// 比如永久皮肤解锁
    /// 
    /// 3. subscription订阅
    /// 比如周订阅、月订阅、年订阅
    /// </summary>
    public enum DDIAPItemType
    {
        /// <summary>
        /// ConsumableItem is 0, so default(DDIAPItemType) is ConsumableItem.
        /// </summary>
        ConsumableItem,
        NonConsumableItem,
        SubscriptionItem
    }
}
