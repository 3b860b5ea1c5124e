using UnityEngine;

namespace RENLAVO
{
    abstract class DDInterface
    {
        public abstract IDDIAP iap { get; }
        public abstract IDDAD ad { get; }
        public abstract IDDLOG log { get; }
        public abstract IDDRATE rate { get; }
        public abstract IDDMoreApps moreapps { get; }

        /// <summary>
        /// Created on first access. This getter always builds DDNorriniaImpl, so it never returns
        /// the standalone simulator.
        /// </summary>
        static DDInterface _sInstance = null;
        public static DDInterface sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    _sInstance = new DDNorriniaImpl();
                }
                return _sInstance;
            }
        }
    }
}
