/*
 * Simulates in-app purchases without any store. Buy succeeds at random after a delayed call and
 * records the item in a history kept in PlayerPrefs as a comma-joined list. Bought checks and
 * restores drop items at random, and dropped history items are removed for good. Init must come
 * before Buy. A bought callback given before Init is kept and runs when Init is called; after Init
 * it runs at once. Items must be registered with a Reg method before they are bought or checked,
 * because the history code looks up their type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace RENLAVO
{
	class DDStandAloneIap : IDDIAP
    {
        /// <summary>
        /// Set once by Init and never cleared.
        /// </summary>
        bool mIsInited = false;
        /// <summary>
        /// Held only until Init runs it.
        /// </summary>
        IDDIAPCallback.OnBought mOnBought;

        const string _KEY = "_DD_HISTORY_BUY_";

        IDDIAPCallback.OnBuy mOnBuy;

        /// <summary>
        /// Registering an id again overwrites its type.
        /// </summary>
        SortedDictionary<string, DDIAPItemType> mItems = new SortedDictionary<string, DDIAPItemType>();

        public void RegComsumable可消耗(string aItemID)
        {
            mItems[aItemID] = DDIAPItemType.ConsumableItem;
        }

        public void RegNonComsumable不可消耗(string aItemID)
        {
            mItems[aItemID] = DDIAPItemType.NonConsumableItem;
        }

        public void RegSubscription订阅(string aItemID)
        {
            mItems[aItemID] = DDIAPItemType.SubscriptionItem;
        }

        public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
        {
            if (mIsInited == false)
            {
                mOnBought = aOnBought;
            }
            else
            {
                // Init has already run, so the callback is used at once instead of being kept.
                mOnBought = null;
                _CheckBought(aOnBought);
            }
        }

        void _CheckBought(IDDIAPCallback.OnBought aOnBought)
        {
            var sHistoryBuys = _GetHistoryBuy();

            var sRemoved = new List<string>();
            foreach (var item in sHistoryBuys)
            {
                // 模拟bought可能失败的情况
                if (UnityEngine.Random.Range(0, 101) < 33)
                {
                    sRemoved.Add(item);
                }
            }
            foreach (var item in sRemoved)
            {
                sHistoryBuys.Remove(item);
            }

            // With a null callback the history is still pruned.
            if (aOnBought != null)
            {
                aOnBought(sHistoryBuys);
            }

            // The history is rewritten with the survivors; each id goes through _AddHistoryBuy, so
            // each must be registered in this session.
            _ClearHistoryBuy();
            foreach (var item in sHistoryBuys)
            {
                _AddHistoryBuy(item);
            }
        }

        void _AddHistoryBuy(string aBoughtItem)
        {
            // Non-consumables are never recorded; an id never registered makes the dictionary
            // indexer throw KeyNotFoundException.
            if (mItems[aBoughtItem] == DDIAPItemType.NonConsumableItem)
            {
                return;
            }

            // Every add reads, changes and rewrites the whole stored list.
            var sHistoryBuys = _GetHistoryBuy();

            sHistoryBuys.Add(aBoughtItem);

            var sProperty = string.Empty;
            // The HashSet collapses duplicates: history "a,b" plus a purchase of "a" is stored as
            // "a,b" again.
            foreach (var item in sHistoryBuys)
            {
                if (sProperty.Length > 0)
                {
                    sProperty = sProperty + "," + item;
                }
                else
                {
                    sProperty += item;
                }
            }

            DDLog.Log(new object[] { "设置了调试用的历史购买信息", sProperty });
            PlayerPrefs.SetString(_KEY, sProperty);
            GamePref.sInstance.Save();
        }

        void _ClearHistoryBuy()
        {
            DDLog.Log(new object[] { "清空了调试用的历史购买信息" });
            PlayerPrefs.DeleteKey(_KEY);
            GamePref.sInstance.Save();
        }

        HashSet<string> _GetHistoryBuy()
        {
            var sProperty = PlayerPrefs.GetString(_KEY, string.Empty);
            // An empty value gives an empty set here, because splitting "" would give one empty
            // id.
            if (sProperty.Length == 0)
            {
                return new HashSet<string>();
            }
            // Ids must not contain commas, since the comma is the separator.
            var sElements = sProperty.Split(new char[] { ',' });
            var sLst = new HashSet<string>();
            foreach (var item in sElements)
            {
                sLst.Add(item);
            }

            return sLst;
        }

        public void Init()
        {
            // Repeated calls are ignored.
            if (this.mIsInited == true)
            {
                return;
            }

            this.mIsInited = true;
            if (mOnBought != null)
            {
                _CheckBought(mOnBought);
            }
        }

		public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
        {
            // The result lambda reads this field, so a second Buy during the delay sends both
            // results to the newer callback.
            mOnBuy = aOnBuy;

            if (mIsInited == false)
            {
                // Before Init the callback runs at once with an error text and no delay.
                mOnBuy(aItemID, "还没有调用Init()方法");
                return;
            }

            DDHourGlass.ShowHourGlass();
            // The result arrives later through DDRealTimeDelayCall with argument 1; the hourglass
            // covers the wait.
            DDRealTimeDelayCall.sInstance.DelayCall(1, () =>
            {
                DDHourGlass.HideHourGlass();
                // Range(0, 100001) gives 0 to 100000; 50000 of those 100001 values pass, so just
                // under half of purchases succeed.
                if (UnityEngine.Random.Range(0, 100000 + 1) < 50000)
                {
                    // A success passes null errInfo and then adds the item to the history.
                    mOnBuy(aItemID, null);
                    _AddHistoryBuy(aItemID);
                }
                else
                {
                    mOnBuy(aItemID, "失败，测试用的随机性的失败");
                }
            }
            );
        }

        HashSet<string> _GetNonConsumableAndSubscription()
        {
            var sLst = new HashSet<string>();
            foreach (var item in mItems)
            {
                if (item.Value == DDIAPItemType.NonConsumableItem ||
                    item.Value == DDIAPItemType.SubscriptionItem)
                {
                    // RestoreImmediately只对不可消耗的商品类和订阅类型生效
                    sLst.Add(item.Key);
                }
            }
            return sLst;
        }

        public void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore)
        {
            var sNonComsumableLst = _GetNonConsumableAndSubscription();
            foreach (var item in sNonComsumableLst)
            {
                // Each non-consumable or subscription id is reported with just under 50% chance,
                // at once and without reading the history.
                if (UnityEngine.Random.Range(0, 100000 + 1) < 50000)
                {
                    if (aOnRestore != null)
                    {
                        aOnRestore(item);
                    }
                }
            }
        }

        public bool HasProductInfo()
        {
            // Returns false only when DDRandom.RangeInt gives 0.
            var sResult = DDRandom.RangeInt(this, 0, 4);

            // 大部分情况下都有产品信息
            if (sResult == 0)
            {
                return false;
            }
            return true;
        }

        public string GetProductName(string aItemID)
        {
            // Name and price are built from the id: "gem" gives "N gem" and "P gem".
            return "N " + aItemID;
        }

        public string GetProductPrice(string aItemID)
        {
            return "P " + aItemID;
        }
    }
}
