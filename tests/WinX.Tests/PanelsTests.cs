using System;
using System.Linq;
using Android;
using Android.BillingClient.Api;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Xunit;
using static WinX.Tests.Launcher;

namespace WinX.Tests
{
    /// <summary>Quick actions and the system panels opened from the taskbar (jobs J66–J78).</summary>
    public class PanelsTests
    {
        private const string WriteSettings = "android.permission.WRITE_SETTINGS";
        private const string Location = "android.permission.ACCESS_FINE_LOCATION";

        /// <summary>A device with a Settings app that answers the settings screens the panels check for.</summary>
        private static DeviceState State(params string[] granted)
        {
            var state = Launcher.State();
            state.Apps.Add(new InstalledApp
            {
                Package = "com.android.settings",
                Label = "Settings",
                Actions = { "android.settings.WIRELESS_SETTINGS", "android.settings.AIRPLANE_MODE_SETTINGS", "android.settings.BLUETOOTH_SETTINGS", "android.settings.WIFI_SETTINGS", "android.settings.BATTERY_SAVER_SETTINGS", "android.settings.DISPLAY_SETTINGS", "android.settings.action.MANAGE_WRITE_SETTINGS", "android.settings.NOTIFICATION_POLICY_ACCESS_SETTINGS", "android.settings.LOCALE_SETTINGS", "android.settings.MEMORY_CARD_SETTINGS" },
            });
            state.NotificationPolicyAccess = true;
            state.GrantedPermissions.AddRange(granted);
            return state;
        }

        private static bool Started(Device device, string action) => device.StartedIntents.Any(i => i.Action == action);

        private static LauncherSettings Settings => MainActivity.MainActivityInstance.LauncherSettings;

        /// <summary>Opens the action centre and taps a tile by its text.</summary>
        private static void TapTile(Device device, string tile)
        {
            if (!Shown(device, "quickActionButtonView"))
            {
                device.Tap("quickActionOptionsButton");
            }
            device.Tap(tile);
        }

