/*
 * Delivery routes: over the network or into pickup directories.
 */
namespace UT.System.Net.Mail
{
    public enum SmtpDeliveryMethod
    {
        Network,
        SpecifiedPickupDirectory,
        PickupDirectoryFromIis,
    }
}
