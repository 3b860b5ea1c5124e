/*
 * Implements DDInterface by building each of five services from its type parameter on first read
 * and caching it. Each property is independent, so reading one builds no other service. The type
 * arguments pick the concrete set; DDNorriniaImpl and DDStandaloneImpl are the two combinations.
 */
namespace RENLAVO
{
    class DDImpl<IAPCLASS, ADCLASS, LOGCLASS, RATECLASS, MOREAPPSCLASS> : DDInterface
        where IAPCLASS : class, IDDIAP, new()
        where ADCLASS : class, IDDAD, new()
        where LOGCLASS : class, IDDLOG, new()
        where RATECLASS : class, IDDRATE, new()
        where MOREAPPSCLASS : class, IDDMoreApps, new()
    {
        /// <summary>
        /// Each field stays null until its property is first read, then holds the one instance for
        /// the life of this object.
        /// </summary>
        IDDIAP mIapImpl;
        IDDAD mAdImpl;
        IDDLOG mLogImpl;
        IDDRATE mRateImpl;
        IDDMoreApps mMoreappsImpl;

        public override IDDIAP iap
        {
            get
            {
                // Lazy creation means side effects in a service constructor run on first property
                // access. DDNorriniaIAP, for example, loads a Java class and spawns a GameObject.
                if (mIapImpl == null)
                {
                    mIapImpl = new IAPCLASS();
                }
                return mIapImpl;
            }
        }

        public override IDDAD ad
        {
            get
            {
                // Same lazy pattern as iap: later reads return the cached object.
                if (mAdImpl == null)
                {
                    mAdImpl = new ADCLASS();
                }
                return mAdImpl;
            }
        }

        public override IDDLOG log
        {
            get
            {
                if (mLogImpl == null)
                {
                    mLogImpl = new LOGCLASS();
                }
                return mLogImpl;
            }
        }

        public override IDDRATE rate
        {
            get
            {
                if (mRateImpl == null)
                {
                    mRateImpl = new RATECLASS();
                }
                return mRateImpl;
            }
        }

        public override IDDMoreApps moreapps
        {
            get
            {
                if (mMoreappsImpl == null)
                {
                    mMoreappsImpl = new MOREAPPSCLASS();
                }
                return mMoreappsImpl;
            }
        }
    }
}
