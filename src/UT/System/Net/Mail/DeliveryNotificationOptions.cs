/*
 * Notification flags are bits, so OnSuccess | OnFailure gives 3.
 */
using System;

namespace UT.System.Net.Mail
{
    [Flags]
    public enum DeliveryNotificationOptions
    {
        None = 0, // 0x00000000
        OnSuccess = 1,
        OnFailure = 2,
        Delay = 4,
        Never = 134217728, // 0x08000000
    }
}
