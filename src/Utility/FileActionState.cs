/*
 * Outcome of a file action; NA is member zero and so the default value.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum FileActionState
    {
        NA,
        Succeeded,
        Failed,
        EmptyFile,
        NoOp,
        Canceled,
    }
}
