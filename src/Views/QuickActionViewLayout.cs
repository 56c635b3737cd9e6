/*
 * Drives a launcher panel that combines a notification list, a grid of quick-action toggle buttons
 * and a screen-brightness control. Initialize finds the child views, wires every click handler and
 * builds a catalog of all offered actions. OneTimePopulationWorkAsync then lays out the user's
 * selected actions in rows of three and refreshes their latched state and icons from system
 * settings. Adding or removing an action saves the selection, clears the live-control dictionary,
 * resets the populated flag and runs population again. Notification data changes rebuild the list
 * adapter and container visibility. Through IResizableControl the notification area's height can
 * be stepped or reset, and each new height is saved to launcher settings.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Adapters;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Com.TalmeRex.Launcher.WinX.Views;

public class QuickActionViewLayout : DynamicViewLayoutBase, IResizableControl
{
    /// <summary>
    /// Guards the grid rebuild in OneTimePopulationWorkAsync. Every caller that wants a fresh grid
    /// sets it to false and clears compoundButtonControlDict first; otherwise later population
    /// calls only refresh the existing buttons.
    /// </summary>
    bool populated;

    const int PermanentlyHiddenButtons = 0;

    /// <summary>
    /// Catalog of every offered action, keyed by the same id as ButtonData.Id. Its Count is
    /// compared with the number of selected actions to decide whether the add button is still
    /// useful.
    /// </summary>
    private Dictionary<int, ButtonData> buttonsDataDictionary;
    /// <summary>
    /// Number of buttons per grid row. The population loop wraps its column counter modulo this
    /// value, so a new row starts after every third button.
    /// </summary>
    const int columnSize = 3;
    /// <summary>
    /// These ids are the keys of both dictionaries, the values stored in
    /// LauncherSettings.SelectedQuickActions and the case labels in OnButtonClick and
    /// DoesButtonQualifyToBeDisplayed. Renumbering one would change which action a saved selection
    /// refers to.
    /// </summary>
    const int DoNotDisturbButtonId = 1;
    const int AddWidgetButtonId = 2;
    const int AddShortcutButtonId = 3;
    const int BlueToothButtonId = 4;
    const int MobileHotspotId = 5;
    const int LocationButtonId = 6;
    const int CellInfoButtonId = 7;
    const int FlashLightId = 8;
    const int LanguagesId = 9;
    const int ShowAndroidStatusBarButtonId = 10;
    const int AirplaneModeId = 11;
    const int BrightnessControlButtonId = 12;
    const int WifiButtonId = 13;
    const int VolumeControlButtonId = 14;
    const int BatteryControlButtonId = 15;
    const int MemoryControlButtonId = 16;
    const int RotationLockButtonId = 17;

    /// <summary>
    /// Live controls for the actions currently shown, keyed by action id. It holds only selected
    /// actions that passed DoesButtonQualifyToBeDisplayed, so every lookup first checks
    /// ContainsKey.
    /// </summary>
    private Dictionary<int, CompoundButtonControl> compoundButtonControlDict;
    TextView editQuickActionsButton;
    ListView notificationsList;
    NotificationManager notificationManager;
    LinearLayout notificationsContainer;
    LinearLayout add_quickActions_layout;
    TextView doneEditingQuickActionsButton;
    TextView addQuickActionsButton;
    TextView collapseExpandButton;
    SwitchCompat autoBrightnessOnOffSwitch;
    LinearLayout brightnessBarContainer;
    /// <summary>
    /// Cached once in InitializeBrightnessBarRelatedView. It decides both whether the brightness
    /// bar and switch may be shown and whether the rotation-lock action qualifies.
    /// </summary>
    private bool writePermissionIntentExists;
    SeekBar brightnessBar;
    TextView brightnessPercentageTextView;
    View clearAllNotificationsButton;
    TextView notificationEmptyMessage;
    IconizedSwitch listenToNotificationsSwitch;

    /// <summary>
    /// IResizableControl capabilities. Only height changes, which is why the left and right arrow
    /// callbacks further down are empty.
    /// </summary>
    public bool SupportSmoothResize => true;
    public bool IsWidthChangeable => false;
    public bool SupportsResettingSize => true;

    public QuickActionViewLayout(Context context) : base(context)
    {
    }

    public QuickActionViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
    {

    }

    public QuickActionViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
    }

    protected QuickActionViewLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public override void Initialize()
    {
        // These two stand alone, don't have containing views to inherit from so initialzing these here
        notificationsContainer = FindViewById<LinearLayout>(Resource.Id.notificationsContainer);
        clearAllNotificationsButton = FindViewById<View>(Resource.Id.clearAllNotificationsButton);

        // The base initialization runs after the two stand-alone views are found. mainActivity is
        // first used after this call.
        base.Initialize();

        notificationManager = (NotificationManager)mainActivity.GetSystemService(Android.Content.Context.NotificationService);
        notificationEmptyMessage = FindViewById<TextView>(Resource.Id.notificationEmptyMessage);


        listenToNotificationsSwitch = FindViewById<IconizedSwitch>(Resource.Id.listenToNotificationsSwitch);

        // The switch only leads to the system notification-listener settings screen, so it is
        // hidden when the device has no such screen.
        if (!mainActivity.PermissionsManager.DoesNotificationListenerIntentExistOnDevice())
        {
            listenToNotificationsSwitch.Visibility = ViewStates.Gone;
        }

        add_quickActions_layout = FindViewById<LinearLayout>(Resource.Id.add_quickActions_layout);
        editQuickActionsButton = FindViewById<TextView>(Resource.Id.editQuickActionsButton);

        // The resize wrapper opens the resize dialog through OnResizeButtonClicked.
        Utilities.ConfigureAsyncButtonHandlers(FindViewById<View>(Resource.Id.resizeControlWrapper), mainActivity, null, OnResizeButtonClicked);

        notificationsList = FindViewById<ListView>(Resource.Id.notificationsList);

        Utilities.ConfigureAsyncButtonHandlers(editQuickActionsButton, mainActivity, null, OnEditQuickActionsButtonClickedAsync);

        doneEditingQuickActionsButton = FindViewById<TextView>(Resource.Id.doneEditingQuickActionsButton);
        Utilities.ConfigureAsyncButtonHandlers(doneEditingQuickActionsButton, mainActivity, null, OnDoneEditingQuickActionsButtonClickedAsync);

        addQuickActionsButton = FindViewById<TextView>(Resource.Id.addQuickActionsButton);
        Utilities.ConfigureAsyncButtonHandlers(addQuickActionsButton, mainActivity, null, OnAddQuickActionsButtonClickedAsync);

        collapseExpandButton = FindViewById<TextView>(Resource.Id.collapseExpandButton);
        Utilities.ConfigureAsyncButtonHandlers(collapseExpandButton, mainActivity, null, OnCollapseExpandButtonClickedAsync);

        // Must exist before any population or brightness update, because both read from it.
        compoundButtonControlDict = new Dictionary<int, CompoundButtonControl>();
        mainActivity.PermissionsManager.IsNotificationServiceTurnedOn();

        // Brightness views have to be found here, since UpdateBrightnessNumbers and
        // UpdateQuickAccessView dereference them without null checks.
        InitializeBrightnessBarRelatedView();


        // Fills the list once with current data before subscribing to later changes. The handler
        // starts with Task.Delay(0), which returns an already completed task, so the whole body
        // runs synchronously here even though the returned Task is not awaited.
        NotificationDataList_NotificationDataChangedAsync(null, null);

        mainActivity.NotificationDataList.NotificationDataChangedAsync += NotificationDataList_NotificationDataChangedAsync;

        Utilities.ConfigureAsyncButtonHandlers(FindViewById<View>(Resource.Id.notificationSettingsButton), mainActivity, null, OnNotificationSettingsButtonClickedAsync);
        Utilities.ConfigureAsyncButtonHandlers(clearAllNotificationsButton, mainActivity, null, OnDismissNotificationsButtonClickedAsync);
        // Changing the hide-when-empty setting re-evaluates the container visibility immediately.
        mainActivity.LauncherSettings.HideNotificationCenterWhenEmptyChanged += LauncherSettings_HideNotificationCenterWhenEmptyChanged;

        // NameResource and IconResource are string resource ids. GetString turns them into the
        // button caption and icon glyph text, both when building grid buttons and when building
        // the add-action popup.
        buttonsDataDictionary = new Dictionary<int, ButtonData>()
        {
            {DoNotDisturbButtonId, new ButtonData{Id = DoNotDisturbButtonId, NameResource = Resource.String.doNotDisturbDescription, IconResource = Resource.String.FA_BellSlashO} },
            {BlueToothButtonId, new ButtonData{Id = BlueToothButtonId, NameResource = Resource.String.bluetoothSettingsDescription, IconResource = Resource.String.MU_BluetoothDisabled} },
            {MobileHotspotId, new ButtonData{Id = MobileHotspotId, NameResource = Resource.String.mobileHotspotSettingsDescription, IconResource = Resource.String.MU_SettingsInputHdmi} },
            {LocationButtonId, new ButtonData{Id = LocationButtonId, NameResource = Resource.String.action_location_settings, IconResource = Resource.String.FA_MapMarker} },
            {AddWidgetButtonId, new ButtonData{Id = AddWidgetButtonId, NameResource = Resource.String.pick_widget_prop_Desc, IconResource = Resource.String.entypo_WindowsMenu} },
            {AddShortcutButtonId, new ButtonData{Id = AddShortcutButtonId, NameResource = Resource.String.pick_shortcut_prop_Desc, IconResource = Resource.String.entypo_HandHoldingPhone} },
            {CellInfoButtonId, new ButtonData{Id = CellInfoButtonId, NameResource = Resource.String.cellInfoTitle, IconResource = Resource.String.MU_NetworkCell} },
            {FlashLightId, new ButtonData{Id = FlashLightId, NameResource = Resource.String.flashLight_prop_Desc, IconResource = Resource.String.MU_DeveloperModeFlashlight_shape} },
            {LanguagesId, new ButtonData{Id = LanguagesId, NameResource = Resource.String.language_selection_title, IconResource = Resource.String.FA_Language} },
            {ShowAndroidStatusBarButtonId, new ButtonData{Id = ShowAndroidStatusBarButtonId, NameResource = Resource.String.androidStatusBarDescription, IconResource = Resource.String.FA_BatteryTwo} },
            {AirplaneModeId, new ButtonData{Id = AirplaneModeId, NameResource = Resource.String.airplaneModeDescription, IconResource = Resource.String.MU_Airplane} },
            {BrightnessControlButtonId, new ButtonData{Id = BrightnessControlButtonId, NameResource = Resource.String.autoBrightnessDescription, IconResource = Resource.String.MU_SettingsBrightness} },
            {WifiButtonId, new ButtonData{Id = WifiButtonId, NameResource = Resource.String.wifiDescription, IconResource = Resource.String.wi_wifi_3_bar_shape} },
            {VolumeControlButtonId, new ButtonData{Id = VolumeControlButtonId, NameResource = Resource.String.quickAccess_volume_prop_Desc, IconResource = Resource.String.Typcn_VolumeIcon} },
            {BatteryControlButtonId, new ButtonData{Id = BatteryControlButtonId, NameResource = Resource.String.quickAccess_battery_prop_Desc, IconResource = Resource.String.ion_battery_charging} },
            {MemoryControlButtonId, new ButtonData{Id = MemoryControlButtonId, NameResource = Resource.String.memoryMeterDescription, IconResource = Resource.String.entypo_Directions} },
            {RotationLockButtonId, new ButtonData{Id = RotationLockButtonId, NameResource = Resource.String.rotationLockDescription, IconResource = Resource.String.MU_ScreenLockRotation} }
        };
    }

    /// <summary>
    /// Looks up the brightness-related views, applies the theme text color to the auto-brightness
    /// switch and caches whether the write-settings permission screen exists.
    /// </summary>
    private void InitializeBrightnessBarRelatedView()
    {
        autoBrightnessOnOffSwitch = FindViewById<SwitchCompat>(Resource.Id.autoBrightnessOnOffSwitch);
        autoBrightnessOnOffSwitch.SetTextColor(ThemeUtilities.MyTextColor);
        brightnessBarContainer = FindViewById<LinearLayout>(Resource.Id.brightnessBarContainer);
        writePermissionIntentExists = mainActivity.PermissionsManager.DoesWritePermissionIntentExistOnDevice();
        brightnessBar = FindViewById<SeekBar>(Resource.Id.brightnessBar);
        brightnessPercentageTextView = FindViewById<TextView>(Resource.Id.brightnessPercentageTextView);
        // Subscribes once here. Later programmatic changes in UpdateBrightnessNumbers detach and
        // reattach this handler so they do not write settings back.
        autoBrightnessOnOffSwitch.CheckedChange += AutoBrightnessOnOffSwitch_CheckedChange;
    }

    /// <summary>
    /// Static entry point that finds the single panel through the activity by its view id. It lets
    /// other code change the auto-brightness switch without triggering its handler. Each
    /// EnableEvents call should follow a DisableEvents call, because an extra += would make the
    /// handler run twice per change.
    /// </summary>
    public static void DisableEvents()
    {
        var activity = (Activity)MainActivity.MainActivityInstance;
        QuickActionViewLayout quickActionViewLayout = activity.FindViewById<QuickActionViewLayout>(Resource.Id.quickActionButtonView);
        quickActionViewLayout.DisableCheckStateChangeEvents();
    }

    public static void EnableEvents()
    {
        var activity = (Activity)MainActivity.MainActivityInstance;
        QuickActionViewLayout quickActionViewLayout = activity.FindViewById<QuickActionViewLayout>(Resource.Id.quickActionButtonView);
        quickActionViewLayout.EnableCheckStateChangeEvents();
    }

    /// <summary>
    /// Looks the switch up again instead of trusting the cached field, and does nothing if it is
    /// not found.
    /// </summary>
    private void DisableCheckStateChangeEvents()
    {
        autoBrightnessOnOffSwitch = FindViewById<SwitchCompat>(Resource.Id.autoBrightnessOnOffSwitch);
        if (autoBrightnessOnOffSwitch != null)
        {
            autoBrightnessOnOffSwitch.CheckedChange -= AutoBrightnessOnOffSwitch_CheckedChange;
        }
    }

    private void EnableCheckStateChangeEvents()
    {
        autoBrightnessOnOffSwitch = FindViewById<SwitchCompat>(Resource.Id.autoBrightnessOnOffSwitch);
        if (autoBrightnessOnOffSwitch != null)
        {
            autoBrightnessOnOffSwitch.CheckedChange += AutoBrightnessOnOffSwitch_CheckedChange;
        }
    }

    /// <summary>
    /// Writes the chosen brightness mode, then checks it again one second later. If the switch was
    /// turned on but the system still reports a non-automatic mode, the switch is unchecked.
    /// Because the handler is still attached, that unchecking runs this method again with false,
    /// which writes manual mode. If the write permission is missing nothing is written, no
    /// follow-up is scheduled and the switch keeps the user's state.
    /// </summary>
    private void AutoBrightnessOnOffSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
    {
        bool success = TrySetAutoBrightnessMode(autoBrightnessOnOffSwitch.Checked);

        if (success)
        {
            Handler h = new Handler(Looper.MainLooper);

            Action action = new Action(() =>
            {
                bool modeIsOn = IsAutoBrightnessModeOn();
                if (e.IsChecked && !modeIsOn)
                {
                    autoBrightnessOnOffSwitch.Checked = false;
                }
                else
                {
                    UpdateBrightnessNumbers();
                }
            });
            // The delayed check runs on the main looper because it touches views.
            h.PostDelayed(action, 1000);
        }
    }

    /// <summary>
    /// Any toggle of the switch opens the notification-listener settings screen.
    /// OneTimePopulationWorkAsync detaches this handler around its own programmatic Checked=false,
    /// so that refresh does not open the screen.
    /// </summary>
    private void ListenToNotificationsSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
    {
        var intent = new Intent("android.settings.ACTION_NOTIFICATION_LISTENER_SETTINGS");
        mainActivity.TryStartActivity(intent, Resource.String.notLaunchApppErrorFormat, "NotificationListerSettings_Click", true);
    }

    /// <summary>
    /// Has two states. Without listener access, the switch is shown and the list and empty message
    /// are hidden. With access, the list is shown, the switch is hidden and the empty message
    /// appears only when there are no notifications. The container rule is applied last.
    /// </summary>
    private void UpdateNotificationViewControlsVisibility()
    {
        if (!mainActivity.PermissionsManager.IsNotificationServiceTurnedOn())
        {
            listenToNotificationsSwitch.Visibility = ViewStates.Visible;
            notificationsList.Visibility = ViewStates.Gone;
            listenToNotificationsSwitch.Checked = false;
            notificationEmptyMessage.Visibility = ViewStates.Gone;
        }
        else
        {
            bool empty = mainActivity.NotificationDataList.IsNotificationListEmpty;
            notificationEmptyMessage.Visibility = empty ? ViewStates.Visible : ViewStates.Gone;
            notificationsList.Visibility = ViewStates.Visible;
            listenToNotificationsSwitch.Visibility = ViewStates.Gone;
        }
        LauncherSettings_HideNotificationCenterWhenEmptyChanged(null, null);
    }


    /// <summary>
    /// The container is hidden only when all three hold: the hide-when-empty setting is on, the
    /// list is empty and the listener service is on. When listener access is off the container
    /// stays visible, so the enable switch remains reachable.
    /// </summary>
    private void LauncherSettings_HideNotificationCenterWhenEmptyChanged(object sender, EventArgs e)
    {
        if (mainActivity.LauncherSettings.HideNotificationCenterWhenEmpty && mainActivity.NotificationDataList.IsNotificationListEmpty && mainActivity.PermissionsManager.IsNotificationServiceTurnedOn())
        {
            notificationsContainer.Visibility = ViewStates.Gone;
        }
        else
        {
            notificationsContainer.Visibility = ViewStates.Visible;
        }
    }

    /// <summary>
    /// Task.Delay(0) completes immediately, so the dialog is built synchronously. The tag names the
    /// fragment in the support fragment manager. Any failure shows a toast and is reported as a
    /// benign exception.
    /// </summary>
    public async Task OnResizeButtonClicked(MainActivity mainActivity, View button = null, int? currentViewId = null)
    {
        await Task.Delay(0);

        try
        {
            string tag = "QuickActionViewResize_fragment";

            // Create the ResizeControl
            ResizeControl resizeControl = new ResizeControl(mainActivity);

            // Wrap the ResizeControl in a TransparentDialogFragment
            TransparentDialogFragment transparentDialogFragment = new TransparentDialogFragment(resizeControl);

            // Initialize the ResizeControl with the dialog and the current view
            resizeControl.Initialize(mainActivity, transparentDialogFragment, this);

            // Show the dialog
            transparentDialogFragment.Show(mainActivity.SupportFragmentManager, tag);
        }
        catch (System.Exception ex)
        {
            Utilities.ShowToast(mainActivity, Resource.String.actionFailed);
            Utilities.SendEmailForBenignException(mainActivity, ex, "Error during QuickActionViewResizeButtonClick");
        }
    }

    /// <summary>
    /// Keeps only entries with at least one notification, sorts them newest PostTime first and
    /// binds a new adapter on every change. Both arguments are ignored, which is why Initialize can
    /// call it with nulls.
    /// </summary>
    private async Task NotificationDataList_NotificationDataChangedAsync(object sender, AppPackageListEventArgs e)
    {
        await Task.Delay(0);
        var notificationsToDisplay = mainActivity.NotificationDataList.NotificationDictionary.Values
                    .Where(t => t.Notifications != null && t.Notifications.Count > 0)
                    .OrderByDescending(t => t.PostTime)
                    .ToList();

        NotificationListAdapter notificationAdapter = new NotificationListAdapter(mainActivity, notificationsToDisplay);
        notificationsList.Adapter = notificationAdapter;

        // The clear-all button appears only when at least one entry passed the filter.
        clearAllNotificationsButton.Visibility = notificationsToDisplay.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        UpdateNotificationViewControlsVisibility();
    }


    /// <summary>
    /// Reads the current brightness percentage and pushes it to the brightness button caption (if
    /// that button is shown), the seek bar, the percentage label and the auto switch. For example,
    /// a reading of 40 shows "40%" on the caption and label and sets the seek bar to 40. Both
    /// handlers are detached while values are assigned, so these updates do not write settings or
    /// recurse.
    /// </summary>
    public void UpdateBrightnessNumbers()
    {
        int percentage = Utilities.GetScreenBrightnessPercentage(mainActivity);
        string perentageString = $"{percentage}%";
        if (compoundButtonControlDict.ContainsKey(BrightnessControlButtonId))
        {
            compoundButtonControlDict[BrightnessControlButtonId].ButtonText = perentageString;
        }

        // Removing a handler that was never added is harmless. The first call here is therefore
        // what first subscribes BrightnessBar_ProgressChanged, since no other code in this class
        // adds it.
        brightnessBar.ProgressChanged -= BrightnessBar_ProgressChanged;
        brightnessBar.Progress = percentage;
        brightnessBar.ProgressChanged += BrightnessBar_ProgressChanged;
        brightnessPercentageTextView.Text = perentageString;

        autoBrightnessOnOffSwitch.CheckedChange -= AutoBrightnessOnOffSwitch_CheckedChange;
        autoBrightnessOnOffSwitch.Checked = IsAutoBrightnessModeOn();
        autoBrightnessOnOffSwitch.CheckedChange += AutoBrightnessOnOffSwitch_CheckedChange;
    }

    /// <summary>
    /// buttonId is the id registered with the button in OneTimePopulationWorkAsync, so Value is
    /// expected to be present. Clicks on ids without a live control are ignored.
    /// </summary>
    private async Task OnButtonClick(MainActivity mainActivity, View button, int? buttonId)
    {
        if (!compoundButtonControlDict.ContainsKey(buttonId.Value))
        {
            return;
        }

        CompoundButtonControl buttonControl = compoundButtonControlDict[buttonId.Value];

        // In edit mode a click removes the action instead of running it. The shortened selection
        // is saved and the grid is rebuilt. The add button is shown again because at least one
        // action is now unselected.
        if (buttonControl.EditMode)
        {
            this.mainActivity.LauncherSettings.SelectedQuickActions.Remove(buttonId.Value);
            this.mainActivity.LauncherSettings.SetSelectedQuickActions(this.mainActivity.LauncherSettings.SelectedQuickActions);
            addQuickActionsButton.Visibility = ViewStates.Visible;
            compoundButtonControlDict.Clear();
            populated = false;
            await OneTimePopulationWorkAsync();
            return;
        }

        // Controls whether a failure is reported by email. The status-bar case clears it before
        // its reflective call, so a failure there only shows the toast.
        bool emailError = true;
        try
        {
            switch (buttonId)
            {
                case BlueToothButtonId:
                    GoToBluetoothSettings(this.mainActivity);
                    break;
                case MobileHotspotId:
                    OpenMobileHotSpotSettings(this.mainActivity);
                    break;
                case LocationButtonId:
                    // Several actions reuse the taskbar's click handling by passing the id of the
                    // matching taskbar view, so they behave like tapping that taskbar item.
                    await WindowsTaskBarLayout.OnButtonClick(this.mainActivity, button, Resource.Id.clockWidget);
                    break;
                case CellInfoButtonId:
                    await WindowsTaskBarLayout.OnButtonClick(this.mainActivity, button, Resource.Id.cellSignalView);
                    break;
                case AddWidgetButtonId:
                    this.mainActivity.WindowsTaskBarLayout.AddWidget();
                    break;
                case AddShortcutButtonId:
                    this.mainActivity.AppService.AddShortcut();
                    break;
                case LanguagesId:
                    await WindowsTaskBarLayout.OnButtonClick(this.mainActivity, button, Resource.Id.textViewWidget);
                    break;
                case ShowAndroidStatusBarButtonId:
                    emailError = false;
                    ExpandAndroidStatusBar(this.mainActivity);
                    break;
                case FlashLightId:
                    FlashlightToggleAsync(this.mainActivity, buttonControl);
                    break;
                case RotationLockButtonId:
                    RotationLockToggle(this.mainActivity, buttonControl);
                    break;
                case AirplaneModeId:
                    this.mainActivity.LauncherWifiService.LaunchAirplanModeSettings();
                    break;
                case BrightnessControlButtonId:
                    ((MainActivity)Context).TryStartActivityForResult(new Intent(Android.Provider.Settings.ActionDisplaySettings), RequestCode.StartActivityForResult, Resource.String.notLaunchApppErrorFormat, null, false);
                    break;
                case DoNotDisturbButtonId:
                    ToggleDoNotDisturbFeature(buttonControl);
                    break;
                case WifiButtonId:
                    await WindowsTaskBarLayout.OnButtonClick(this.mainActivity, button, Resource.Id.wifiView);
                    break;
                case VolumeControlButtonId:
                    await WindowsTaskBarLayout.OnButtonClick(this.mainActivity, button, Resource.Id.volumeView);
                    break;
                case BatteryControlButtonId:
                    await WindowsTaskBarLayout.OnButtonClick(this.mainActivity, button, Resource.Id.batteryView);
                    break;
                case MemoryControlButtonId:
                    await WindowsTaskBarLayout.OnButtonClick(this.mainActivity, button, Resource.Id.timeWidgetContainer);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            // Every failure shows the generic toast; only the email report depends on emailError.
            if (emailError)
            {
                Utilities.SendEmailForBenignException(this.mainActivity, ex, $"QuickActionViewLayout.OnButtonClick, buttonId={buttonId}");
            }
            Utilities.ShowToast(this.mainActivity, Resource.String.notLaunchApppErrorFormat);
        }
    }

    /// <summary>
    /// First tries the standard Bluetooth settings action. If that launch reports failure, it falls
    /// back to an explicit component in the system settings app, started as a new task, and lets
    /// that helper report its own error.
    /// </summary>
    public static void GoToBluetoothSettings(MainActivity mainActivity)
    {
        bool success = mainActivity.TryStartActivityForResult(new Intent(Android.Provider.Settings.ActionBluetoothSettings), RequestCode.StartActivityForResult, null, string.Empty, false);
        if (!success)
        {
            Intent intent = new Intent(Intent.ActionMain, null);
            intent.AddCategory(Intent.CategoryLauncher);
            ComponentName componentName = new ComponentName("com.android.settings", "com.android.settings.bluetooth.BluetoothSettings");
            intent.SetComponent(componentName);
            intent.SetFlags(ActivityFlags.NewTask);
            mainActivity.TryStartActivity(intent, Resource.String.notLaunchApppErrorFormat, "QuickActionViewLayout.OnButtonClick: BlueToothButtonId", true);
        }
    }

    /// <summary>
    /// Enters edit mode: shows the add layout, hides the edit button and switches every live button
    /// to edit mode so taps remove actions. The add button is hidden when the selection count
    /// equals the catalog size.
    /// </summary>
    private async Task OnEditQuickActionsButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
    {
        await Task.Delay(0);

        add_quickActions_layout.Visibility = ViewStates.Visible;
        editQuickActionsButton.Visibility = ViewStates.Gone;
        foreach (CompoundButtonControl compoundButtonControl in compoundButtonControlDict.Values)
        {
            compoundButtonControl.EditMode = true;
        }

        var selectedQuickActions = this.mainActivity.LauncherSettings.SelectedQuickActions;

        addQuickActionsButton.Visibility = selectedQuickActions.Count == buttonsDataDictionary.Count ? ViewStates.Gone : ViewStates.Visible;
    }

    /// <summary>
    /// Leaves edit mode by reversing the visibility changes and clearing EditMode on every live
    /// button. The Visibility setter also calls it with null arguments, which it ignores.
    /// </summary>
    private async Task OnDoneEditingQuickActionsButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
    {
        await Task.Delay(0);

        add_quickActions_layout.Visibility = ViewStates.Gone;
        editQuickActionsButton.Visibility = ViewStates.Visible;
        foreach (CompoundButtonControl compoundButtonControl in compoundButtonControlDict.Values)
        {
            compoundButtonControl.EditMode = false;
        }
    }

    /// <summary>
    /// Opens a new window through the activity's window manager with the arguments shown.
    /// </summary>
    private async Task OnNotificationSettingsButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
    {
        await mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", "HelpPage", WifiButtonId);
    }

    /// <summary>
    /// Clears the stored notification data; the list and clear button are rebuilt only through the
    /// data-changed handler.
    /// </summary>
    private async Task OnDismissNotificationsButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
    {
        await Task.Delay(0);
        this.mainActivity.NotificationDataList.ClearNotificationDataList();
    }

    /// <summary>
    /// Saves the inverted collapsed flag first, then reads it back to apply it to the view.
    /// </summary>
    private async Task OnCollapseExpandButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
    {
        await Task.Delay(0);
        this.mainActivity.LauncherSettings.UpdateQuickActionCollapsedSetting(!this.mainActivity.LauncherSettings.QuickActionCollapsed);
        UpdateQuickAccessView(this.mainActivity.LauncherSettings.QuickActionCollapsed);
    }


    /// <summary>
    /// The button caption names the action a tap will perform, so it reads "expand" while
    /// collapsed. When collapsed only row 0 stays visible; for example, 7 buttons fill 3 rows and
    /// collapsing leaves only the first 3 visible. The brightness bar and switch show only when
    /// expanded and the write-settings screen exists.
    /// </summary>
    private void UpdateQuickAccessView(bool collapsed)
    {
        collapseExpandButton.Text = mainActivity.GetString(collapsed ? Resource.String.expand : Resource.String.collapse);

        LinearLayout compoundButtonContainer = FindViewById<LinearLayout>(Resource.Id.compoundButtonContainer);
        int childCount = compoundButtonContainer.ChildCount;
        for (int rowIndex = 0; rowIndex < childCount; rowIndex++)
        {
            View rowView = compoundButtonContainer.GetChildAt(rowIndex);
            rowView.Visibility = collapsed && rowIndex > 0 ? ViewStates.Gone : ViewStates.Visible;
        }

        brightnessBarContainer.Visibility = !collapsed && writePermissionIntentExists ? ViewStates.Visible : ViewStates.Gone;
        autoBrightnessOnOffSwitch.Visibility = brightnessBarContainer.Visibility;
    }

    /// <summary>
    /// Reports whether the device supports an action. Location, languages, Wi-Fi, volume, battery
    /// and memory have no case and fall to the default true. Both the popup and the grid consult
    /// this check, so a saved selection that fails it stays in settings but is not displayed.
    /// </summary>
    private bool DoesButtonQualifyToBeDisplayed(int buttonId)
    {
        switch (buttonId)
        {
            case DoNotDisturbButtonId:
                return mainActivity.PermissionsManager.DoesDoNotDisturbIntentExistOnDevice();
            case BlueToothButtonId:
                return mainActivity.PermissionsManager.IsBluetoothFeatureAvailable();
            case RotationLockButtonId:
                return writePermissionIntentExists;
            case FlashLightId:
                return mainActivity.PackageManager.HasSystemFeature(PackageManager.FeatureCameraFlash);
            case ShowAndroidStatusBarButtonId:
                return true;
            case BrightnessControlButtonId:
                return mainActivity.PermissionsManager.DoesDisplaySettingsIntentExistOnDevice();
            case MobileHotspotId:
            case CellInfoButtonId:
                return mainActivity.PermissionsManager.IsTelephonyFeatureAvailable();
            case AirplaneModeId:
                return mainActivity.PermissionsManager.DoesWirelessIntentExistOnDevice();
            case AddShortcutButtonId:
                return mainActivity.PermissionsManager.DoesPickShortcutIntentExistOnDevice();
            case AddWidgetButtonId:
                return mainActivity.PermissionsManager.DoesPickWidgetIntentExistOnDevice();
            default:
                return true;
        }
    }

    /// <summary>
    /// Offers every catalog action that is neither selected nor failing
    /// DoesButtonQualifyToBeDisplayed. Each menu item's ResourceId carries the action id, which the
    /// click handler reads back as ItemId.
    /// </summary>
    private async Task OnAddQuickActionsButtonClickedAsync(MainActivity mainActivity, View button, int? currentViewId)
    {
        await Task.Delay(0);
        IconizedMenu popup = new IconizedMenu(this.mainActivity, button);

        var selectedQuickActions = this.mainActivity.LauncherSettings.SelectedQuickActions;

        List<PopupMenuItemData> menuItemsData = new List<PopupMenuItemData>();
        foreach (var buttonKey in buttonsDataDictionary.Keys)
        {
            if (!selectedQuickActions.Contains(buttonKey) && DoesButtonQualifyToBeDisplayed(buttonKey))
            {
                ButtonData buttonData = buttonsDataDictionary[buttonKey];
                PopupMenuItemData menuItemData = new PopupMenuItemData
                {
                    ResourceId = buttonKey,
                    IconText = mainActivity.GetString(buttonData.IconResource),
                    Title = mainActivity.GetString(buttonData.NameResource),
                };
                menuItemsData.Add(menuItemData);
            }
        }

        popup.Inflate(menuItemsData);

        // On a pick, the handler adds the id, saves the selection and forces a full grid rebuild.
        // It hides the add button once every catalog action is selected.
        popup.MenuItemClicked += async (object sender, EventArgs e) =>
        {
            PopupMenuItemControl menuItemControl = (PopupMenuItemControl)sender;

            var selectedActions = this.mainActivity.LauncherSettings.SelectedQuickActions;
            selectedActions.Add(menuItemControl.ItemId);
            this.mainActivity.LauncherSettings.SetSelectedQuickActions(selectedActions);

            compoundButtonControlDict.Clear();
            populated = false;
            await OneTimePopulationWorkAsync();

            if (selectedActions.Count == buttonsDataDictionary.Count)
            {
                addQuickActionsButton.Visibility = ViewStates.Gone;
            }
            return;
        };
        popup.Show();
    }

    /// <summary>
    /// Requires the phone-call permission first; without it the method shows a toast naming that
    /// permission and stops. Otherwise it targets the tethering settings component explicitly,
    /// started as a new task.
    /// </summary>
    public static void OpenMobileHotSpotSettings(MainActivity mainActivity)
    {
        if (!mainActivity.PermissionsManager.CheckPhoneCallPermission(PermissionsManager.CallPermissionRequestId))
        {
            string message = string.Format(mainActivity.GetString(Resource.String.actionRequiredPermissionFormat), "'Make and manage phone calls'");
            Utilities.ShowToast(mainActivity, message);
            return;
        }

        Intent intent = new Intent(Intent.ActionCall, null);
        intent.AddCategory(Intent.CategoryLauncher);
        ComponentName componentName = new ComponentName("com.android.settings", "com.android.settings.TetherSettings");
        intent.SetComponent(componentName);
        intent.SetFlags(ActivityFlags.NewTask);
        mainActivity.TryStartActivityForResult(intent, RequestCode.StartActivityForResult, Resource.String.notLaunchApppErrorFormat, "MobileHotspotId", true);
    }

    /// <summary>
    /// Requires camera permission, or it shows a toast and stops. Latched tracks whether the torch
    /// is on. A latched button turns the torch off and switches to the outline icon, an unlatched
    /// one turns it on and switches to the filled icon. Latched flips only after the torch call
    /// completes.
    /// </summary>
    public static async Task FlashlightToggleAsync(MainActivity mainActivity, CompoundButtonControl flashlightButtonControl)
    {
        if (!mainActivity.PermissionsManager.CheckCameraPermission(PermissionsManager.CameraPermissionRequestIdFromFlashlightQuickAction))
        {
            string message = string.Format(mainActivity.GetString(Resource.String.actionRequiredPermissionFormat), "'Access Camera'");
            Utilities.ShowToast(mainActivity, message);
            return;
        }

        if (flashlightButtonControl.Latched)
        {
            await Flashlight.TurnOffAsync();
            flashlightButtonControl.ButtonIcon = mainActivity.GetString(Resource.String.MU_DeveloperModeFlashlight);
        }
        else
        {
            await Flashlight.TurnOnAsync();
            flashlightButtonControl.ButtonIcon = mainActivity.GetString(Resource.String.MU_DeveloperModeFlashlight_shape);
        }
        flashlightButtonControl.Latched = !flashlightButtonControl.Latched;
    }

    /// <summary>
    /// Latched means Do Not Disturb is on. Turning it on sets the interruption filter to None and
    /// turning it off restores All, with the bell icon changed to match. A missing permission
    /// returns silently, while any thrown error shows a toast and leaves Latched unchanged.
    /// </summary>
    void ToggleDoNotDisturbFeature(CompoundButtonControl buttonControl)
    {
        try
        {
            if (!mainActivity.PermissionsManager.CheckDontDisurbPermission(PermissionsManager.DoNotDisturbPermissionRequestId))
            {
                return;
            }

            if (buttonControl.Latched)
            {
                notificationManager.SetInterruptionFilter(InterruptionFilter.All);
                buttonControl.ButtonIcon = mainActivity.GetString(Resource.String.FA_BellO);
            }
            else
            {
                notificationManager.SetInterruptionFilter(InterruptionFilter.None);
                buttonControl.ButtonIcon = mainActivity.GetString(Resource.String.FA_BellSlashO);
            }
            buttonControl.Latched = !buttonControl.Latched;
        }
        catch
        {
            Utilities.ShowToast(mainActivity, Resource.String.cantChangeDoNotDisturbMessage);
        }
    }


    /// <summary>
    /// Derives the latched state and icon from the system's current interruption filter, so changes
    /// made outside the launcher are reflected.
    /// </summary>
    void UpdateLatchingStatusOfDoNotDisturbButton(CompoundButtonControl doNotDisturbButton)
    {
        doNotDisturbButton.Latched = notificationManager.CurrentInterruptionFilter == InterruptionFilter.None;
        doNotDisturbButton.ButtonIcon = mainActivity.GetString(doNotDisturbButton.Latched ? Resource.String.FA_BellSlashO : Resource.String.FA_BellO);
    }

    /// <summary>
    /// Latched means rotation is locked. Without write-settings permission it returns without
    /// changes. A thrown error shows a toast and leaves Latched unchanged.
    /// </summary>
    static void RotationLockToggle(MainActivity mainActivity, CompoundButtonControl rotationLockButtonControl)
    {
        try
        {
            if (!mainActivity.PermissionsManager.CheckSystemWritePermission())
            {
                return;
            }

            if (rotationLockButtonControl.Latched)
            {
                SetRotationLockStatus(mainActivity, false);
                rotationLockButtonControl.ButtonIcon = mainActivity.GetString(Resource.String.MU_ScreenRotation);
            }
            else
            {
                SetRotationLockStatus(mainActivity, true);
                rotationLockButtonControl.ButtonIcon = mainActivity.GetString(Resource.String.MU_ScreenLockRotation);
            }
            rotationLockButtonControl.Latched = !rotationLockButtonControl.Latched;
        }
        catch
        {
            Utilities.ShowToast(mainActivity, Resource.String.cantChangeRotationSettingsMessage);
        }
    }

    /// <summary>
    /// Expands the system notification panel by calling expandNotificationsPanel through Java
    /// reflection on the status bar service.
    /// </summary>
    static void ExpandAndroidStatusBar(MainActivity mainActivity)
    {
        StatusBarManager statusbar = (StatusBarManager)mainActivity.GetSystemService("statusbar");
        Java.Lang.Reflect.Method expand = Java.Lang.Class.ForName("android.app.StatusBarManager").GetMethod("expandNotificationsPanel");
        expand.Invoke(statusbar);
    }

    /// <summary>
    /// Runs only for changes not made in UpdateBrightnessNumbers, which detaches it. Writing a
    /// manual brightness first switches the mode to manual. The percentage is scaled with integer
    /// division; with a scale of 255, 50 becomes 127. Any exception is ignored.
    /// </summary>
    void BrightnessBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
    {
        try
        {
            if (!mainActivity.PermissionsManager.CheckSystemWritePermission())
            {
                return;
            }
            TrySetAutoBrightnessMode(false);

            int percentage = e.Progress;
            // Multiplying before dividing keeps precision that dividing first would lose to
            // integer truncation.
            int brightnessValue = (percentage * Constants.MaxBrightnessScale) / 100;
            Settings.System.PutInt(mainActivity.ContentResolver, Settings.System.ScreenBrightness, brightnessValue);
            UpdateBrightnessNumbers();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Compares the stored brightness mode with ModeAutomatic; ModeAutomatic is also passed to
    /// GetSystemInt as its third argument.
    /// </summary>
    private bool IsAutoBrightnessModeOn()
    {
        int mode = Utilities.GetSystemInt(mainActivity, Settings.System.ScreenBrightnessMode, (int)ScreenBrightness.ModeAutomatic);
        return mode == (int)ScreenBrightness.ModeAutomatic;
    }

    /// <summary>
    /// Returns false and writes nothing when the write-settings permission is missing. Otherwise it
    /// stores the automatic or manual mode and returns true.
    /// </summary>
    private bool TrySetAutoBrightnessMode(bool auto)
    {
        bool permission = mainActivity.PermissionsManager.CheckSystemWritePermission();
        if (!permission)
        {
            return false;
        }

        var key = Android.Provider.Settings.System.ScreenBrightnessMode;
        if (auto)
        {
            Settings.System.PutInt(mainActivity.ContentResolver, key, (int)ScreenBrightness.ModeAutomatic);
        }
        else
        {
            Settings.System.PutInt(mainActivity.ContentResolver, key, (int)ScreenBrightness.ModeManual);
        }
        return true;
    }

    /// <summary>
    /// Locking pins the current display rotation as the user rotation, then turns off accelerometer
    /// rotation. Unlocking only re-enables accelerometer rotation and leaves UserRotation as it
    /// was.
    /// </summary>
    static void SetRotationLockStatus(MainActivity mainActivity, bool lockTheScreen)
    {
        if (lockTheScreen)
        {
            int orientation = Convert.ToInt32(mainActivity.WindowManager.DefaultDisplay.Rotation);
            Settings.System.PutInt(mainActivity.ContentResolver, Settings.System.UserRotation, orientation);
            Settings.System.PutInt(mainActivity.ContentResolver, Settings.System.AccelerometerRotation, 0);
        }
        else
        {
            Settings.System.PutInt(mainActivity.ContentResolver, Settings.System.AccelerometerRotation, 1);
        }
    }

    /// <summary>
    /// No recurring interval; RecurringPopulationWorkAsync below does no work.
    /// </summary>
    protected override int RecurringIntervalInMilliSeconds => 0;

    /// <summary>
    /// Runs on every population. It refreshes notification controls and marks notifications read
    /// each time, builds the button grid only when populated is false, and always re-syncs button
    /// states and the brightness display.
    /// </summary>
    protected override async Task OneTimePopulationWorkAsync()
    {
        await Task.Delay(0);

        // The listen switch handler is detached so the forced Checked=false in the visibility
        // update does not open the settings screen.
        listenToNotificationsSwitch.CheckedChange -= ListenToNotificationsSwitch_CheckedChange;
        UpdateNotificationViewControlsVisibility();
        listenToNotificationsSwitch.CheckedChange += ListenToNotificationsSwitch_CheckedChange;

        mainActivity.NotificationDataList.MarkNotificationsRead();

        if (!populated)
        {
            populated = true;
            int currentCol = 0;

            LinearLayout compoundButtonContainer = FindViewById<LinearLayout>(Resource.Id.compoundButtonContainer);
            // Rebuilding always starts from an empty container, so rows are never duplicated.
            compoundButtonContainer.RemoveAllViews();
            LinearLayout rowContainer = null;

            var selectedQuickActions = mainActivity.LauncherSettings.SelectedQuickActions;

            foreach (int id in selectedQuickActions)
            {
                if (DoesButtonQualifyToBeDisplayed(id))
                {
                    ButtonData buttonData = buttonsDataDictionary[id];
                    // Skips ids already in the dictionary, so a duplicated id in the saved
                    // selection produces only one button.
                    if (!compoundButtonControlDict.ContainsKey(buttonData.Id))
                    {
                        // A new horizontal row is started whenever the column counter is back at
                        // 0.
                        if (currentCol == 0)
                        {
                            rowContainer = new LinearLayout(mainActivity)
                            {
                                Orientation = Orientation.Horizontal
                            };
                            compoundButtonContainer.AddView(rowContainer);
                        }

                        LinearLayout.LayoutParams buttonLayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                        int margin = mainActivity.DeviceConstants.TinyMargin;
                        buttonLayoutParameters.SetMargins(margin, margin, margin, margin);

                        CompoundButtonControl buttonControl = new CompoundButtonControl(mainActivity)
                        {
                            Orientation = Orientation.Vertical,
                            ButtonIcon = mainActivity.GetString(buttonData.IconResource),
                            ButtonText = mainActivity.GetString(buttonData.NameResource),
                            LayoutParameters = buttonLayoutParameters,
                            EditMode = editQuickActionsButton.Visibility == ViewStates.Gone
                        };
                        compoundButtonControlDict.Add(buttonData.Id, buttonControl);

                        Utilities.ConfigureAsyncButtonHandlers(buttonControl, (MainActivity)Context, buttonData.Id, OnButtonClick);
                        rowContainer.AddView(buttonControl);
                        if (buttonData.FullSpan)
                        {
                            buttonControl.SetWidth(ViewGroup.LayoutParams.MatchParent);
                        }
                        buttonControl.Latched = buttonData.Latched;

                        // For example, 5 non-full-span buttons move the counter 1, 2, 0, 1, 2,
                        // giving a row of 3 and a row of 2. A full-span button resets the counter
                        // so the next button starts a new row.
                        currentCol = buttonData.FullSpan ? 0 : ((currentCol + 1) % columnSize);
                    }
                }
            }

        }

        // Rotation is shown as locked when accelerometer rotation is 0.
        if (compoundButtonControlDict.ContainsKey(RotationLockButtonId))
        {
            var rotationLockButtonControl = compoundButtonControlDict[RotationLockButtonId];
            rotationLockButtonControl.Latched = Utilities.GetSystemInt(mainActivity, Android.Provider.Settings.System.AccelerometerRotation) == 0;
            rotationLockButtonControl.ButtonIcon = mainActivity.GetString(rotationLockButtonControl.Latched ? Resource.String.MU_ScreenLockRotation : Resource.String.MU_ScreenRotation);
        }
        if (compoundButtonControlDict.ContainsKey(DoNotDisturbButtonId))
        {
            var doNotDisturbButtonControl = compoundButtonControlDict[DoNotDisturbButtonId];
            UpdateLatchingStatusOfDoNotDisturbButton(doNotDisturbButtonControl);
        }
        if (compoundButtonControlDict.ContainsKey(AirplaneModeId))
        {
            compoundButtonControlDict[AirplaneModeId].Latched = mainActivity.LauncherWifiService.IsAirplaneModeOn();
        }
        if (compoundButtonControlDict.ContainsKey(BatteryControlButtonId))
        {
            compoundButtonControlDict[BatteryControlButtonId].ButtonIcon = mainActivity.GetString(Utilities.GetIconResourceForBatteryPercent());
        }
        if (compoundButtonControlDict.ContainsKey(VolumeControlButtonId))
        {
            compoundButtonControlDict[VolumeControlButtonId].ButtonIcon = Utilities.GetIconTextForVolumeButton(mainActivity);
        }
        if (compoundButtonControlDict.ContainsKey(WifiButtonId))
        {
            compoundButtonControlDict[WifiButtonId].ButtonIcon = Utilities.GetIconTextForWifiSignal(mainActivity);
        }

        // When collapsed, only 1st line shows. The other lines are hidden.
        UpdateQuickAccessView(mainActivity.LauncherSettings.QuickActionCollapsed);
        UpdateBrightnessNumbers();
    }

    /// <summary>
    /// Hiding the panel always leaves edit mode first. The returned Task is not awaited, but its
    /// body finishes synchronously because Task.Delay(0) is already complete.
    /// </summary>
    public override ViewStates Visibility
    {
        get => base.Visibility;
        set
        {
            if (value == ViewStates.Gone)
            {
                OnDoneEditingQuickActionsButtonClickedAsync(mainActivity, null, null);
            }

            base.Visibility = value;
        }
    }
    /// <summary>
    /// There is no periodic work, so this returns false right away.
    /// </summary>
    protected override async Task<bool> RecurringPopulationWorkAsync()
    {
        await Task.Delay(0);
        return false;
    }

    /// <summary>
    /// Legacy mode removes the padding and corner radius. The bottom margin reserves ButtonSize.
    /// The cast requires the panel to sit in a RelativeLayout, or it throws. The notification
    /// container gets its saved height back.
    /// </summary>
    protected override void WinXSettingsChanged(object sender = null, EventArgs e = null)
    {
        bool isLegacy = mainActivity.LauncherSettings.IsLegacyWindows10Mode;
        int sideMargin = isLegacy ? 0 : mainActivity.DeviceConstants.SideMargin;
        SetPaddingRelative(sideMargin, sideMargin, sideMargin, sideMargin);

        var layoutParams = (RelativeLayout.LayoutParams)LayoutParameters;
        layoutParams.BottomMargin = mainActivity.DeviceConstants.ButtonSize;

        int rectRadius = isLegacy ? 0 : mainActivity.DeviceConstants.WideRadius;
        Android.Graphics.Color backGroundColor = ThemeUtilities.ThemeColorWithTransparency;

        Utilities.SetRoundedViewColorAndRadius(notificationsContainer, backGroundColor, rectRadius, ThemeUtilities.DynamicViewOutlineColor);
        Utilities.SetRoundedViewColorAndRadius(FindViewById<LinearLayout>(Resource.Id.generalBackground), backGroundColor, rectRadius, ThemeUtilities.DynamicViewOutlineColor);

        var mParams = notificationsContainer.LayoutParameters;
        mParams.Height = mainActivity.LauncherSettings.NotificationHeight;
        notificationsContainer.LayoutParameters = mParams;
    }

    /// <summary>
    /// Grows the notification area by one ResizeStep and saves it. For example, 400 with a step of
    /// 50 becomes 450. Math.Max only enforces the minimum; there is no upper cap.
    /// </summary>
    public void OnPressUpArrow()
    {
        var mParams = notificationsContainer.LayoutParameters;
        int newHeight = Math.Max(mainActivity.DeviceConstants.MinNotificationHeight, mainActivity.LauncherSettings.NotificationHeight + mainActivity.DeviceConstants.ResizeStep);
        mParams.Height = newHeight;
        notificationsContainer.LayoutParameters = mParams;
        mainActivity.LauncherSettings.UpdateNotificationHeight(newHeight);
    }

    /// <summary>
    /// Shrinks by one ResizeStep but never below MinNotificationHeight. For example, 320 with a
    /// step of 50 and a minimum of 300 becomes 300 rather than 270.
    /// </summary>
    public void OnPressDownArrow()
    {
        var mParams = notificationsContainer.LayoutParameters;
        int newHeight = Math.Max(mainActivity.DeviceConstants.MinNotificationHeight, mainActivity.LauncherSettings.NotificationHeight - mainActivity.DeviceConstants.ResizeStep);
        mParams.Height = newHeight;
        notificationsContainer.LayoutParameters = mParams;
        mainActivity.LauncherSettings.UpdateNotificationHeight(newHeight);
    }

    /// <summary>
    /// Restores the device default height and saves it, so it survives WinXSettingsChanged
    /// reapplying the stored height.
    /// </summary>
    public void OnResetSize()
    {
        var mParams = notificationsContainer.LayoutParameters;
        int newHeight = mainActivity.DeviceConstants.DefaultNotificationHeight;
        mParams.Height = newHeight;
        notificationsContainer.LayoutParameters = mParams;
        mainActivity.LauncherSettings.UpdateNotificationHeight(newHeight);
    }

    /// <summary>
    /// These remaining IResizableControl callbacks have no work, because width is fixed and the
    /// dialog needs no setup or teardown here.
    /// </summary>
    public void OnDialogLaunch()
    {
    }

    public void OnPressLeftArrow()
    {
    }

    public void OnPressRightArrow()
    {
    }

    public void OnDialogDismiss()
    {

    }
}
