/*
 * Shows a framed confirmation dialog with an optional title, message and button captions. Pressing
 * either button runs the matching caller-supplied action and then closes the dialog. The
 * constructor only stores the texts and callbacks. OnCreateView does the rest: the fragment
 * framework calls it after the base class's OnCreate has set mainActivity, and it inflates the
 * layout, fills in any non-empty texts, wires both buttons and rounds the background. An empty or
 * null text leaves the caption the layout already has.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using static Utility.ThemeUtilities;
    using static Utility.Utilities;

    using System;

    using AView = global::Android.Views.View;

    public class ConfirmationDialog : LauncherDialogBase
    {
        private readonly string title;
        private readonly string message;

        private readonly string okButtonText;
        private readonly string cancelButtonText;
        private readonly Action confirmationCallback;
        private readonly Action cancelCallback;

        private ScrollView confirmationDialogView;

        /// <summary>
        /// Fragments recreated by the framework use this constructor. Every field stays null, so
        /// the layout's own texts remain, neither button runs a callback, and the cancel button is
        /// hidden.
        /// </summary>
        public ConfirmationDialog()
       {
        }

        public ConfirmationDialog(string title, string message, string okButtonText, string cancelButtonText, Action confirmationCallback, Action cancelCallback)
        {
            this.title = title;
            this.message = message;
            this.okButtonText = okButtonText;
            this.cancelButtonText = cancelButtonText;
            this.confirmationCallback = confirmationCallback;
            this.cancelCallback = cancelCallback;
        }

        public override AView OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.confirmationDialogView = (ScrollView)inflater.Inflate(Resource.Layout.dialog_confirmation, container, false);

            // Title
            var title = this.confirmationDialogView.FindViewById<TextView>(Resource.Id.dialog_header_title);
            if (!string.IsNullOrEmpty(this.title))
            {
                title.Text = this.title;
            }

            // Message
            var message = this.confirmationDialogView.FindViewById<TextView>(Resource.Id.dialog_header_description);
            if (!string.IsNullOrEmpty(this.message))
            {
                message.Text = this.message;
            }

            // Cancel button
            var cancelButton = this.confirmationDialogView.FindViewById<IconizedButton>(Resource.Id.cancel_button);
            if (!string.IsNullOrEmpty(this.cancelButtonText))
            {
                cancelButton.ButtonText = this.cancelButtonText;
            }

            // The callback runs before Dismiss. A null cancel action still closes the dialog.
            cancelButton.Click += (sender, args) =>
            {
                this.cancelCallback?.Invoke();
                this.Dismiss();
            };

            // Ok Button
            var okButton = this.confirmationDialogView.FindViewById<IconizedButton>(Resource.Id.okay_button);
            if (!string.IsNullOrEmpty(this.okButtonText))
            {
                okButton.ButtonText = this.okButtonText;
            }

            okButton.Click += (sender, args) =>
            {
                this.confirmationCallback?.Invoke();
                this.Dismiss();
            };

            // The cancel button's visibility depends on the confirmation action, not the cancel
            // action. Without something to confirm, the dialog becomes a single-button notice
            // whose OK button only closes it.
            if (this.confirmationCallback == null)
            {
                cancelButton.Visibility = ViewStates.Gone;
            }

            // Background container
            var dialog = this.confirmationDialogView.FindViewById<RelativeLayout>(Resource.Id.confirmation_dialog_container);
            // Legacy mode gives square corners (radius 0). Otherwise the device's WideRadius is
            // used. This line depends on mainActivity, which the base OnCreate has already set.
            var radius = this.mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : this.mainActivity.DeviceConstants.WideRadius;
            SetRoundedViewColorAndRadius(dialog, WindowColor, radius, OutlineColor1);

            return this.confirmationDialogView;
        }
    }
}
