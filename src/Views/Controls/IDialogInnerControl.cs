/*
 * Lets a control inside a dialog react when the dialog is dismissed.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public interface IDialogInnerControl
    {
        void OnDialogDismiss();
    }
}
