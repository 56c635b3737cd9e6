/*
 * Whether a notification was posted or removed; internal to this assembly.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    internal enum NotificationAction
    {
        Posted,
        Removed,
    }
}
