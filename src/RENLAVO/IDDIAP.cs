/*
 * In-app purchase contract: item IDs are registered as consumable, non-consumable or subscription,
 * and buying, restoring and name and price lookups then use those same ID strings.
 */
namespace RENLAVO
{
    public interface IDDIAP
    {
        void RegComsumable可消耗(string aItemID); // 注册
        void RegNonComsumable不可消耗(string aItemID); // 注册
        void RegSubscription订阅(string aItemID); // 注册

        void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought);

        void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore);
        void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy);

        bool HasProductInfo();

        string GetProductName(string aItemID); // 产品名称
        string GetProductPrice(string aItemID); // 产品价格

        void Init();
    }
}
