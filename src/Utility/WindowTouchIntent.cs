/*
 * What a touch on a window does: nothing, move it, or resize it.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    internal enum WindowTouchIntent
    {
        None,
        Move,
        Resize
    }
}
