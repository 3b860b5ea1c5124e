using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Example: "Shop.Buy(Gem)" is sent as "Shop BuyGem". Dots become spaces and parentheses are
    /// removed.
    /// </summary>
    class DDNorriniaLOG : IDDLOG
    {
        public void LogEvent(string eventName)
        {
            // 百度 MTJ Event名不能有 . ( )符号
            eventName = eventName.Replace(".", " ");
            eventName = eventName.Replace("(", string.Empty);
            eventName = eventName.Replace(")", string.Empty);

            // 百度 MTJ 不支持category, action, label和value形式
            DDBaiduMTJ.LogEvent(eventName);
        }
    }
}