        [Fact]
        public void J66_ActionCentreOpensWithTilesAndBrightness()
        {
            var device = Launcher.Start(State(WriteSettings));

            device.Tap("quickActionOptionsButton");
            string screen = device.Screen();
            Assert.Contains("QuickActionViewLayout #quickActionButtonView", screen);
            Assert.Contains("\"Do not disturb\"", screen);
            Assert.Contains("\"Cellular\"", screen);
            Assert.Contains("\"Storage\"", screen);
            Assert.Contains("SeekBar #brightnessBar [50/100]", screen);

            device.Tap("quickActionOptionsButton");
            Assert.DoesNotContain("QuickActionViewLayout", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void ActionCentreLeavesOutTilesTheDeviceCannotRun()
        {
            var state = Launcher.State();
            state.Features.Clear();
            var device = Launcher.Start(state);

            device.Tap("quickActionOptionsButton");
            string screen = device.Screen();
            Assert.Contains("\"Location\"", screen);
            Assert.DoesNotContain("\"Bluetooth\"", screen);
            Assert.DoesNotContain("\"Flashlight\"", screen);
            Assert.DoesNotContain("\"Do not disturb\"", screen);
            Assert.DoesNotContain("brightnessBar", screen);
        }

        [Fact]
        public void J67_QuickActionTilesChangeTheDeviceOrOpenItsScreens()
        {
            var device = Launcher.Start(State("android.permission.ACCESS_NOTIFICATION_POLICY", "android.permission.CAMERA", "android.permission.CALL_PHONE", Location));

            TapTile(device, "Do not disturb");
            Assert.True(device.State.DoNotDisturb);
            TapTile(device, "Flashlight");
            Assert.True(device.State.Flashlight);
            TapTile(device, "Flashlight");
            Assert.False(device.State.Flashlight);
            TapTile(device, "Status bar");
            Assert.Contains("invoke android.app.StatusBarManager.expandNotificationsPanel", device.Log);

            TapTile(device, "Location");
            Assert.True(Shown(device, "clockWidget"));

            TapTile(device, "Bluetooth");
            Assert.True(Started(device, "android.settings.BLUETOOTH_SETTINGS"));
            device.Home();
            TapTile(device, "Mobile hotspot");
            Assert.Contains(device.StartedIntents, i => i.Component?.ClassName == "com.android.settings.TetherSettings");
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void AddedTilesLockTheRotationAndOpenAirplaneSettings()
        {
            var device = Launcher.Start(State(WriteSettings));
            device.Tap("quickActionOptionsButton");
            device.Tap("editQuickActionsButton");
            foreach (string tile in new[] { "Rotation lock", "Airplane mode" })
            {
                device.Tap("addQuickActionsButton");
                device.Tap(tile);
            }
            device.Tap("doneEditingQuickActionsButton");

            TapTile(device, "Rotation lock");
            Assert.False(device.State.AutoRotate);
            TapTile(device, "Rotation lock");
            Assert.True(device.State.AutoRotate);

            TapTile(device, "Airplane mode");
            Assert.True(Started(device, "android.settings.AIRPLANE_MODE_SETTINGS"));
        }

        [Fact]
        public void FlashlightTileWithoutCameraPermissionAsksForItAndStaysOff()
        {
            var device = Launcher.Start(State());

            TapTile(device, "Flashlight");

            Assert.False(device.State.Flashlight);
            Assert.Contains("This action needs the 'Access Camera' permission.", device.Toasts);
            Assert.Contains("permissions requested android.permission.CAMERA", device.Log);
        }

        [Fact]
        public void DoNotDisturbTileWithoutPolicyAccessLeavesTheFilter()
        {
            var state = State("android.permission.ACCESS_NOTIFICATION_POLICY");
            state.NotificationPolicyAccess = false;
            var device = Launcher.Start(state);

            TapTile(device, "Do not disturb");

            Assert.False(device.State.DoNotDisturb);
            Assert.Contains("confirmation_dialog_container", device.Screen());
        }

        [Fact]
        public void J68_EditQuickActionsRemovesAddsAndCollapsesTilesAndKeepsThem()
        {
            var device = Launcher.Start(State());
            device.Tap("quickActionOptionsButton");

            device.Tap("editQuickActionsButton");
            device.Tap("Bluetooth");
            device.Tap("addQuickActionsButton");
            device.Tap("Volume");
            device.Tap("doneEditingQuickActionsButton");
            device.Tap("collapseExpandButton");

            string screen = device.Screen();
            Assert.DoesNotContain("\"Bluetooth\"", screen);
            Assert.Contains("TextView #collapseExpandButton \"Expand\"", screen);
            Assert.Contains("\"Do not disturb\"", screen);
            Assert.DoesNotContain("\"Volume\"", screen);

            Launcher.Start(State(), device.Root);
            Assert.DoesNotContain(4, Settings.SelectedQuickActions);
            Assert.Equal(14, Settings.SelectedQuickActions.Last());
            Assert.True(Settings.QuickActionCollapsed);
        }

        [Fact]
        public void J69_BrightnessBarAndAutoSwitchWriteTheSystemSettings()
        {
            var device = Launcher.Start(State(WriteSettings));
            device.State.AutoBrightness = true;
            device.Tap("quickActionOptionsButton");

            device.Slide("brightnessBar", 40);
            Assert.Equal(102, device.State.Brightness);
            Assert.False(device.State.AutoBrightness);
            Assert.Contains("TextView #brightnessPercentageTextView \"40%\"", device.Screen());

            device.Tap("autoBrightnessOnOffSwitch");
            Assert.True(device.State.AutoBrightness);
        }

        [Fact]
        public void BrightnessWithoutWritePermissionOpensTheSettingAndKeepsTheLevel()
        {
            var device = Launcher.Start(State());
            device.Tap("quickActionOptionsButton");

            device.Slide("brightnessBar", 90);

            Assert.Equal(128, device.State.Brightness);
            Assert.True(Started(device, "android.settings.action.MANAGE_WRITE_SETTINGS"));
        }

        [Fact]
        public void J70_ResizeArrowsChangeTheNotificationAreaAndSaveIt()
        {
            var device = Launcher.Start(State());
            device.Tap("quickActionOptionsButton");
            var (start, step) = device.Ui(() => (Settings.NotificationHeight, MainActivity.MainActivityInstance.DeviceConstants.ResizeStep));

            device.Tap("resizeControlWrapper");
            device.Tap("resizeButtonUpArrow");
            Assert.Equal(start + 2 * step, device.Ui(() => device.Find("notificationsContainer").LayoutParameters.Height));
            device.Tap("resizeButtonClose");
            Assert.DoesNotContain("ResizeControl", device.Screen());

            Launcher.Start(State(), device.Root);
            Assert.Equal(start + 2 * step, Settings.NotificationHeight);
        }

        [Fact]
        public void J71_WifiPanelListsNetworksAndOpensWifiSettings()
        {
            var state = State();
            state.ConnectedSsid = "Home";
            state.WifiNetworks.Add(new WifiNetworkState { Ssid = "Home", Level = -50 });
            state.WifiNetworks.Add(new WifiNetworkState { Ssid = "Cafe", Level = -80, Capabilities = "[ESS]" });
            var device = Launcher.Start(state);

            device.Tap("wifiButton");
            Assert.Contains("permissions requested " + Location + ",android.permission.ACCESS_COARSE_LOCATION", device.Log);
            string screen = device.Screen();
            Assert.Contains("\"Connected, Secured\"", screen);
            Assert.Contains("\"Cafe\"", screen);

            device.Tap("Cafe");
            device.Tap("Connect");
            Assert.True(Started(device, "android.settings.WIFI_SETTINGS"));
        }

        [Fact]
        public void WifiToggleTurnsWifiOffBeforeAndroid10AndOnlyExplainsAfter()
        {
            var state = State(Location, WriteSettings);
            state.SdkInt = 28;
            var device = Launcher.Start(state);
            device.Tap("wifiButton");
            device.Tap("wifiControl");
            Assert.False(device.State.WifiEnabled);

            var later = Launcher.Start(State(Location, WriteSettings));
            later.Tap("wifiButton");
            later.Tap("wifiControl");
            Assert.True(later.State.WifiEnabled);
            Assert.Contains("This setting is not supported on Android 10 and later.", later.Toasts);
        }

        [Fact]
        public void WifiPanelInAirplaneModeShowsTheNoticeInsteadOfNetworks()
        {
            var state = State(Location);
            state.AirplaneMode = true;
            state.WifiNetworks.Add(new WifiNetworkState { Ssid = "Cafe" });
            var device = Launcher.Start(state);

            device.Tap("wifiButton");

            string screen = device.Screen();
            Assert.Contains("\"Airplane mode is on\"", screen);
            Assert.DoesNotContain("\"Cafe\"", screen);
            device.Tap("airplaneModeButton");
            Assert.True(Started(device, "android.settings.AIRPLANE_MODE_SETTINGS"));
        }

        [Fact]
        public void J72_BatteryPanelShowsTheChargeAndOpensBatterySaver()
        {
            var state = State();
            state.BatteryLevel = 45;
            state.Charging = true;
            state.Brightness = 255;
            var device = Launcher.Start(state);

            device.Tap("batteryButton");
            string screen = device.Screen();
            Assert.Contains("TextView #batteryPercentView \"45%\"", screen);
            Assert.Contains("TextView #chargingView \"Charging\"", screen);
            Assert.Contains("\"100%\"", screen);

            device.Tap("powerSaverButton");
            Assert.True(Started(device, "android.settings.BATTERY_SAVER_SETTINGS"));
        }

        [Fact]
        public void J73_VolumePanelSetsStreamVolumeRingerModeAndDoNotDisturb()
        {
            var device = Launcher.Start(State());

            device.Tap("volumeButton");
            Assert.Contains("TextView #arg_volumeLabel \"Ringer\"", device.Screen());
            device.Slide("arg_volumeBar", 12);
            Assert.Equal(12, device.State.Volumes["Ring"]);

            device.Tap("vibrateRadioButton");
            Assert.Equal(1, device.State.RingerMode);
            device.Tap("Do not disturb");
            Assert.True(device.State.DoNotDisturb);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void VolumePanelWithoutPolicyAccessAsksForItAndStaysClosed()
        {
            var state = State("android.permission.ACCESS_NOTIFICATION_POLICY");
            state.NotificationPolicyAccess = false;
            var device = Launcher.Start(state);

            device.Tap("volumeButton");

            string screen = device.Screen();
            Assert.DoesNotContain("VolumeViewLayout", screen);
            Assert.Contains("confirmation_dialog_container", screen);
        }

        [Fact]
        public void J74_MemoryPanelShowsRamAndStorageAndOpensStorageSettings()
        {
            var state = State();
            state.MemoryTotalMb = 4096;
            state.MemoryAvailableMb = 1024;
            var device = Launcher.Start(state);

            TapTile(device, "Storage");
            string screen = device.Screen();
            Assert.Contains("\"1.00 GB free of 4.00 GB\"", screen);
            Assert.Contains("\"Local disk (C:)\"", screen);

            device.Tap("open_diskspace_settings");
            Assert.True(Started(device, "android.settings.MEMORY_CARD_SETTINGS"));
        }

        [Fact]
        public void J75_LocationPanelShowsTheLastKnownLocation()
        {
            var state = State(Location);
            (state.Latitude, state.Longitude, state.Altitude) = (52.37, 4.89, 2.5);
            var device = Launcher.Start(state);

            TapTile(device, "Location");

            string screen = device.Screen();
            Assert.Contains("\"Latitude: 52.37\"", screen);
            Assert.Contains("\"Longitude: 4.89\"", screen);
            Assert.Contains("\"Altitude: 2.5000 m\"", screen);
        }

        [Fact]
        public void LocationPanelWithoutAFixKeepsWaitingForIt()
        {
            var device = Launcher.Start(State(Location));

            TapTile(device, "Location");

            string screen = device.Screen();
            Assert.Contains("\"Getting location…\"", screen);
            Assert.DoesNotContain("Latitude:", screen);
        }

        [Fact]
        public void J76_CellPanelShowsCarrierRoamingSignalAndCallState()
        {
            var state = State();
            state.Carrier = "Example Mobile";
            state.Roaming = true;
            var device = Launcher.Start(state);

            TapTile(device, "Cellular");

            string screen = device.Screen();
            Assert.Contains("TextView #telephony_carrier_value \"Example Mobile\"", screen);
            Assert.Contains("TextView #telephony_roaming_value \"Roaming\"", screen);
            Assert.Contains("TextView #telephony_call_mode \"Idle\"", screen);
            device.Tap("signal_status_value");
            Assert.True(Started(device, "android.settings.AIRPLANE_MODE_SETTINGS"));
        }

        [Fact]
        public void J77_TimePanelShowsTheCalendarItsEventsAndOpensThem()
        {
            const string sku = "com.talmerex.launcher.winx.subscription.annual.professional";
            var state = State();
            state.Apps.Add(new InstalledApp { Package = "com.example.clock", Label = "Clock", Actions = { "android.intent.action.SHOW_ALARMS" } });
            state.Apps.Add(new InstalledApp { Package = "com.example.calendar", Label = "Calendar", Actions = { "android.intent.action.VIEW content" } });
            state.Calendars.Add(new CalendarState { Id = 1, Name = "Personal" });
            long noon = new DateTimeOffset(DateTime.Today.AddHours(12)).ToUnixTimeMilliseconds();
            state.CalendarEvents.Add(new CalendarEventState { Id = 10, CalendarId = 1, Title = "Dentist", Begin = noon, End = noon + 3600000 });
            PlayStoreCatalog.AddProduct(sku, "subs", "Professional", "All features", "1.00");
            PlayStoreTestPurchases.Add(sku, "subs");
            try
            {
                var device = Launcher.Start(state);
                device.Tap("startButtonIcon");
                device.Tap("ribbonPayment");
                Assert.True(device.WaitUntil(() => Settings.HasUserPaid));
                device.Home();

                device.Tap("dateAndTimeButton");
                Assert.Contains(DateTime.Today.ToString("MMMM yyyy"), device.Screen());
                device.Tap("TimeTextView");
                Assert.True(Started(device, "android.intent.action.SHOW_ALARMS"));
                device.Home();

                device.Tap("dateAndTimeButton");
                device.Tap("TimeViewSettingsButton");
                device.Tap("Show events in the calendar");
                device.Tap("Show events in the calendar");
                device.Tap("dateAndTimeButton");
                Assert.True(device.WaitUntil(() => device.Find("Dentist / Personal") != null));
                // Each month shown loads its events again; a tap still opens the event once.
                device.Tap(">");
                device.Tap("<");
                Assert.True(device.WaitUntil(() => device.Find("Dentist / Personal") != null));

                device.Tap("Dentist / Personal");
                Assert.Single(device.StartedIntents, i => i.Data?.ToString() == "content://com.android.calendar/events/10");
            }
            finally
            {
                PlayStoreTestPurchases.Clear();
                PlayStoreCatalog.Clear();
            }
        }

        [Fact]
        public void J78_LanguagesPanelListsLanguagesAndOpensLocaleSettings()
        {
            var device = Launcher.Start(State());

            TapTile(device, "Language");
            string screen = device.Screen();
            Assert.Contains("LanguagesViewLayout #textViewWidget", screen);
            Assert.Contains("\"Deutsch\"", screen);

            device.Tap("languageSettingsControl");
            Assert.True(Started(device, "android.settings.LOCALE_SETTINGS"));
        }
    }
}
