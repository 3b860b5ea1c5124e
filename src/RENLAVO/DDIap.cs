namespace RENLAVO
{
    /// <summary>
    /// The game's purchase facade over the store service. Items are registered and the bought
    /// callback set before Init.
    /// </summary>
    public class DDIap
    {
        static DDIap _sInstance;
        public static DDIap sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    _sInstance = new DDIap();
                }
                return _sInstance;
            }
        }

        /// <summary>
        /// The app's number, sent with the startup and resume reports.
        /// </summary>
        public int pGlobalAppNum { get; set; }

        public void RegComsumable可消耗(string aItemID)
        {
            DDInterface.sInstance.iap.RegComsumable可消耗(aItemID);
        }

        public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
        {
            DDInterface.sInstance.iap.RegFindBoughtDelay(aOnBought);
        }

        public void Init()
        {
            DDInterface.sInstance.iap.Init();
        }

        /// <summary>
        /// errInfo is null or empty on success.
        /// </summary>
        public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
        {
            DDInterface.sInstance.iap.Buy(aItemID, aOnBuy);
        }
    }
}
