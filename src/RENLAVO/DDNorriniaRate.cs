/*
 * Satisfies IDDRATE with a Rate method that has no effect.
 */
using UnityEngine;

namespace RENLAVO
{
    public class DDNorriniaRate : IDDRATE
    {
        public void Rate()
        {
        }
    }
}
