/*
 * Shows a framed dialog with a title, a message taken from a string resource, a progress bar whose
 * maximum is fixed at construction, and an optional cancel button. Callers push values through
 * UpdateProgress. The bar exists only after OnCreateView has run, and OnDismiss marks the dialog
 * finished so later updates are dropped.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using System;
    using static Utility.ThemeUtilities;
    using static Utility.Utilities;

    using AView = Android.Views.View;

    public class ProgressDialog : LauncherDialogBase
    {
        private ScrollView progressDialogView;
        private ProgressBar progressDialogProgressBar;
        private bool isDismissed;
        private readonly string title;
        private readonly int messageResource;
        private readonly Action cancelCallback;
        private readonly int maxValue;

        /// <summary>
        /// Fragment recreation uses this constructor. No title is set, the maximum is 0, and with
        /// no callback the cancel button is hidden.
        /// </summary>
        public ProgressDialog()
       {
        }

        public ProgressDialog(string title, int messageResource, int maxValue, Action cancelCallback)
        {
            this.title = title;
            this.messageResource = messageResource;
            this.cancelCallback = cancelCallback;
            this.maxValue = maxValue;
        }

        public override AView OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var context = MainActivity.MainActivityInstance;
            // The inflater passed in is replaced by the activity's own, so the inflated views take
            // the activity's context.
            inflater = (LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService);
            this.progressDialogView = (ScrollView)inflater.Inflate(Resource.Layout.dialog_progress, container, false);

            // Title
            var title = this.progressDialogView.FindViewById<TextView>(Resource.Id.progressDialogHeaderTextView);
            if (!string.IsNullOrEmpty(this.title))
            {
                title.Text = this.title;
            }

            var messageTextView = this.progressDialogView.FindViewById<TextView>(Resource.Id.dialog_header_description);
            // mainActivity was set by the base OnCreate, which runs before this view is created.
            messageTextView.Text = this.mainActivity.GetString(this.messageResource);

            this.progressDialogProgressBar = this.progressDialogView.FindViewById<ProgressBar>(Resource.Id.progressDialogProgressBar);
            // ProgressBar clamps values to this maximum. For example, with a maximum of 100,
            // UpdateProgress(150) shows a full bar.
            this.progressDialogProgressBar.Max = this.maxValue;

            var cancelButton = this.progressDialogView.FindViewById<IconizedButton>(Resource.Id.cancel_button);
            // The cancel action runs before the dialog closes.
            cancelButton.Click += (sender, args) =>
            {
                this.cancelCallback?.Invoke();
                this.Dismiss();
            };

            if (this.cancelCallback == null)
            {
                cancelButton.Visibility = ViewStates.Gone;
            }

            var dialog = this.progressDialogView.FindViewById<RelativeLayout>(Resource.Id.progress_dialog_container);
            var radius = this.mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : this.mainActivity.DeviceConstants.WideRadius;
            SetRoundedViewColorAndRadius(dialog, WindowColor, radius, OutlineColor1);

            return this.progressDialogView;
        }

        /// <summary>
        /// Calls made before the view exists (bar still null) or after dismissal return without
        /// effect.
        /// </summary>
        public void UpdateProgress(int progress)
        {
            if (this.isDismissed || this.progressDialogProgressBar == null)
            {
                return;
            }

            this.progressDialogProgressBar.Progress = progress;
        }

        /// <summary>
        /// Only sets the flag, so UpdateProgress ignores every later value.
        /// </summary>
        public override void OnDismiss(global::Android.Content.IDialogInterface dialog)
        {
            this.isDismissed = true;
        }
    }
}
