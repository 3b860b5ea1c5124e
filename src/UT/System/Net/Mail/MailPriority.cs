/*
 * Three mail priority levels; Normal comes first, so it is 0.
 */
namespace UT.System.Net.Mail
{
    public enum MailPriority
    {
        Normal,
        Low,
        High
    }
}
