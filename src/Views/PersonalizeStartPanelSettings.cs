/*
 * Builds the Start panel personalization page. DrawViews inflates its layout into this vertical,
 * full-size container, and InitializeView then finds the inflated controls, so it works only after
 * DrawViews has run. Each switch is loaded from a LauncherSettings value and writes back through
 * the matching Update method when toggled. Two seek bars pick a column count and a recent apps
 * count: their zero-based progress is offset by a minimum, and each change saves the new count and
 * rewrites the label beside the bar. A resize button shows the Start view and then starts its
 * resize.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Settings page whose controls read and write LauncherSettings directly; apart from the seek
    /// bar bounds it keeps no copy of the settings.
    /// </summary>
    public class PersonalizeStartPanelSettings : PersonalizeSettingsBase
    {
        /// <summary>
        /// Label and seek bar for the pinned apps column count; SetPinnedAppsColumnsCount rewrites
        /// the label whenever the bar moves.
        /// </summary>
        private TextView tiledAppsColumnsCountView;
        private SeekBar tiledAppsColumnsCountBar;

        /// <summary>
        /// Label and seek bar for the recent view apps count, kept in step the same way through
        /// SetRecentViewAppsCount.
        /// </summary>
        private TextView recentViewAppsCountView;
        private SeekBar recentviewAppsCountBar;

        /// <summary>
        /// Column count bounds copied from DeviceConstants in InitializeView; they stay 0 until
        /// then, so the bar range and the progress offset are right only after that copy.
        /// </summary>
        int pinnedAppsColumnsCountMax;
        int pinnedAppsColumnsCountMin;
        
        /// <summary>
        /// Never assigned, so it keeps the default 0 and bar progress equals the apps count
        /// directly.
        /// </summary>
        readonly int recentViewAppsCountMin;
        /// <summary>
        /// Upper bound of the recent apps count; with the minimum at 0 the bar runs from 0 to 10.
        /// </summary>
        readonly int recentViewAppsCountMax = 10;

        public PersonalizeStartPanelSettings(Context context) : base(context)
        {
        }

        public PersonalizeStartPanelSettings(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PersonalizeStartPanelSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeStartPanelSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Inflates the page layout with this view as its root so the controls become its children,
        /// then makes the page fill its parent and stack vertically.
        /// </summary>
        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.settings_personalize_windows_start_panel, this);
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Orientation = Orientation.Vertical;
        }

        protected override void InitializeView()
        {
            IconizedSwitch lazyLoadIconsSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizestart_lazyloadicons);
            // The switch shows the positive sense while the setting stores the negative one, so
            // the value is inverted on load and again on save; the other switches below do the
            // same, except the lock switch, which maps directly.
            lazyLoadIconsSwitch.Checked = !LauncherSettings.NoLazyLoadStartViewIcons;
            lazyLoadIconsSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateNoLazyLoadStartViewIconsSetting(!lazyLoadIconsSwitch.Checked);
            };

            IconizedSwitch showAppSearchViewSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizestart_showAppSearchView);
            showAppSearchViewSwitch.Checked = !LauncherSettings.HideAppSearchView;
            showAppSearchViewSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideAppSearchViewSetting(!showAppSearchViewSwitch.Checked);
            };

            IconizedSwitch showAppIndexSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizestart_showAppIndex);
            showAppIndexSwitch.Checked = !LauncherSettings.HideAppIndex;
            showAppIndexSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideAppIndexSetting(!showAppIndexSwitch.Checked);
            };

            IconizedSwitch lockTiledAppsSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizestart_lockTiledApps);
            lockTiledAppsSwitch.Checked = LauncherSettings.LockTiledApps;
            lockTiledAppsSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateLockTiledAppsSetting(lockTiledAppsSwitch.Checked);
            };

            // The bounds must be read before the column bar is set up, since its Max, its Progress
            // and the change handler all use them.
            pinnedAppsColumnsCountMax = MainActivity.DeviceConstants.PinnedAppsColumnsCountMax;
            pinnedAppsColumnsCountMin = MainActivity.DeviceConstants.PinnedAppsColumnsCountMin;

            IconizedSwitch showPinningAppsLabel = FindViewById<IconizedSwitch>(Resource.Id.personalizestart_showPinningAppsLabel);
            showPinningAppsLabel.Checked = !LauncherSettings.HidePinnedAppsLabel;
            showPinningAppsLabel.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHidePinningAppsLabelSetting(!showPinningAppsLabel.Checked);
            };

            IconizedSwitch ShowHiddenAppsButtonSwitch = FindViewById<IconizedSwitch>(Resource.Id.personalizestart_showHiddenAppsButton);
            ShowHiddenAppsButtonSwitch.Checked = !LauncherSettings.DoNotShowHiddenAppsButton;
            ShowHiddenAppsButtonSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateDoNotShowHiddenAppsButtonSetting(!ShowHiddenAppsButtonSwitch.Checked);
            };

            tiledAppsColumnsCountView = FindViewById<TextView>(Resource.Id.personalizestart_adjustvisibletilesorder_columnscount_view);
            tiledAppsColumnsCountBar = FindViewById<SeekBar>(Resource.Id.personalizestart_adjustvisibletilesorder_columnscount);
            // Fills the label from the stored value, because the handler runs only on later
            // changes.
            SetPinnedAppsColumnsCount(LauncherSettings.TiledAppsColumnsCount);
            // SeekBar progress starts at 0, so the range is shifted down by the minimum: with a
            // minimum of 2 and a maximum of 6, Max is 4 and a stored count of 5 becomes progress
            // 3.
            tiledAppsColumnsCountBar.Max = pinnedAppsColumnsCountMax - pinnedAppsColumnsCountMin;
            tiledAppsColumnsCountBar.Progress = LauncherSettings.TiledAppsColumnsCount - pinnedAppsColumnsCountMin;
            // Subscribing after Progress is set keeps the initial assignment from running the
            // handler and saving the count back.
            tiledAppsColumnsCountBar.ProgressChanged += PinnedAppsColumnsCountBar_ProgressChanged;

            recentViewAppsCountView = FindViewById<TextView>(Resource.Id.personalizestart_recentviewapps_count_view);
            recentviewAppsCountBar = FindViewById<SeekBar>(Resource.Id.personalizestart_recentviewapps_count);
            SetRecentViewAppsCount(LauncherSettings.RecentViewAppsCount);
            recentviewAppsCountBar.Max = recentViewAppsCountMax - recentViewAppsCountMin;
            // With the minimum at 0 the stored count is used as progress unchanged; for example, 7
            // becomes progress 7.
            recentviewAppsCountBar.Progress = LauncherSettings.RecentViewAppsCount - recentViewAppsCountMin;
            recentviewAppsCountBar.ProgressChanged += RecentviewAppsCountBar_ProgressChanged;

            IconizedButton resizeButton = FindViewById<IconizedButton>(Resource.Id.personalizestart_resize_button);
            resizeButton.Click += (s, e) =>
            {
                // Shows the Start menu for the resize that follows; with the last argument true an
                // open Start menu stays open instead of toggling closed. The out value is discarded.
                Utilities.UpdateDynamicViewsVisibility(MainActivity, Resource.Id.windowsStartView, out _, true);
                // Runs after the visibility update so the Start view is already shown when the
                // resize begins; the two other arguments are passed as null.
                WindowsStartViewLayout.OnResizeButtonClickAsync(MainActivity, null, null);
            };
        }

        private void RecentviewAppsCountBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            int appsCount = e.Progress + recentViewAppsCountMin;
            LauncherSettings.SetRecentViewAppsCount(appsCount);

            SetRecentViewAppsCount(appsCount);
        }

        /// <summary>
        /// Reverses the offset used when the bar was set up: with a minimum of 2, progress 3 saves
        /// a column count of 5, which is also the number the label then shows.
        /// </summary>
        private void PinnedAppsColumnsCountBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            int width = e.Progress + pinnedAppsColumnsCountMin;
            LauncherSettings.SetPinnedAppsColumnsCount(width);

            SetPinnedAppsColumnsCount(width);
        }

        /// <summary>
        /// Writes the count into the label through a localized format string whose placeholder
        /// takes the count; it does not touch the seek bar or the setting.
        /// </summary>
        private void SetPinnedAppsColumnsCount(int columnsCount)
        {
            tiledAppsColumnsCountView.Text = string.Format(Context.GetString(Resource.String.settings_adjust_visible_tiles_order_columns_count_value), columnsCount);
        }

        /// <summary>
        /// Same as the column label, but with the recent view apps format string.
        /// </summary>
        private void SetRecentViewAppsCount(int appsCount)
        {
            recentViewAppsCountView.Text = string.Format(Context.GetString(Resource.String.settings_recent_view_apps_value), appsCount);
        }
    }
}
