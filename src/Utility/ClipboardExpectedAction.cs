/*
 * Which clipboard action is pending: none, a cut, or a copy.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum ClipboardExpectedAction
    {
        None,
        Cut,
        Copy
    }
}
