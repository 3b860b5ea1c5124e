namespace RENLAVO
{
    public static class DDMsg
    {
        /// <summary>
        /// An information box with one OK button; the text is logged.
        /// </summary>
        public static void msgBox(string aText)
        {
            DDLog.Log("msgBox", aText);
        }
    }
}
