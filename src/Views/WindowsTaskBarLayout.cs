/*
 * Implements the bottom taskbar. Initialize binds each tray button to a handler that opens a
 * dynamic view, fills the app tray with recent and pinned apps, and subscribes to settings, app,
 * audio, telephony, notification and keyboard events so the tray and icons stay current. A
 * main-looper handler reruns RefreshTaskBarLiveViews on a timer, with each delay trimmed so the
 * clock changes at the turn of the minute. When the HideTaskBar setting is on, a second handler
 * hides the bar after a delay unless a dynamic view is open. Initialize must run before any event,
 * visibility change or click, because every member reads mainActivity, which only Initialize
 * assigns.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System.Collections.Generic;
using Com.TalmeRex.Launcher.WinX.Data.Settings;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class WindowsTaskBarLayout : LinearLayout
    {
        /// <summary>
        /// Set only by Initialize from Context, so any member that uses it before then dereferences
        /// null.
        /// </summary>
        private MainActivity mainActivity;

        /// <summary>
        /// Main-looper handler that drives the periodic status refresh; runnable reschedules itself
        /// on it after every run.
        /// </summary>
        protected Handler handler;

        protected Action runnable;

        /// <summary>
        /// Counts refresh ticks while memory stays low, so the low-memory toast shows only when the
        /// counter wraps to 0.
        /// </summary>
        private int memoryDisplayCounter;

        private LinearLayout appsTray;
        /// <summary>
        /// Time of the last single home-button click, used to detect a double click;
        /// DateTime.MinValue means no click is pending.
        /// </summary>
        private DateTime homePageClickTime;
        private LauncherAudioService audioService;

        private Handler taskbarHideHandler;
        /// <summary>
        /// True while a hide callback is queued on taskbarHideHandler, so a second one is not
        /// queued; HideTaskBarCallback clears it.
        /// </summary>
        private bool startingTheHideTaskbarCallback;
        private Action taskbarHideRunnable;

        private LinearLayout batteryButton;
        private IconTextView volumeButton;
        private IconTextView wifiButton;
        private TextView timeButton;
        private IconTextView homeButton;
        private IconTextView bluetoothButton;
        private IconTextView cellSignalButton;
        private IconTextView quickActionOptionsButton;
        private IconTextView cortanaButton;
        

        /// <summary>
        /// Animates only on a real change. Gone plays the slide-down animation and any other state
        /// plays slide-up. Repeated sets of the same value do nothing, so callers can assign
        /// freely.
        /// </summary>
        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                if (base.Visibility != value)
                {
                    base.Visibility = value;
                    if (value == ViewStates.Gone)
                    {
                        StartAnimation(mainActivity.SlideDownAnimation);
                    }
                    else
                    {
                        StartAnimation(mainActivity.SlideUpAnimation);
                    }
                }
            }
        }

        public WindowsTaskBarLayout(Context context) : base(context)
        {
        }

        public WindowsTaskBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WindowsTaskBarLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {

        }

        protected WindowsTaskBarLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }        

        public void Initialize()
        {
            // Throws InvalidCastException unless the view was inflated in a MainActivity.
            mainActivity = (MainActivity)Context;
            PublishTimeInTimeTray();
            // Each button is paired with the id of the dynamic view it should open and an async
            // handler whose signature takes that id as ViewToOpen.
            Utilities.ConfigureAsyncButtonHandlers(FindViewById<IconTextView>(Resource.Id.startButtonIcon), (MainActivity)Context, Resource.Id.windowsStartView, OnButtonClick);
            cortanaButton = FindViewById<IconTextView>(Resource.Id.cortanaButton);
            Utilities.ConfigureAsyncButtonHandlers(cortanaButton, (MainActivity)Context, Resource.Id.cortanaView, OnButtonClick);
            homeButton = FindViewById<IconTextView>(Resource.Id.homeButton);
            Utilities.ConfigureAsyncButtonHandlers(homeButton, (MainActivity)Context, 1, OnHomeButtonClick);
            batteryButton = FindViewById<LinearLayout>(Resource.Id.batteryButton);
            Utilities.ConfigureAsyncButtonHandlers(batteryButton, (MainActivity)Context, Resource.Id.batteryView, OnButtonClick);            
            bluetoothButton = FindViewById<IconTextView>(Resource.Id.bluetoothButton);
            // Bluetooth has no view to open; its handler goes straight to the system Bluetooth
            // settings.
            Utilities.ConfigureAsyncButtonHandlers(bluetoothButton, (MainActivity)Context, null, OnBluetoothButtonClick);
            cellSignalButton = FindViewById<IconTextView>(Resource.Id.cellSignalButton);
            Utilities.ConfigureAsyncButtonHandlers(cellSignalButton, (MainActivity)Context, Resource.Id.cellSignalView, OnButtonClick);
            volumeButton = FindViewById<IconTextView>(Resource.Id.volumeButton);
            Utilities.ConfigureAsyncButtonHandlers(volumeButton, (MainActivity)Context, Resource.Id.volumeView, OnButtonClick);
            wifiButton = FindViewById<IconTextView>(Resource.Id.wifiButton);
            Utilities.ConfigureAsyncButtonHandlers(wifiButton, (MainActivity)Context, Resource.Id.wifiView, OnButtonClick);
            timeButton = FindViewById<TextView>(Resource.Id.dateAndTimeButton);
            Utilities.ConfigureAsyncButtonHandlers(timeButton, (MainActivity)Context, Resource.Id.dateAndTimeView, OnButtonClick);
            quickActionOptionsButton = FindViewById<IconTextView>(Resource.Id.quickActionOptionsButton);
            Utilities.ConfigureAsyncButtonHandlers(quickActionOptionsButton, (MainActivity)Context, Resource.Id.quickActionButtonView, OnButtonClick);
            
            mainActivity.AppService.GetAllInstalledApps();
            // The dynamic views live in the activity, not inside this layout, so they are looked
            // up on the activity and each one is initialized once here.
            foreach (int item in Utilities.DynamicViews)
            {                
                ((Activity)mainActivity).FindViewById<DynamicViewLayoutBase>(item).Initialize();
            }

            appsTray = FindViewById<LinearLayout>(Resource.Id.pinnedAppsView);

            handler = new Handler(Looper.MainLooper);
            // Refreshes the tray, then waits until the next whole minute or the refresh duration,
            // whichever is shorter. For example, at 12:00:45 msToNextMinute is (60−45)*1000 =
            // 15000, so the clock is redrawn right at 12:01 whenever the refresh duration is
            // longer than that.
            runnable = () =>
            {
                RefreshTaskBarLiveViews();
                int msToNextMinute = (60 - DateTime.Now.Second) * 1000;
                int milliseconds = msToNextMinute < Constants.STATUSBAR_REFRESH_DURATION_MS ? msToNextMinute : Constants.STATUSBAR_REFRESH_DURATION_MS;
                handler.PostDelayed(runnable, milliseconds);
            };

            InitializePinnedAppsView();

            // Newly pinned apps are added one by one with checkRecycleBinIcon true, so a pinned
            // recycle bin gets its fill-state bitmap at once.
            mainActivity.AppService.AppsPinned += (sender, e) => e.Apps.ForEach(t => InflateNewPinnedApp(t, true));
            mainActivity.AppService.AppUninstalled += AppService_AppUninstalled;
            mainActivity.AppService.PinnedAppsChanged += AppService_PinnedAppsChanged;
            // Recent-app changes rebuild the tray only while recent apps are shown; the settings
            // handler adds or removes this subscription when that option changes.
            if (mainActivity.LauncherSettings.ShowRecentAppsOnTaskbar)
            {
                mainActivity.AppService.RecentlyUsedAppsChanged += AppService_PinnedAppsChanged;
            }            
            mainActivity.LauncherSettings.ShowRecentAppsOnTaskbarSettingChanged += LauncherSettings_ShowRecentAppsOnTaskbarSettingChanged;
            mainActivity.LauncherSettings.FolderColorChanged += LauncherSettings_FolderColorChanged;

            // The first refresh uses its own delay; after that the runnable schedules itself.
            Utilities.TriggerRunnableAfterDelay(ref handler, runnable, Constants.STATUSBAR_FIRST_TIME_REFRESH_DURATION_MS);

            WinXSettingsChanged();

            mainActivity.KeyboardService.BackKeyPressedAsync += KeyboardService_BackKeyPressedAsync;
            mainActivity.KeyboardService.SwipedUpFromLeft += KeyboardService_SwipedUpFromLeft;
            mainActivity.KeyboardService.SwipedUpFromRight += KeyboardService_SwipedUpFromRight;

            AddLauncherSettingsListeners();
            audioService = mainActivity.LauncherAudioService;
            audioService.RingerChanged += AudioService_RingerChanged;
            taskbarHideHandler = new Handler(Looper.MainLooper);
            taskbarHideRunnable = () =>
            {
                HideTaskBarCallback();
            };

            Utilities.DynamicViewVisibilityChanged += Utilities_DynamicViewVisibilityChanged;

            mainActivity.TelephoneService.OnPhoneCallStateChanged += TelephoneService_OnPhoneCallStateChanged;

            mainActivity.RecycleBinMappingData.RecycleBinFillStateChanged += RecycleBinMappingData_RecycleBinFillStateChanged;
            mainActivity.NotificationDataList.NotificationDataChangedAsync += NotificationDataList_NotificationDataChangedAsync;
            mainActivity.NotificationDataList.NotificationsRead += NotificationDataList_NotificationRead;
            mainActivity.LauncherSettings.LauncherStyleChanged += WinXSettingsChanged;
            // Called with null arguments so only the quick-action icon is set; the badge loop is
            // skipped. The returned task is discarded.
            _ = NotificationDataList_NotificationDataChangedAsync(null, null);
        }

        private async Task NotificationDataList_NotificationDataChangedAsync(object sender, AppPackageListEventArgs e)
        {
            // Task.Delay(0) is already complete, so the rest runs synchronously on the raising
            // thread.
            await Task.Delay(0);
            quickActionOptionsButton.Text = mainActivity.NotificationDataList.UnreadNotifications ? mainActivity.GetString(Resource.String.ic_quick_action_had_notification) : mainActivity.GetString(Resource.String.ic_quick_action_no_notification);
            if (e != null)
            {
                e.PackageNames.ForEach(t =>
                {
                    // A null name matches the first control with this package, so only that one
                    // control gets the badge count.
                    PinnedAppControl element = FindUniquePinnedAppControl(new AppUniqueInfo(t, null));
                    if (element != null)
                    {
                        element.BadgeCount = mainActivity.NotificationDataList.GetBadgeCount(t);
                    }
                });
            }
        }

        private void NotificationDataList_NotificationRead(object sender, EventArgs e)
        {
            quickActionOptionsButton.Text = mainActivity.GetString(Resource.String.ic_quick_action_no_notification);
        }

        /// <summary>
        /// Each visibility handler is invoked once with null arguments to apply the current setting
        /// before it is subscribed for later changes.
        /// </summary>
        private void AddLauncherSettingsListeners()
        {
            var ls = mainActivity.LauncherSettings;
            ls.TransparencyChanged += WinXSettingsChanged;
            ls.ThemeColorChanged += WinXSettingsChanged;

            OnHideTaskBarSettingChanged(null, null);
            ls.HideTaskBarSettingChanged += OnHideTaskBarSettingChanged;

            LauncherSettings_HideBatteryButtonSettingChanged(null, null);
            ls.HideBatteryButtonSettingChanged += LauncherSettings_HideBatteryButtonSettingChanged;

            LauncherSettings_HideHomeButtonSettingChanged(null, null);
            ls.HideHomeButtonSettingChanged += LauncherSettings_HideHomeButtonSettingChanged;

            LauncherSettings_HideCortanaButtonSettingChanged(null, null);
            ls.HideCortanaButtonSettingChanged += LauncherSettings_HideCortanaButtonSettingChanged;

            LauncherSettings_HideWifiButtonSettingChanged(null, null);
            ls.HideWifiButtonSettingChanged += LauncherSettings_HideWifiButtonSettingChanged;

            LauncherSettings_HideVolumeButtonSettingChanged(null, null);
            ls.HideVolumeButtonSettingChanged += LauncherSettings_HideVolumeButtonSettingChanged;

            LauncherSettings_HideDateTimeButtonSettingChanged(null, null);
            ls.HideDateTimeButtonSettingChanged += LauncherSettings_HideDateTimeButtonSettingChanged;

            LauncherSettings_ShowBluetoothButtonSettingChanged(null, null);
            ls.ShowBluetoothButtonSettingChanged += LauncherSettings_ShowBluetoothButtonSettingChanged;

            LauncherSettings_ShowCellSignalButtonSettingChanged(null, null);
            ls.ShowCellSignalButtonSettingChanged += LauncherSettings_ShowCellSignalButtonSettingChanged;
        }

        /// <summary>
        /// Rebuilds the tray from scratch. Recent apps are added before pinned ones, and because
        /// InflateNewPinnedApp skips duplicates, an app that is both recent and pinned appears
        /// once, flagged as recent. The recycle-bin icon is refreshed at the end because the
        /// rebuilt controls start without the fill-state bitmap.
        /// </summary>
        private void InitializePinnedAppsView()
        {
            appsTray.RemoveAllViews();
            List<App> pinnedAppsToDisplay = mainActivity.AppService.GetUnsecuredPinnedApps();
            if (mainActivity.LauncherSettings.ShowRecentAppsOnTaskbar)
            {
                foreach (App app in mainActivity.AppService.GetUnsecuredRecentlyUsedApps())
                {
                    InflateNewPinnedApp(app, false, true);
                }
            }
            foreach (App app in pinnedAppsToDisplay)
            {
                InflateNewPinnedApp(app);
            }
            RecycleBinMappingData_RecycleBinFillStateChanged(null, null);
        }

        /// <summary>
        /// Appends one control for app unless app is null or a control with the same package and
        /// name is already in the tray.
        /// </summary>
        private void InflateNewPinnedApp(App app, bool checkRecycleBinIcon = false, bool isRecentlyUsedApp = false)
        {
            if (app == null)
            {
                return;
            }

            PinnedAppControl existingElement = FindUniquePinnedAppControl(app);

            if (existingElement != null)
            {
                return;
            }

            var newElement = new PinnedAppControl(mainActivity);
            newElement.IsRecentlyUsedApp = isRecentlyUsedApp;
            newElement.Initialize(app, true);
            appsTray.AddView(newElement);
            if (checkRecycleBinIcon)
            {
                RecycleBinMappingData_RecycleBinFillStateChanged(null, null);
            }
        }

        private void LauncherSettings_ShowRecentAppsOnTaskbarSettingChanged(object sender, EventArgs e)
        {
            // Removing first keeps the handler from being subscribed twice when the option is
            // turned on again; removing a handler that is not subscribed does nothing.
            mainActivity.AppService.RecentlyUsedAppsChanged -= AppService_PinnedAppsChanged;
            if (mainActivity.LauncherSettings.ShowRecentAppsOnTaskbar)
            {
                mainActivity.AppService.RecentlyUsedAppsChanged += AppService_PinnedAppsChanged;
            }
            InitializePinnedAppsView();
        }

        private void AppService_PinnedAppsChanged(object sender, EventArgs e)
        {
            InitializePinnedAppsView();
        }

        private void LauncherSettings_FolderColorChanged(object sender, EventArgs e)
        {
            InitializePinnedAppsView();
        }

        private void AppService_AppUninstalled(object sender, AppPackageEventArgs e)
        {
            ReconcilePinnedAppsOnPotentialUninstall(e.PackageName);
        }

        /// <summary>
        /// Acts only when the tray has children and the package is no longer among the installed
        /// apps. Every tray control with that package is passed for removal, and the tray is
        /// rebuilt only if at least one was found.
        /// </summary>
        private void ReconcilePinnedAppsOnPotentialUninstall(string packageName)
        {
            if (appsTray.ChildCount > 0 && !mainActivity.AppService.GetAllInstalledApps().Any(t => t.PackageName == packageName))
            {
                var removedElements = FindMatchingPinnedAppControl(packageName);
                mainActivity.AppService.RemoveAppsFromDesktopView(removedElements);
                if (removedElements.Count() > 0)
                {
                    InitializePinnedAppsView();
                }
            }
        }

        /// <summary>
        /// Every child of appsTray must be a PinnedAppControl, or the cast throws. A null or empty
        /// Name matches on package alone, and the first match in tray order is returned; null means
        /// none.
        /// </summary>
        private PinnedAppControl FindUniquePinnedAppControl(IAppUniqueInfo appUniqueInfo)
        {
            for (int i = appsTray.ChildCount, j = 0; j < i; j++)
            {
                var pinnedApp = (PinnedAppControl)appsTray.GetChildAt(j);
                if (pinnedApp.PackageName == appUniqueInfo.PackageName && (string.IsNullOrEmpty(appUniqueInfo.Name) ||
                    pinnedApp.Name == appUniqueInfo.Name))
                {
                    return pinnedApp;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike FindUniquePinnedAppControl, this returns every control with the package, whatever
        /// its name, in tray order, and an empty list when none match.
        /// </summary>
        private List<PinnedAppControl> FindMatchingPinnedAppControl(string packageName)
        {
            var results = new List<PinnedAppControl>();
            for (int i = appsTray.ChildCount, j = 0; j < i; j++)
            {
                var pinnedApp = (PinnedAppControl)appsTray.GetChildAt(j);
                if (pinnedApp.PackageName == packageName)
                {
                    results.Add(pinnedApp);
                }
            }
            return results;
        }

        private void LauncherSettings_ShowBluetoothButtonSettingChanged(object sender, EventArgs e)
        {
            // Shown only when the setting asks for it and the device has Bluetooth, so the setting
            // alone cannot show it.
            bluetoothButton.Visibility = mainActivity.LauncherSettings.ShowBluetoothButton && mainActivity.PermissionsManager.IsBluetoothFeatureAvailable() ? ViewStates.Visible : ViewStates.Gone;
        }

        private void LauncherSettings_ShowCellSignalButtonSettingChanged(object sender, EventArgs e)
        {
            cellSignalButton.Visibility = mainActivity.LauncherSettings.ShowCellSignalButton && mainActivity.PermissionsManager.IsTelephonyFeatureAvailable() ? ViewStates.Visible : ViewStates.Gone;
        }

        private void LauncherSettings_HideHomeButtonSettingChanged(object sender, EventArgs e)
        {
            // The home button also stays hidden when DeviceSize is 2 or below, whatever the
            // setting says.
            homeButton.Visibility = mainActivity.LauncherSettings.HideHomeButton  || mainActivity.DeviceConstants.DeviceSize <= 2 ? ViewStates.Gone : ViewStates.Visible;
        }

        private void LauncherSettings_HideDateTimeButtonSettingChanged(object sender, EventArgs e)
        {
            timeButton.Visibility = mainActivity.LauncherSettings.HideDateTimeButton ? ViewStates.Gone : ViewStates.Visible;
        }

        private void LauncherSettings_HideVolumeButtonSettingChanged(object sender, EventArgs e)
        {
            volumeButton.Visibility = mainActivity.LauncherSettings.HideVolumeButton ? ViewStates.Gone : ViewStates.Visible;
        }

        private void LauncherSettings_HideCortanaButtonSettingChanged(object sender, EventArgs e)
        {
            cortanaButton.Visibility = mainActivity.LauncherSettings.HideCortanaButton ? ViewStates.Gone : ViewStates.Visible;
        }

        private void LauncherSettings_HideWifiButtonSettingChanged(object sender, EventArgs e)
        {
            wifiButton.Visibility = mainActivity.LauncherSettings.HideWifiButton ? ViewStates.Gone : ViewStates.Visible;
        }

        private void LauncherSettings_HideBatteryButtonSettingChanged(object sender, EventArgs e)
        {
            batteryButton.Visibility = mainActivity.LauncherSettings.HideBatteryButton ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// The optional parameters let this serve both as an event handler and as a direct call
        /// with no arguments.
        /// </summary>
        private void WinXSettingsChanged(object sender = null, EventArgs e = null)
        {
            Color themeColor = ThemeUtilities.ThemeColorWithTransparency;
            SetBackgroundColor(themeColor);
        }

        public void OnAppInstallOrUninstall()
        {
            ((Activity)mainActivity).FindViewById<WindowsStartViewLayout>(Resource.Id.windowsStartView).Initialize();
        }

        private void TelephoneService_OnPhoneCallStateChanged(object sender, EventArgs e)
        {
            RefreshCellButtonStatusIcon();
        }

        /// <summary>
        /// The recycle bin is recognised as the tray control whose PackageName equals the
        /// recycle-bin folder path; every such control gets the current bitmap.
        /// </summary>
        private void RecycleBinMappingData_RecycleBinFillStateChanged(object sender, EventArgs e)
        {
            for (int i = appsTray.ChildCount, j = 0; j < i; j++)
            {
                var pinnedApp = (PinnedAppControl)appsTray.GetChildAt(j);
                if (pinnedApp.PackageName == mainActivity.MemoryService.RecycleBinFolderPath)
                {
                    pinnedApp.SetShortcutBitmap(mainActivity.RecycleBinMappingData.RecycleBinBitmap);
                }
            }
        }

        /// <summary>
        /// Called on each tick of the main-looper runnable; the order of the steps does not matter,
        /// since each updates its own control.
        /// </summary>
        internal void RefreshTaskBarLiveViews()
        {
            PublishTimeInTimeTray();
            RefreshWifiButtonStatusIcon();
            RefreshCellButtonStatusIcon();
            RefreshBatteryButtonIcon();
            RefreshVolumeButtonIcon();
            DisplayMemoryLowError();
            RefreshQuickActionButtonIcon();
        }

        private void RefreshQuickActionButtonIcon()
        {
            // Only resets the icon when the list is empty; the had-notification icon is set by the
            // notification change handler, not here.
            if (mainActivity.NotificationDataList.IsNotificationListEmpty)
            {
                quickActionOptionsButton.Text = mainActivity.GetString(Resource.String.ic_quick_action_no_notification);
            }
        }

        private void DisplayMemoryLowError()
        {
            try
            {
                if (mainActivity.MemoryService.IsMemoryLow())
                {
                    // The toast shows when the counter is 0, and the counter then wraps modulo
                    // 180. While memory stays low it shows on ticks 0, 180, 360 and so on; once
                    // memory recovers the counter resets, so the next low reading shows the toast
                    // at once.
                    if (memoryDisplayCounter == 0)
                    {
                        Utilities.ShowToast(mainActivity, Resource.String.ic_that_much_memory_is_needed_to_perform_this_operation_);
                    }
                    memoryDisplayCounter = (memoryDisplayCounter + 1) % 180;
                }
                else
                {
                    memoryDisplayCounter = 0;
                }
            }
            catch (Exception)
            {
                
            }
        }        

        private void PublishTimeInTimeTray()
        {
            TextView guiTime = FindViewById<TextView>(Resource.Id.dateAndTimeButton);
            // Composite format that places argument {1} on the first line and argument {0} below
            // it.
            string clockStructure = "{1}\r\n{0}";
            guiTime.Text = Utilities.DateTimeToLocalString(mainActivity, DateTime.Now, clockStructure);
        }

        private void RefreshWifiButtonStatusIcon()
        {            
            try
            {
                wifiButton.Text = Utilities.GetIconTextForWifiSignal(mainActivity);
            }
            catch (Exception)
            {
            }
        }        

        private void RefreshCellButtonStatusIcon()
        {
            cellSignalButton.Text = mainActivity.TelephoneService.GetIconTextForCellSignal();
        }

        private void RefreshBatteryButtonIcon()
        {
            // The percentage text and the icon are read separately from Utilities, so both reflect
            // whatever Utilities holds at the time of this call.
            int batteryCharge = Utilities.BatteryCharge;
            FindViewById<TextView>(Resource.Id.batteryTextUpdate).Text = string.Format("{0}%", batteryCharge);
            FindViewById<IconTextView>(Resource.Id.batteryIconUpdate).Text = mainActivity.GetString(Utilities.GetIconResourceForBatteryPercent());
        }

        private void RefreshVolumeButtonIcon()
        {
            volumeButton.Text = Utilities.GetIconTextForVolumeButton(mainActivity);
        }

        private void AudioService_RingerChanged(object sender, EventArgs e)
        {
            RefreshVolumeButtonIcon();
        }

        /// <summary>
        /// Static and ignores button and ViewToOpen; it only opens the Bluetooth settings.
        /// </summary>
        public static async Task OnBluetoothButtonClick(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            QuickActionViewLayout.GoToBluetoothSettings(mainActivity);
        }

        /// <summary>
        /// UpdateDynamicViewsVisibility returns the view it made visible for ViewToOpen, and that
        /// view is then filled asynchronously. A null result means nothing was opened and nothing
        /// is populated.
        /// </summary>
        public static async Task OnButtonClick(MainActivity mainActivity, View button, int? ViewToOpen)
        {     
            var result = Utilities.UpdateDynamicViewsVisibility(mainActivity, ViewToOpen, out bool _);
            if (result != null)
            {
                await (result as DynamicViewLayoutBase)?.PopulateViewAsync();
            }
        }

        /// <summary>
        /// Adapter so the home button can use the async click signature; the arguments are ignored.
        /// </summary>
        public async Task OnHomeButtonClick(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            OnHomeButtonClick();
        }

        /// <summary>
        /// A second click within IsTimeWithinThreshold's 600 window counts as a double click and
        /// shows the desktop. The timestamp is then reset to MinValue, so a third quick click
        /// starts a new pair instead of firing again. Every click, single or double, also closes
        /// the open menu and dynamic views.
        /// </summary>
        public void OnHomeButtonClick()
        {
            if (Utilities.IsTimeWithinThreshold(homePageClickTime, 600))
            {
                homePageClickTime = DateTime.MinValue;
                mainActivity.WindowsManager.ShowDesktop();
                mainActivity.OnDoubleClickOnHomeButton();
            }
            else
            {
                homePageClickTime = DateTime.Now;
            }

            OnAndroidBackButtonClick();

            // With auto-hide on, a home press brings a hidden taskbar back for a while.
            if (mainActivity.LauncherSettings.HideTaskBar)
            {
                ShowTaskbarTemporarily();
            }
        }

        /// <summary>
        /// Dismisses the open iconized menu, if any, and passes a null view id so that no dynamic
        /// view stays open.
        /// </summary>
        public void OnAndroidBackButtonClick()
        {
            IconizedMenu.CurrentMenu?.DismissMenu();
            Utilities.UpdateDynamicViewsVisibility(mainActivity, null, out bool _);
        }

        private void OnHideTaskBarSettingChanged(object sender, EventArgs e)
        {
            LauncherSettings launcherSettings = mainActivity.LauncherSettings;
            // Goes through the Visibility override, so the change is animated.
            Visibility = launcherSettings.HideTaskBar ? ViewStates.Gone : ViewStates.Visible;
        }

        private async Task KeyboardService_BackKeyPressedAsync(object sender, EventArgs e)
        {
            await Task.Delay(0);
            OnAndroidBackButtonClick();
        }

        /// <summary>
        /// Without the quick-action option, a right swipe behaves exactly like a left swipe.
        /// </summary>
        private void KeyboardService_SwipedUpFromRight(object sender, EventArgs e)
        {
            if (mainActivity.LauncherSettings.ShowQuickActionPanelOnRightSwipeUp)
            {
                ShowTaskbarTemporarily();
                Utilities.UpdateDynamicViewsVisibility(mainActivity, Resource.Id.quickActionButtonView, out bool _, true);
            }
            else
            {
                KeyboardService_SwipedUpFromLeft(null, null);
            }
        }

        private void KeyboardService_SwipedUpFromLeft(object sender, EventArgs e)
        {
            // The start menu opens only if the bar was already visible, so on a hidden bar the
            // first swipe just reveals it. The check must come before ShowTaskbarTemporarily.
            if (this.Visibility == ViewStates.Visible)
            {
                Utilities.UpdateDynamicViewsVisibility(mainActivity, Resource.Id.windowsStartView, out bool _, true);
            }
            ShowTaskbarTemporarily(); 
        }

        /// <summary>
        /// Acts only when the bar is hidden: it shows the bar and queues the hide timer.
        /// </summary>
        private void ShowTaskbarTemporarily()
        {
            if (this.Visibility != ViewStates.Visible)
            {
                this.Visibility = ViewStates.Visible;
                StartHideTaskBarCallbackTimer();
            }
        }

        /// <summary>
        /// With auto-hide on, a null sender or a view that has just closed starts the hide timer; a
        /// view that has just opened keeps the bar shown.
        /// </summary>
        private void Utilities_DynamicViewVisibilityChanged(object sender, EventArgs e)
        {
            if (mainActivity.LauncherSettings.HideTaskBar)
            {
                if (sender == null || (sender as View).Visibility != ViewStates.Visible)
                {                    
                    StartHideTaskBarCallbackTimer();
                }
                else
                {
                    ShowTaskbarTemporarily();
                }
            }
        }

        /// <summary>
        /// Queues a hide only while the bar is visible and none is pending, so repeated triggers do
        /// not stack callbacks.
        /// </summary>
        private void StartHideTaskBarCallbackTimer()
        {
            if (this.Visibility == ViewStates.Visible && !startingTheHideTaskbarCallback)
            {
                startingTheHideTaskbarCallback = true;
                Utilities.TriggerRunnableAfterDelay(ref taskbarHideHandler, taskbarHideRunnable, Constants.TASKBAR_VISIBLE_DURATION_MS);
            }
        }

        /// <summary>
        /// Clears the pending flag first so later triggers can queue again. The bar is hidden only
        /// if auto-hide is still on and no dynamic view is open; otherwise it stays until the next
        /// trigger.
        /// </summary>
        private void HideTaskBarCallback()
        {
            startingTheHideTaskbarCallback = false;
            if (mainActivity.LauncherSettings.HideTaskBar && !Utilities.IsAnyDynamicViewVisible(mainActivity))
            {
                this.Visibility = ViewStates.Gone;
            }
        }
        
        /// <summary>
        /// Opens the new-widget dynamic view and starts filling it without awaiting; nothing is
        /// populated if no view is returned.
        /// </summary>
        public void AddWidget()
        {
            var widget = (DynamicViewLayoutBase)Utilities.UpdateDynamicViewsVisibility(mainActivity, Resource.Id.newWidgetDynamicView, out bool _, true);
            widget?.PopulateViewAsync();
        }


        /// <summary>
        /// Adds empty parcelable lists under the "customInfo" and "customExtras" extras of the
        /// intent.
        /// </summary>
        private void AddEmptyData(Intent pickIntent)
        {
            var customInfo = new List<IParcelable>();
            pickIntent.PutParcelableArrayListExtra("customInfo", customInfo);

            var customExtras = new List<IParcelable>();
            pickIntent.PutParcelableArrayListExtra("customExtras", customExtras);
        }
    }
}
