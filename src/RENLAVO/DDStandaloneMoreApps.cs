/*
 * Opening more apps only shows a fixed message box through DDMsg.
 */
namespace RENLAVO
{
    public class DDStandaloneMoreApps : IDDMoreApps
    {
        public void Open()
        {
            DDMsg.msgBox("你点击了MoreApps");
        }
    }
}
