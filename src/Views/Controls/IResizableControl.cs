/*
 * Contract for controls hosted in a resizable dialog: capability flags, launch and dismiss hooks,
 * arrow-key handlers and a size reset.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public interface IResizableControl
    {
        bool SupportSmoothResize { get; }
        bool IsWidthChangeable { get; }
        bool SupportsResettingSize { get; }
        void OnDialogLaunch();
        void OnPressDownArrow();
        void OnPressLeftArrow();
        void OnPressRightArrow();
        void OnDialogDismiss();
        void OnPressUpArrow();
        void OnResetSize();
    }
}
