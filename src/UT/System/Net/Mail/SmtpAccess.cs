/*
 * Levels of SMTP access, from None up to unrestricted ports.
 */
namespace UT.System.Net.Mail
{
    public enum SmtpAccess
    {
        None,
        Connect,
        ConnectToUnrestrictedPort,
    }
}
