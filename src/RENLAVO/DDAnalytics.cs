/*
 * Forwards a named analytics event to the log service that DDInterface holds.
 */
namespace RENLAVO
{
    public static class DDAnalytics
    {
        public static void LogEvent(string aEventName)
        {
            DDInterface.sInstance.log.LogEvent(aEventName);
        }
    }
}
