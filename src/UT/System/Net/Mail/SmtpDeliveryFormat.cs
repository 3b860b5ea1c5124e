/*
 * Delivery encoding choices; SevenBit is first, so it is 0.
 */
namespace UT.System.Net.Mail
{
    public enum SmtpDeliveryFormat
    {
        SevenBit,
        International,
    }
}
