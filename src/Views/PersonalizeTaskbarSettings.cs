/*
 * Builds the taskbar personalization page. DrawViews inflates its layout into this vertical,
 * full-size container, and InitializeView finds the inflated controls, so it depends on DrawViews
 * having run first. Each switch is loaded from a LauncherSettings value and writes back through
 * the matching Update method when toggled; switches that show an item invert the stored hide flag.
 * Some switches are set to Gone when a device feature is missing or by device size. The
 * hide-taskbar switch is also refreshed from HideTaskBarSettingChanged, so a change made elsewhere
 * appears on this page.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Taskbar settings page; like the Start panel page it keeps no setting values of its own and
    /// reads LauncherSettings when it is initialized.
    /// </summary>
    public class PersonalizeTaskbarSettings : PersonalizeSettingsBase
    {
        /// <summary>
        /// Kept as a field, unlike the other switches, because the named CheckedChange handler is a
        /// separate method that reads it.
        /// </summary>
        private IconizedSwitch hideTaskbarSwitch;
        public PersonalizeTaskbarSettings(Context context) : base(context)
        {
        }

        public PersonalizeTaskbarSettings(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PersonalizeTaskbarSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeTaskbarSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Inflates the taskbar layout with this view as its root, then makes the page fill its
        /// parent and stack vertically.
        /// </summary>
        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.settings_personalize_taskbar, this);
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Orientation = Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            hideTaskbarSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_hidetaskbar);
            // Mapped directly, not inverted: a checked switch means the taskbar is hidden.
            hideTaskbarSwitch.Checked = LauncherSettings.HideTaskBar;
            hideTaskbarSwitch.CheckedChange += HideTaskbarSwitch_CheckedChange;
            // Keeps the switch in step when HideTaskBar changes through another path; the callback
            // reads the current setting rather than the event arguments.
            LauncherSettings.HideTaskBarSettingChanged += (sender, e) =>
            {
                hideTaskbarSwitch.Checked = LauncherSettings.HideTaskBar;
            };

            IconizedSwitch showCellSignalButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showCellSignalButton);
            // Set to Gone, so it takes no space, when telephony is unavailable; it is still loaded
            // and wired either way.
            showCellSignalButtonSwitch.Visibility = MainActivity.PermissionsManager.IsTelephonyFeatureAvailable() ? ViewStates.Visible : ViewStates.Gone;
            showCellSignalButtonSwitch.Checked = LauncherSettings.ShowCellSignalButton;
            showCellSignalButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateShowCellSignalButtonSetting(showCellSignalButtonSwitch.Checked);
            };

            IconizedSwitch showBluetoothButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showBluetoothButton);
            // Same rule, based on whether Bluetooth is available.
            showBluetoothButtonSwitch.Visibility = MainActivity.PermissionsManager.IsBluetoothFeatureAvailable() ? ViewStates.Visible : ViewStates.Gone;
            showBluetoothButtonSwitch.Checked = LauncherSettings.ShowBluetoothButton;
            showBluetoothButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateShowBluetoothButtonSetting(showBluetoothButtonSwitch.Checked);
            };

            IconizedSwitch showHomeButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showHomeButton);
            // Gone when DeviceSize is 2 or less and visible otherwise; the switch stays bound to
            // its setting even when hidden.
            showHomeButtonSwitch.Visibility = MainActivity.DeviceConstants.DeviceSize <= 2 ? ViewStates.Gone : ViewStates.Visible;
            // Unlike the cell signal and Bluetooth switches, this one inverts a stored hide flag
            // on load and on save, as do the Cortana, Wi-Fi, volume, battery and date-time
            // switches.
            showHomeButtonSwitch.Checked = !LauncherSettings.HideHomeButton;
            showHomeButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideHomeButtonSetting(!showHomeButtonSwitch.Checked);
            };

            IconizedSwitch showCortanaButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showCortanaButton);
            showCortanaButtonSwitch.Checked = !LauncherSettings.HideCortanaButton;
            showCortanaButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideCortanaButtonSetting(!showCortanaButtonSwitch.Checked);
            };

            IconizedSwitch showWifiButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showWifiButton);
            showWifiButtonSwitch.Checked = !LauncherSettings.HideWifiButton;
            showWifiButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideWifiButtonSetting(!showWifiButtonSwitch.Checked);
            };

            IconizedSwitch showRecentAppsSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showRecentApps);
            // Mapped directly, since this setting is stored in its show sense.
            showRecentAppsSwitch.Checked = LauncherSettings.ShowRecentAppsOnTaskbar;
            showRecentAppsSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateShowRecentAppsOnTaskbarSetting(showRecentAppsSwitch.Checked);
            };

            IconizedSwitch showVolumeButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showVolumeButton);
            showVolumeButtonSwitch.Checked = !LauncherSettings.HideVolumeButton;
            showVolumeButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideVolumeButtonSetting(!showVolumeButtonSwitch.Checked);
            };

            IconizedSwitch showBatteryButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showBatteryButton);
            showBatteryButtonSwitch.Checked = !LauncherSettings.HideBatteryButton;
            showBatteryButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideBatteryButtonSetting(!showBatteryButtonSwitch.Checked);
            };

            IconizedSwitch showDateTimeButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizetaskbar_showDateTimeButton);
            showDateTimeButtonSwitch.Checked = !LauncherSettings.HideDateTimeButton;
            showDateTimeButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideDateTimeButtonSetting(!showDateTimeButtonSwitch.Checked);
            };
        }

        /// <summary>
        /// Saves the switch's current state as the hide-taskbar setting, reading the field rather
        /// than the event arguments.
        /// </summary>
        private void HideTaskbarSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            LauncherSettings.UpdateHideTaskBarSetting(hideTaskbarSwitch.Checked);
        }
    }
}
