/*
 * Shows the phone's carrier name, a roaming marker, the cell signal level and the call state, all
 * read from the activity's TelephoneService. Initialize caches that service, subscribes to call
 * state changes and wires the signal button. OneTimePopulationWorkAsync hides the whole view
 * unless both the location and read-phone-state permission checks pass; if they pass, it borrows
 * the WifiService owned by the activity's WifiViewLayout. RecurringPopulationWorkAsync rewrites
 * every field on the telephony refresh interval and again whenever the call state changes. Tapping
 * the signal button opens the airplane mode settings through the borrowed WifiService.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class CellInfoViewLayout : DynamicViewLayoutBase
    {
        private TelephoneService telephoneService;
        private LauncherWifiService wifiService;
        /// <summary>
        /// Shows the signal icon and label and also acts as the airplane mode shortcut.
        /// </summary>
        private CompoundButtonControl signalStengthButton;

        public CellInfoViewLayout(Context context) : base(context)
        {
        }

        public CellInfoViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CellInfoViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CellInfoViewLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            telephoneService = mainActivity.TelephoneService;
            // Subscribing here lets a call starting or ending update the call mode label right
            // away instead of waiting for the interval.
            telephoneService.OnPhoneCallStateChanged += TelephoneService_OnPhoneCallStateChanged;
            signalStengthButton = FindViewById<CompoundButtonControl>(Resource.Id.signal_status_value);
            Utilities.ConfigureAsyncButtonHandlers
            (
                signalStengthButton,
                mainActivity,
                null,
                OnAirplaneModeButtonClicked
            );
        }

        private void TelephoneService_OnPhoneCallStateChanged(object sender, EventArgs e)
        {
            RecurringPopulationWorkAsync();
        }

        protected override int RecurringIntervalInMilliSeconds => Constants.TELEPHONY_REFRESH_DURATION_MS;

        protected async override Task OneTimePopulationWorkAsync()
        {
            // The checks run in order: without location permission the view is hidden, and both
            // the read-phone-state check and the WifiService lookup are skipped.
            if (!mainActivity.PermissionsManager.CheckLocationPermission(PermissionsManager.LocationPermissionRequestIdFromCellInfoView))
            {
                Visibility = ViewStates.Gone;
                return;
            }

            if (!mainActivity.PermissionsManager.CheckReadPhoneStatePermission(PermissionsManager.ReadPhoneStatePermissionRequestIdFromCellView))
            {
                Visibility = ViewStates.Gone;
                return;
            }

            await Task.Delay(0);
            // Requires a WifiViewLayout with the id wifiView in the activity's layout, and is
            // reached only after both permissions pass.
            wifiService = mainActivity.FindViewById<WifiViewLayout>(Resource.Id.wifiView).WifiService;
        }

        protected async override Task<bool> RecurringPopulationWorkAsync()
        {
            // Before Initialize has run there is no service, so the method returns false without
            // touching any view.
            if (telephoneService == null)
            {
                return false;
            }

            await Task.Delay(0);
            FindViewById<TextView>(Resource.Id.telephony_carrier_value).Text = telephoneService.CarrierName;
            // The roaming label is shown only while roaming; Gone also removes it from the layout,
            // so it takes no space otherwise.
            FindViewById<TextView>(Resource.Id.telephony_roaming_value).Visibility = telephoneService.Roaming ? ViewStates.Visible : ViewStates.Gone;
            signalStengthButton.ButtonIcon = telephoneService.GetIconTextForCellSignal();
            signalStengthButton.ButtonText = telephoneService.GetCellSignalLabel();
            FindViewById<TextView>(Resource.Id.telephony_call_mode).Text = telephoneService.GetCallStateLabel();

            return true;
        }

        private async Task OnAirplaneModeButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);
            wifiService.LaunchAirplanModeSettings();
        }
    }
}
