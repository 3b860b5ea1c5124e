namespace RENLAVO
{
    public static class DDRandom
    {
        /// <summary>
        /// aMin to aMax - 1, through UnityEngine.Random. aOwner is the caller, which any object
        /// may be.
        /// </summary>
        public static int RangeInt(object aOwner, int aMin, int aMax)
        {
            return UnityEngine.Random.Range(aMin, aMax);
        }
    }
}
