/*
 * Rate only shows a fixed message box through DDMsg.
 */
namespace RENLAVO
{
    class DDStandaloneRATE : IDDRATE
    {
        public void Rate()
        {
            DDMsg.msgBox("这是评星功能");
        }
    }
}
