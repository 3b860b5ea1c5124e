/*
 * Contract with one parameterless Rate call returning nothing.
 */
namespace RENLAVO
{
    public interface IDDRATE
    {
        void Rate();
    }
}
