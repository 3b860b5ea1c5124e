/*
 * Groups the IAP callback delegate types; the private constructor keeps the class from being
 * instantiated.
 */
using System.Collections.Generic;

namespace RENLAVO
{
	public sealed class IDDIAPCallback
    {
        IDDIAPCallback() { }

		public delegate void OnBuy(string aItemID, string errInfo);
		// errInfo == null if success

		public delegate void OnRestore(string aItemID);

        public delegate void OnBought(HashSet<string> aItemIDs);
    }
}
