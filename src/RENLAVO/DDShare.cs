using System;
using UnityEngine;

namespace RENLAVO
{
    public static class DDShare
    {
        /// <summary>
        /// Hands the text and the store address to the platform's share through a mail link;
        /// null text shares the address alone.
        /// </summary>
        public static void DoShareNative(string aText)
        {
            string sBody = string.IsNullOrEmpty(aText) ? DDGlobalData.APPSTORE_URL : aText + " " + DDGlobalData.APPSTORE_URL;
            Application.OpenURL("mailto:?body=" + Uri.EscapeDataString(sBody ?? string.Empty));
        }
    }
}
