/*
 * Shows battery charge, charging state, power-saver state and screen brightness, and offers
 * buttons that open the system battery-saver and display settings. Initialize caches the text
 * views and buttons into fields, so it must run before RecurringPopulationWorkAsync, which reads
 * them on every refresh. Each refresh rereads all values from Utilities and Xamarin.Essentials and
 * rewrites the views.
 */
using Android.App;
using Android.Content;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class BatteryViewLayout : DynamicViewLayoutBase
    {
        /// <summary>
        /// This field and the next three are set once in Initialize and reused by every refresh.
        /// </summary>
        TextView batteryPercentView;
        TextView chargingView;
        CompoundButtonControl powerSaverButton;
        CompoundButtonControl brightnessButton;

        public BatteryViewLayout(Context context) : base(context)
        {
        }

        public BatteryViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BatteryViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected BatteryViewLayout(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            var batteryPercentIcon = FindViewById<IconTextView>(Resource.Id.batteryPercentIcon);
            batteryPercentView = FindViewById<TextView>(Resource.Id.batteryPercentView);
            chargingView = FindViewById<TextView>(Resource.Id.chargingView);
            
            powerSaverButton = FindViewById<CompoundButtonControl>(Resource.Id.powerSaverButton);
            powerSaverButton.ConfigureAsyncButtonHandlers(mainActivity, null, OnPowerSaverButtonClicked);

            brightnessButton = FindViewById<CompoundButtonControl>(Resource.Id.brightnessButton);
            brightnessButton.ConfigureAsyncButtonHandlers(mainActivity, null, OnBrightnessButtonClicked);

            // The brightness button is hidden on devices where the display-settings intent cannot
            // be resolved.
            if(!mainActivity.PermissionsManager.DoesDisplaySettingsIntentExistOnDevice())
            {
                brightnessButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Unlike the power-saver handler, this one has no fallback intent. The third argument
        /// names a message resource tied to a failed launch.
        /// </summary>
        async Task OnBrightnessButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);
            ((MainActivity)Context).TryStartActivityForResult(new Android.Content.Intent(Android.Provider.Settings.ActionDisplaySettings), RequestCode.StartActivityForResult, Resource.String.cannotAccessDisplaySettings);
        }

        async Task OnPowerSaverButtonClicked(MainActivity mainActivity, View button, int? currentViewId)
        {
            await Task.Delay(0);

            // The standard battery-saver action is tried first. If TryStartActivityForResult
            // reports failure, an explicit Settings-app activity is tried instead.
            if (!mainActivity.TryStartActivityForResult(new Android.Content.Intent(Android.Provider.Settings.ActionBatterySaverSettings), RequestCode.StartActivityForResult))
            {
                Intent powerUsageIntent = new Intent();
                powerUsageIntent.SetComponent(new ComponentName("com.android.settings", "com.android.settings.Settings$BatterySaverSettingsActivity"));
                // Only this second attempt passes a message resource.
                this.mainActivity.TryStartActivityForResult(powerUsageIntent, RequestCode.StartActivityForResult, Resource.String.errorOpeningXViewSettings);
            }
        }

        /// <summary>
        /// Any status other than On, including Unknown, counts as off.
        /// </summary>
        public static bool IsPowerSaverOn()
        {
            return Battery.EnergySaverStatus == EnergySaverStatus.On;
        }

        void UpdateBatteryPercentIcon()
        {
            var batteryPercentIcon = FindViewById<IconTextView>(Resource.Id.batteryPercentIcon);
            var powerSaverPercentIcon = FindViewById<IconTextView>(Resource.Id.powerSaverPercentIcon);
            var viewLayout = ((Activity)mainActivity).FindViewById<BatteryViewLayout>(Resource.Id.batteryView);

            // The icon glyph comes from a string resource chosen by Utilities for the current
            // charge.
            batteryPercentIcon.Text = Context.GetString(Utilities.GetIconResourceForBatteryPercent());
            // The power-saver overlay icon is shown only while energy saver is on; otherwise it is
            // removed from layout.
            powerSaverPercentIcon.Visibility = IsPowerSaverOn() ? ViewStates.Visible : ViewStates.Gone;
        }

        void UpdatePowerSaverStatus()
        {
            powerSaverButton.Latched = IsPowerSaverOn();
        }

        void UpdateBrightnessStatus()
        {
            // This shows the percentage with a sign. For example, 45 gives "45%".
            brightnessButton.ButtonText = $"{Utilities.GetScreenBrightnessPercentage(mainActivity)}%";
        }

        void UpdateBatteryStatus()
        {
            batteryPercentView.Text = $"{Utilities.BatteryCharge}%";

            switch (Utilities.BatteryState)
            {
                // Discharging and NotCharging share the "discharging" text.
                case BatteryState.Discharging:
                case BatteryState.NotCharging:
                    chargingView.Text = Context.GetString(Resource.String.discharging);
                    break;
                case BatteryState.Charging:
                    chargingView.Text = Context.GetString(Resource.String.charging);
                    break;
                // A full battery is reported with the "plugged" text.
                case BatteryState.Full:
                    chargingView.Text = Context.GetString(Resource.String.plugged);
                    break;
                // Any unlisted state leaves chargingView with whatever text it had from the last
                // refresh.
                default:
                    break;
            }
        }

        #region IPageView
        protected override int RecurringIntervalInMilliSeconds => Constants.BATTERY_REFRESH_DURATION_MS;
        protected override async Task OneTimePopulationWorkAsync()
        {
            await Task.Delay(0);
        }
        protected override async Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0);
            // Every value is rewritten on each pass, so a change in any reading shows up by the
            // next interval.
            UpdateBatteryPercentIcon();

            UpdateBrightnessStatus();
            UpdateBatteryStatus();
            UpdatePowerSaverStatus();
            // This always returns true, unlike the About page's override.
            return true;
        }
        #endregion
    }
}
