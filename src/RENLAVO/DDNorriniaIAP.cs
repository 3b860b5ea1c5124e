using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
	/// <summary>
	/// Bridges IDDIAP to the Java class com.dd.DDNorriNiaIAP. Results come back as string messages
	/// to DDNorriniaIAPNotice.
	/// </summary>
	public class DDNorriniaIAP : IDDIAP
    {
        private AndroidJavaClass clz;
        /// <summary>
        /// The callbacks are null until Buy, RegFindBoughtDelay or RestoreImmediately sets them,
        /// and the OnXComplete methods call them without checking.
        /// </summary>
        IDDIAPCallback.OnRestore MyOnRestore;
        IDDIAPCallback.OnBuy MyOnBuy;
        IDDIAPCallback.OnBought MyOnBought;

        public DDNorriniaIAP()
        {
            clz = new AndroidJavaClass("com.dd.DDNorriNiaIAP");

            // The notice component gets a back reference so that results reach this instance.
            GameObject go = DDDontDestroy.NewDontDestroyGO("__DDNorriniaIAP");
            DDNorriniaIAPNotice mNotice = go.AddComponent<DDNorriniaIAPNotice>();
            mNotice._NorriniaIAP = this;
        }

		public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
        {
            // A second Buy before the first result arrives sends both results to this newer
            // callback.
            MyOnBuy = aOnBuy;
            clz.CallStatic("Buy", aItemID);
        }

        public string GetProductName(string aItemID)
        {
            return clz.CallStatic<string>("GetProductName", aItemID);
        }

        public string GetProductPrice(string aItemID)
        {
            return clz.CallStatic<string>("GetProductPrice", aItemID);
        }

        public bool HasProductInfo()
        {
            return clz.CallStatic<bool>("HasProductInfo");
        }

        public void Init()
        {
            clz.CallStatic("Init");
        }

        public void RegComsumable可消耗(string aItemID)
        {
            clz.CallStatic("RegComsumable", aItemID);
        }

        public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
        {
            // The bought items come later through DDNorriniaIAPNotice.OnBoughtComplete.
            MyOnBought = aOnBought;
            clz.CallStatic("RegFindBoughtDelay");
        }

        public void RegNonComsumable不可消耗(string aItemID)
        {
            clz.CallStatic("RegNonComsumable", aItemID);
        }

        public void RegSubscription订阅(string aItemID)
        {
            clz.CallStatic("RegSubscription", aItemID);
        }

        public void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore)
        {
            MyOnRestore = aOnRestore;
            clz.CallStatic("RestoreImmediately");
        }

        public void OnRestoreComplete(string aItemID)
        {
            MyOnRestore(aItemID);
        }

        public void OnBuyComplete(string aItemID, string errInfo)
        {
            MyOnBuy(aItemID, errInfo);
        }

        public void OnBoughtComplete(HashSet<string> items)
        {
            MyOnBought(items);
        }
    }

    /// <summary>
    /// Receives the plugin's string results and unpacks them for DDNorriniaIAP.
    /// </summary>
    public class DDNorriniaIAPNotice : MonoBehaviour
    {
        /// <summary>
        /// Set by the DDNorriniaIAP constructor right after AddComponent.
        /// </summary>
        public DDNorriniaIAP _NorriniaIAP;

        public void OnRestoreComplete(string aItemID)
        {
            _NorriniaIAP.OnRestoreComplete(aItemID);
        }

        public void OnBuyComplete(string aItemIDandErrInfo)
        {
            var aSplitLst = aItemIDandErrInfo.Split(new string[] { "*/*" }, StringSplitOptions.None);
            _NorriniaIAP.OnBuyComplete(aSplitLst[0], aSplitLst[1]);
        }

        public void OnBoughtComplete(string aItemIDs)
        {
            var aSplitLst = aItemIDs.Split(new string[] { "*/*" }, StringSplitOptions.None);
            var sItems = new HashSet<string>(aSplitLst);
            _NorriniaIAP.OnBoughtComplete(sItems);
        }
    }
}
