/*
 * Handler for send completion, given the sender and AsyncCompletedEventArgs.
 */
using System.ComponentModel;

namespace UT.System.Net.Mail
{
    public delegate void SendCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
