/*
 * Builds the desktop personalization panel and keeps its controls in step with the launcher
 * settings. The layout is inflated during construction, and InitializeView runs later through the
 * base Initialize. It loads each control from the current settings and then attaches handlers that
 * write every change straight back. Grid sizes use seek bars that count from the minimum cell
 * count. Icon and label sizes use plus and minus buttons, which are disabled at their limits. A
 * one-time button adds a system folder shortcut to the desktop when none is there yet.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using Com.TalmeRex.Launcher.WinX.Utility;
using System.Linq;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Android.Runtime;
using Android.OS;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeDesktopSettings : PersonalizeSettingsBase
    {
        IconizedButton addThisPCShortCut;
        TextView gridXCellCountView;
        TextView gridYCellCountView;
        SeekBar gridXCellCountBar;
        SeekBar gridYCellCountBar;
        /// <summary>
        /// Grid size bounds read from integer resources; the seek bars hold offsets from minCells,
        /// not absolute counts.
        /// </summary>
        int minCells;
        int maxCells;

        IconizedButton increaseAppSizeButton;
        IconizedButton decreaseAppSizeButton;
        TextView iconSizeTextView;

        IconizedButton increaseAppLabelSizeButton;
        IconizedButton decreaseAppLabelSizeButton;
        TextView iconLabelSizeTextView;

        public PersonalizeDesktopSettings(Context context) : base(context)
        {
        }

        public PersonalizeDesktopSettings(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PersonalizeDesktopSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected PersonalizeDesktopSettings(global::System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Runs from the base constructor, so it executes before this class's constructor bodies;
        /// it must only inflate the layout and set layout properties, not touch the child views'
        /// values.
        /// </summary>
        protected override void DrawViews(Context context)
        {
            // The base call must come first because it sets MainActivity and LauncherSettings from
            // the context.
            base.DrawViews(context);
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.personalize_desktop_settings_view, this);
            LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Called through Initialize after construction, once the inflated children exist;
        /// FindViewById would not find them before DrawViews has inflated the layout.
        /// </summary>
        protected override void InitializeView()
        {
            minCells = Context.Resources.GetInteger(Resource.Integer.desktop_min_cells);
            maxCells = Context.Resources.GetInteger(Resource.Integer.desktop_max_cells);

            gridXCellCountView = FindViewById<TextView>(Resource.Id.gridXCellCountTitle);
            gridYCellCountView = FindViewById<TextView>(Resource.Id.gridYCellCountTitle);
            gridXCellCountBar = FindViewById<SeekBar>(Resource.Id.gridXCellCountBar);
            gridYCellCountBar = FindViewById<SeekBar>(Resource.Id.gridYCellCountBar);

            // With minCells 4 and maxCells 10, for example, Max becomes 6, and a stored
            // CellsCountX of 5 puts Progress at 1.
            SetGridXCellCount(LauncherSettings.CellsCountX);
            gridXCellCountBar.Max = maxCells - minCells;
            gridXCellCountBar.Progress = LauncherSettings.CellsCountX - minCells;
            // The handler is attached only after Progress is set, so the initial assignment does
            // not save the setting back or rewrite the title.
            gridXCellCountBar.ProgressChanged += GridXCellCountBar_ProgressChanged;

            SetGridYCellCount(LauncherSettings.CellsCountY);
            gridYCellCountBar.Max = maxCells - minCells;
            gridYCellCountBar.Progress = LauncherSettings.CellsCountY - minCells;
            gridYCellCountBar.ProgressChanged += GridYCellCountBar_ProgressChanged;

            InitializeAddThisPCButton();

            // The switch shows "show" while the setting stores "hide", so the value is negated
            // both when read and when written.
            var showDesktopFoldersLabelSwitch = FindViewById<IconizedSwitch>(Resource.Id.showDesktopFoldersLabelSwitch);
            showDesktopFoldersLabelSwitch.Checked = !LauncherSettings.HideDesktopFoldersLabel;
            showDesktopFoldersLabelSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideDesktopFoldersLabelSetting(!showDesktopFoldersLabelSwitch.Checked);
            };

            var showDesktopAppsLabelSwitch = FindViewById<IconizedSwitch>(Resource.Id.showDesktopAppsLabelSwitch);
            showDesktopAppsLabelSwitch.Checked = !LauncherSettings.HideDesktopAppsLabel;
            showDesktopAppsLabelSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideDesktopAppsLabelSetting(!showDesktopAppsLabelSwitch.Checked);
            };

            var showAndroidStatusBarSwitch = FindViewById<IconizedSwitch>(Resource.Id.showAndroidStatusBarSwitch);
            showAndroidStatusBarSwitch.Checked = !LauncherSettings.HideAndroidStatusBar;
            showAndroidStatusBarSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateHideAndroidStatusBarSetting(!showAndroidStatusBarSwitch.Checked);
                // The restart dialog appears only when the status bar has just been made visible;
                // hiding it needs no confirmation.
                if (!LauncherSettings.HideAndroidStatusBar)
                {
                    MainActivity.IconPackService.ShowConfirmationDialogForRestartingLauncher(Resource.String.confirm_restart_after_desktop_settings_changed);
                }
            };

            var showAndroidNavigationBarSwitch = FindViewById<IconizedSwitch>(Resource.Id.showAndroidNavigationBarSwitch);
            // This setting is stored as a "show" flag, so unlike the switches above it is copied
            // without negation.
            showAndroidNavigationBarSwitch.Checked = LauncherSettings.ShowAndroidNavigationBar;
            showAndroidNavigationBarSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateShowAndroidNavigationBarSetting(showAndroidNavigationBarSwitch.Checked);
            };

            var moveAppLabelOnReorientationSwitch = FindViewById<IconizedSwitch>(Resource.Id.moveAppLabelOnReorientationSwitch);
            // Checked means the label may move when orientation changes, which is the inverse of
            // KeepLabelAlwaysBelowIcon.
            moveAppLabelOnReorientationSwitch.Checked = !LauncherSettings.KeepLabelAlwaysBelowIcon;
            moveAppLabelOnReorientationSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateKeepLabelAlwaysBelowIconSetting(!moveAppLabelOnReorientationSwitch.Checked);
            };

            var darkAppLabelsSwitch = FindViewById<IconizedSwitch>(Resource.Id.darkAppLabelsSwitch);
            darkAppLabelsSwitch.Checked = LauncherSettings.DarkAppLabels;
            darkAppLabelsSwitch.CheckedChange += (s, e) =>
            {
                LauncherSettings.UpdateDarkAppLabelsSetting(darkAppLabelsSwitch.Checked);
            };

            InitializeAppSizeSettings();
            InitializeAppLabelSizeSettings();
        }

        /// <summary>
        /// Shows the add button only if no desktop app has the fixed system folder identifier as
        /// its package name, and clicking it creates that shortcut.
        /// </summary>
        private void InitializeAddThisPCButton()
        {
            addThisPCShortCut = FindViewById<IconizedButton>(Resource.Id.addShortcutThisPCButton);
            var hasShortcutOnDesktop = MainActivity.AppService.GetDesktopApps().Any(t => t.PackageName == "{F67CAE96-D637-4048-819C-34C51DED1E9F}");
            addThisPCShortCut.Visibility = hasShortcutOnDesktop ? ViewStates.Gone : ViewStates.Visible;

            // The shortcut uses the same identifier string as the check above, so once added it
            // hides the button on later initializations too.
            addThisPCShortCut.Click += (object sender, System.EventArgs args) => 
            {
                var fileExplorerApp = new App()
                {
                    Label = MainActivity.FileExplorerService.ThisPCFolderName,
                    PackageName = "{F67CAE96-D637-4048-819C-34C51DED1E9F}",
                    AppType = AppType.SystemFolderShortcut,
                    ShortcutBitmap = Utilities.ConvertDrawableToBitmap(MainActivity, MainActivity.GetDrawable(Resource.Drawable.this_pc_icon_white))
                };
                MainActivity.AppService.AddAppsToDesktopView(new System.Collections.Generic.List<App>() { fileExplorerApp });
                Utilities.ShowToast(MainActivity, Resource.String.shortcut_added_to_desktop_toast);
                // Hiding the button right away stops the same shortcut from being added twice
                // while this panel stays open.
                addThisPCShortCut.Visibility = ViewStates.Gone;
            };
        }

        /// <summary>
        /// Maps the bar offset back to a cell count, saves it and refreshes the title; at progress
        /// 0 the grid gets exactly minCells columns.
        /// </summary>
        private void GridXCellCountBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            var cellCount = e.Progress + minCells;
            LauncherSettings.SetGridCellsCountX(cellCount);
            SetGridXCellCount(cellCount);
        }

        private void GridYCellCountBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            var cellCount = e.Progress + minCells;
            LauncherSettings.SetGridCellsCountY(cellCount);
            SetGridYCellCount(cellCount);
        }

        /// <summary>
        /// Only formats the title text; it neither saves the value nor moves the bar.
        /// </summary>
        private void SetGridXCellCount(int cellCount)
        {
            gridXCellCountView.Text = string.Format(Context.GetString(Resource.String.grid_x_cell_count_description), cellCount);
        }

        private void SetGridYCellCount(int cellCount)
        {
            gridYCellCountView.Text = string.Format(Context.GetString(Resource.String.grid_y_cell_count_description), cellCount);
        }

        private void InitializeAppSizeSettings()
        {
            increaseAppSizeButton = FindViewById<IconizedButton>(Resource.Id.increaseIconSizeButton);
            decreaseAppSizeButton = FindViewById<IconizedButton>(Resource.Id.decreaseIconSizeButton);
            iconSizeTextView = FindViewById<TextView>(Resource.Id.iconSizeTextView);

            UpdateAppSizeButtonsVisibility();

            // The new size is not clamped here; the range is held only because
            // UpdateAppSizeButtonsVisibility disables a button once the size reaches the matching
            // limit.
            increaseAppSizeButton.Click += (s, e) =>
            {
                var nextIconSize = MainActivity.LauncherSettings.DesktopAppSize + MainActivity.DeviceConstants.AppSizeIncrement;
                MainActivity.LauncherSettings.SetDesktopAppSize(nextIconSize);
                UpdateAppSizeButtonsVisibility();
            };

            decreaseAppSizeButton.Click += (s, e) =>
            {
                var nextIconSize = MainActivity.LauncherSettings.DesktopAppSize - MainActivity.DeviceConstants.AppSizeIncrement;
                MainActivity.LauncherSettings.SetDesktopAppSize(nextIconSize);
                UpdateAppSizeButtonsVisibility();
            };
        }

        private void InitializeAppLabelSizeSettings()
        {
            increaseAppLabelSizeButton = FindViewById<IconizedButton>(Resource.Id.increaseIconLabelSizeButton);
            decreaseAppLabelSizeButton = FindViewById<IconizedButton>(Resource.Id.decreaseIconLabelSizeButton);
            iconLabelSizeTextView = FindViewById<TextView>(Resource.Id.iconLabelSizeTextView);

            UpdateAppLabelSizeButtonsVisibility();

            // Works like the icon size buttons, using the label step and label limits instead.
            increaseAppLabelSizeButton.Click += (s, e) =>
            {
                var nextLabelSize = MainActivity.LauncherSettings.DesktopAppLabelSize + MainActivity.DeviceConstants.AppLabelSizeIncrement;
                MainActivity.LauncherSettings.SetDesktopAppLabelSize(nextLabelSize);
                UpdateAppLabelSizeButtonsVisibility();
            };

            decreaseAppLabelSizeButton.Click += (s, e) =>
            {
                var nextLabelSize = MainActivity.LauncherSettings.DesktopAppLabelSize - MainActivity.DeviceConstants.AppLabelSizeIncrement;
                MainActivity.LauncherSettings.SetDesktopAppLabelSize(nextLabelSize);
                UpdateAppLabelSizeButtonsVisibility();
            };
        }

        /// <summary>
        /// Sets Enabled, not visibility, and refreshes the size text; it runs once at setup and
        /// after every click so the controls match the stored size.
        /// </summary>
        private void UpdateAppSizeButtonsVisibility()
        {
            var appSize = MainActivity.LauncherSettings.DesktopAppSize;
            iconSizeTextView.Text = string.Format(Context.GetString(Resource.String.icon_size_description), appSize);
            // Strict comparisons: at exactly AppMinSize the decrease button is disabled, and one
            // step above it is still enabled.
            decreaseAppSizeButton.Enabled = appSize > MainActivity.DeviceConstants.AppMinSize;
            increaseAppSizeButton.Enabled = appSize < MainActivity.DeviceConstants.AppMaxSize;
        }

        private void UpdateAppLabelSizeButtonsVisibility()
        {
            var appLabelSize = MainActivity.LauncherSettings.DesktopAppLabelSize;
            iconLabelSizeTextView.Text = string.Format(Context.GetString(Resource.String.icon_label_size_description), appLabelSize);
            decreaseAppLabelSizeButton.Enabled = appLabelSize > MainActivity.DeviceConstants.AppLabelMinSize;
            increaseAppLabelSizeButton.Enabled = appLabelSize < MainActivity.DeviceConstants.AppLabelMaxSize;
        }
    }
}
