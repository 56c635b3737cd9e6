/*
 * A dialog fragment that hosts any IDialogInnerControl. It inflates a layout, adds the inner
 * control to it as a view, and forwards dismissal to the control's OnDialogDismiss. With no inner
 * control, as after the parameterless constructor, it dismisses itself during view creation.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class TransparentDialogFragment : LauncherDialogBase
    {
        private static readonly string TAG = $"X:{typeof(TransparentDialogFragment).Name}";
        private IDialogInnerControl innerControl;

        public TransparentDialogFragment() : base() { }

        public TransparentDialogFragment(IDialogInnerControl innerControl) : base()
        {
            this.innerControl = innerControl;
        }

        #region Override Methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.Dialog.SetTitle("Resize");
            ViewGroup dialogView = (RelativeLayout)inflater.Inflate(Resource.Layout.dialog_startview_resize, container, false);

            // The inner control is added only when one was supplied; otherwise the fragment
            // dismisses itself and returns the empty layout.
            if (this.innerControl != null)
            {
                // The inner control must also be a View; otherwise this cast throws
                // InvalidCastException.
                dialogView.AddView((View)this.innerControl);
            }
            else
            {
                this.Dismiss();
            }

            return dialogView;
        }

        public override void OnDismiss(Android.Content.IDialogInterface dialog)
        {
            // The base dismissal runs first, then the inner control is notified.
            base.OnDismiss(dialog);

            if (this.innerControl != null)
            {
                this.innerControl.OnDialogDismiss();
            }
        }
        #endregion Override Methods
    }
}
