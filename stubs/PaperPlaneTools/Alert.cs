// Stand-in for the third-party PaperPlaneTools alert plug-in: only the Alert type, which
// src/PaperPlaneTools/IAlertPlatformAdapter.cs names. Nothing calls a member of it.
namespace PaperPlaneTools
{
    public class Alert
    {
    }
}
