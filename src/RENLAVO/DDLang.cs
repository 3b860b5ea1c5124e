using System.Globalization;
using UnityEngine;

namespace RENLAVO
{
    public static class DDLang
    {
        /// <summary>
        /// auto follows the system language.
        /// </summary>
        public enum LangType
        {
            auto,
            en,
            cn,
            tw,
        }

        static LangType sLangType = LangType.auto;

        public static void SetLangType(LangType aLangType)
        {
            sLangType = aLangType;
        }

        /// <summary>
        /// With auto, true when the system language is Chinese, simplified or traditional, or the
        /// culture is zh-CN or zh-TW.
        /// </summary>
        public static bool IsCN_OR_TW()
        {
            if (sLangType != LangType.auto)
            {
                return sLangType == LangType.cn || sLangType == LangType.tw;
            }
            SystemLanguage sLanguage = Application.systemLanguage;
            string sCulture = CultureInfo.CurrentCulture.Name;
            return sLanguage == SystemLanguage.Chinese || sLanguage == SystemLanguage.ChineseSimplified
                || sLanguage == SystemLanguage.ChineseTraditional || sCulture == "zh-CN" || sCulture == "zh-TW";
        }
    }
}
