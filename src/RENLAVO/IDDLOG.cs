/*
 * Contract for logging an event identified only by its name.
 */
namespace RENLAVO
{
    public interface IDDLOG
    {
        void LogEvent(string eventName);
    }
}
