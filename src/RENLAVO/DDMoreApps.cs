/*
 * Forwards Open to the moreapps member of DDInterface's shared instance.
 */
namespace RENLAVO
{
    public static class DDMoreApps
    {
        public static void Open()
        {
            DDInterface.sInstance.moreapps.Open();
        }
    }
}
