using UnityEngine;

/// <summary>
/// Picks the skin to offer the player: the lowest-numbered skin not owned yet that the coins can
/// pay for now, at the shop's prices. Skins 10 to 14 are sold for coins only in Chinese mode;
/// otherwise they come with a subscription and are never offered here.
/// </summary>
public class AutoFunction
{
    private static AutoFunction _Instance;
    public static AutoFunction Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new AutoFunction();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// The skin the last IsCanBuySkin chose. Skin 1 is owned from the start, so 1 means none.
    /// </summary>
    private int mCanBuySkin = 1;

    /// <summary>
    /// 可以购买的皮肤
    /// </summary>
    /// <returns>The skin number, 2 to 14, or 1 when no skin can be bought.</returns>
    public int IsCanBuySkin()
    {
        mCanBuySkin = 1;
        for (int i = 2; i <= 14; i++)
        {
            int tempPrice = GetSkinPrice(i);
            bool tempIsHave = (bool)typeof(GamePref).GetProperty("mIsHaveSkinIndex" + i).GetValue(GamePref.sInstance, null);
            if (!tempIsHave && tempPrice > 0 && GamePref.sInstance.mCoin >= tempPrice)
            {
                mCanBuySkin = i;
                break;
            }
        }
        return mCanBuySkin;
    }

    /// <summary>
    /// The price of the skin IsCanBuySkin chose last, 0 when it found none. Kept from that call, so
    /// it is still the price of that skin after the skin has been bought.
    /// </summary>
    public int ShowCoinNumber()
    {
        return GetSkinPrice(mCanBuySkin);
    }

    /// <summary>
    /// Coin prices as OnSkinSceneBuyButtonClick charges them; 0 for a skin not sold for coins.
    /// </summary>
    private int GetSkinPrice(int aSkinIndex)
    {
        if (aSkinIndex == 2)
        {
            return 100;
        }
        if (aSkinIndex == 3)
        {
            return 500;
        }
        if (aSkinIndex >= 4 && aSkinIndex <= 9)
        {
            return 666;
        }
        if (aSkinIndex >= 10 && aSkinIndex <= 14 && GamePref.sInstance.mIsShowChinese)
        {
            return 666;
        }
        return 0;
    }
}
