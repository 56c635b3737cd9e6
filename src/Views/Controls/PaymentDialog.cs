/*
 * Shows a dialog that hosts PaymentControl and returns the chosen product through a callback. OK
 * starts out disabled, and PaymentControl enables it through EnableOKButton once the user clicks a
 * product. OK passes the control's SelectedSkuDetails to the callback and closes the dialog, while
 * Cancel only closes it. When the view is destroyed, the control removes its billing subscription
 * through OnDismiss.
 */
using System;

using Android.BillingClient.Api;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using Fragment = AndroidX.Fragment.App.DialogFragment;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class PaymentDialog: LauncherDialogBase
    {
        ScrollView PaymentDialogView;
        PaymentControl paymentControl;
        readonly Action<SkuDetails> paymentCallback;
        /// <summary>
        /// With this constructor the callback is null, so OK only dismisses the dialog.
        /// </summary>
        public PaymentDialog()
        {
            
        }
        public PaymentDialog(Action<SkuDetails> paymentCallback)
        {
            this.paymentCallback = paymentCallback;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            PaymentDialogView = (ScrollView)inflater.Inflate(Resource.Layout.PaymentDialog, container, false);
            paymentControl = PaymentDialogView.FindViewById<PaymentControl>(Resource.Id.paymentControl);
            // The dialog passes itself to the control, which the control uses to dismiss the
            // dialog and to enable OK.
            paymentControl.Initialize(mainActivity, this);
            var cancelButton = PaymentDialogView.FindViewById<IconizedButton>(Resource.Id.cancelButton);
            var okButton = PaymentDialogView.FindViewById<IconizedButton>(Resource.Id.okButton);
            // OK starts disabled and there is no method here that disables it again, so once a
            // product is clicked it stays enabled.
            okButton.Enabled = false;
            cancelButton.Click += (sender, args) =>
            {
                Dismiss();
            };
            okButton.Click += (sender, args) =>
            {
                // The callback gets the control's current selection, which is null if no product
                // matched the clicked SKU.
                var selectedSku = paymentControl.SelectedSkuDetails == null ? null : paymentControl.SelectedSkuDetails;
                paymentCallback?.Invoke(selectedSku);
                Dismiss();
            };
            var paymentPage = PaymentDialogView.FindViewById<RelativeLayout>(Resource.Id.paymentPage);
            var colorOverride = mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.WideRadius;
            SetRoundedViewColorAndRadius(paymentPage, Utility.ThemeUtilities.WindowColor, colorOverride, Utility.ThemeUtilities.OutlineColor1);
            return PaymentDialogView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // This removes the control's BillingDataFetched handler, so a closed dialog no longer
            // reacts to billing updates.
            paymentControl.OnDismiss();
        }

        public void EnableOKButton()
        {
            var okButton = PaymentDialogView.FindViewById<IconizedButton>(Resource.Id.okButton);
            okButton.Enabled = true;
        }
    }
}
