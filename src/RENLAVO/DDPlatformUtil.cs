namespace RENLAVO
{
    /// <summary>
    /// Other apps and URL schemes on the device. None exist on this player, so every check and
    /// launch answers false.
    /// </summary>
    public static class DDPlatformUtil
    {
        public static bool HasPackage(string aPackage)
        {
            return false;
        }

        public static bool StartPackage(string aPackage, string aActivity)
        {
            return false;
        }

        public static bool HasSchema(string aSchema)
        {
            return false;
        }

        public static bool OpenSchema(string aSchema)
        {
            return false;
        }
    }
}
