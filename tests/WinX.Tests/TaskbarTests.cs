using System.Linq;
using Android;
using Android.Content;
using Android.Views;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Xunit;
using static WinX.Tests.Launcher;

namespace WinX.Tests
{
    /// <summary>The taskbar, Home and Back, and what the system sends the launcher (jobs J5-J9, J27-J33).</summary>
    public class TaskbarTests
    {
        private static T Ui<T>(Device device, System.Func<MainActivity, T> read) => device.Ui(() => read(MainActivity.MainActivityInstance));

        private static void Set(Device device, System.Action<Com.TalmeRex.Launcher.WinX.Data.Settings.LauncherSettings> change) =>
            device.Ui(() => change(MainActivity.MainActivityInstance.LauncherSettings));

        /// <summary>The system's Settings app, which answers the settings screens the code checks for.</summary>
        private static InstalledApp SettingsApp => new InstalledApp { Package = "com.android.settings", Label = "Settings", Actions = { "android.settings.WIRELESS_SETTINGS", "android.settings.BLUETOOTH_SETTINGS" } };

        [Fact]
        public void J5_HomeBackAndEscCloseTheOpenPanel()
        {
            var device = Launcher.Start();

            device.Tap("startButtonIcon");
            Assert.True(Shown(device, "windowsStartView"));
            device.Back();
            Assert.False(Shown(device, "windowsStartView"));

            device.Tap("batteryButton");
            device.Key(Keycode.Escape);
            Assert.False(Shown(device, "batteryView"));

            device.Tap("wifiButton");
            device.Home();
            Assert.False(Shown(device, "wifiView"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J5_LeavingTheLauncherClosesTheOpenPanel()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");

            device.Tap("Mail");

            Assert.Equal("com.example.mail", device.Foreground);
            device.Home();
            Assert.False(Shown(device, "windowsStartView"));
        }

        [Fact]
        public void J5_TabletHomeButtonClosesTheStartMenuAndCanBeHidden()
        {
            var state = Launcher.State();
            (state.ScreenWidth, state.ScreenHeight) = (2560, 1600);
            var device = Launcher.Start(state);

            device.Tap("startButtonIcon");
            device.Tap("homeButton");
            Assert.False(Shown(device, "windowsStartView"));

            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");
            device.Tap("personalize_hamburger_button_container/Settings");
            device.Tap("personalize_view_ribbon_container/Taskbar");
            device.Tap("Show the home button");
            Assert.False(Shown(device, "homeButton"));
        }

        [Fact]
        public void J5_BackWithNoPanelOpenGoesUpInTheFolderWindow()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            device.Tap("Documents");
            Assert.Null(device.Find("thisPCText"));

            device.Back();

            Assert.True(Shown(device, "thisPCText"));
        }

        [Fact]
        public void J6_DoubleHomeMinimisesTheWindowsAndASecondRestoresThem()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            Assert.True(Shown(device, "windowLogo"));

            device.Home();
            device.Home();
            Assert.False(Shown(device, "windowLogo"));
            Assert.True(Shown(device, "arg_windowPegIcon"));

            device.Home();
            device.Home();
            Assert.Contains("This PC", Device.TextOf(device.Find("windowLogo")));
        }

        [Fact]
        public void J6_DoubleHomeClosesTheWindowsWhenTheSettingSaysSo()
        {
            var device = Launcher.Start();
            Set(device, s => s.UpdateCloseWindowsOnHomeButtonPressSetting(true));
            device.Tap("This PC");

            device.Home();
            device.Home();

            Assert.False(Shown(device, "windowLogo"));
            Assert.False(Shown(device, "arg_windowPegIcon"));
        }

        [Fact]
        public void J6_DoubleHomeGoesBackToTheFirstDesktopPage()
        {
            var first = Launcher.Start();
            first.Tap("startButtonIcon");
            first.LongTap("Mail");
            first.Tap("Add to desktop");
            // Mail moves to a second desktop page in the saved desktop.
            string prefs = System.IO.Path.Combine(first.DataRoot, "shared_prefs", "MainActivity.xml");
            string saved = System.IO.File.ReadAllText(prefs);
            System.IO.File.WriteAllText(prefs, System.Text.RegularExpressions.Regex.Replace(saved, "\"desktopId\":0([^<]*\"packageName\":\"com.example.mail\")", "\"desktopId\":1$1"));
            var device = Launcher.Start(root: first.Root);
            var pager = (AndroidX.ViewPager.Widget.ViewPager)device.Find("desktopPager");
            device.Drag("desktopPager", -600, 0);
            Assert.Equal(1, device.Ui(() => pager.CurrentItem));

            device.Home();
            device.Home();

            Assert.Equal(0, device.Ui(() => pager.CurrentItem));
        }

        [Fact]
        public void J7_InstallAndUninstallReachTheStartListDesktopTilesAndTaskbar()
        {
            var device = Launcher.Start();
            device.Install("com.example.chat", "Chat");
            foreach (string item in new[] { "Pin to Start", "Pin to taskbar", "Add to desktop" })
            {
                device.Tap("startButtonIcon");
                device.LongTap("Chat");
                device.Tap(item);
                device.Home();
            }
            Assert.Equal(new[] { "com.example.chat" }, TrayPackages(device));
            Assert.Contains("com.example.chat", StoredDesktop(device));

            device.Uninstall("com.example.chat");

            Assert.Empty(TrayPackages(device));
            Assert.Null(device.Find("Chat"));
            device.Tap("startButtonIcon");
            Assert.Null(device.Find("Chat"));
            Assert.DoesNotContain("com.example.chat", StoredDesktop(device));
            Assert.Empty(device.Crashes);
        }

        /// <summary>The desktop as the launcher saved it in its preferences.</summary>
        private static string StoredDesktop(Device device) =>
            System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(device.DataRoot, "shared_prefs", "MainActivity.xml")).Root
                .Elements().First(e => (string)e.Attribute("name") == "desktopApps").Value;

        [Fact]
        public void J8_BatteryAndChargerBroadcastsShowToasts()
        {
            var device = Launcher.Start();

            device.SendBroadcast(new Intent(Intent.ActionBatteryLow));
            device.SendBroadcast(new Intent(Intent.ActionPowerConnected));
            device.SendBroadcast(new Intent(Intent.ActionPowerDisconnected));
            device.WaitForIdle();

            Assert.Equal(new[] { "Battery is low", "Charger connected", "Charger disconnected" }, device.Toasts);
            Assert.Contains(device.Log, l => l.StartsWith("sound played"));
        }

        [Fact]
        public void J9_GrantedPermissionReopensThePanelThatAskedForIt()
        {
            var device = Launcher.Start();

            device.Tap("wifiButton");

            Assert.Contains(device.Log, l => l.StartsWith("permissions requested android.permission.ACCESS_FINE_LOCATION"));
            Assert.True(Shown(device, "wifiView"));
            Assert.True(Shown(device, "wifiListControl"));
        }

        [Fact]
        public void J9_GrantedLocationReopensTheLocationPanelAfterThePromptPausedTheLauncher()
        {
            var device = Launcher.Start();

            device.Tap("quickActionOptionsButton");
            device.Tap("Location");

            Assert.Contains(device.Log, l => l.StartsWith("permissions requested android.permission.ACCESS_FINE_LOCATION"));
            Assert.True(Shown(device, "clockWidget"));
            Assert.False(Shown(device, "quickActionButtonView"));
        }

        [Fact]
        public void J9_DeniedPermissionOpensNoPanel()
        {
            var device = Launcher.Start();

            device.Ui(() => MainActivity.MainActivityInstance.OnRequestPermissionsResult(102, new[] { "android.permission.ACCESS_FINE_LOCATION" }, new[] { Android.Content.PM.Permission.Denied }));
            device.WaitForIdle();

            Assert.False(Shown(device, "wifiView"));
        }

        [Fact]
        public void J27_StatusTrayShowsTheDeviceState()
        {
            var state = Launcher.State();
            state.BatteryLevel = 42;
            state.MemoryAvailableMb = 100;
            var device = Launcher.Start(state);

            Assert.True(device.WaitUntil(() => Device.TextOf(device.Find("batteryTextUpdate")) == "42%", 5000));
            Assert.Equal("{ic_fluent_battery_4_24_filled}", Device.TextOf(device.Find("batteryIconUpdate")));
            Assert.Contains("Memory is low. Close some apps to free memory.", device.Toasts);
        }

        [Fact]
        public void J27_CellVolumeAndNotificationIconsFollowTheDevice()
        {
            var state = Launcher.State();
            state.Carrier = "Example Mobile";
            state.SignalLevel = 2;
            state.RingerMode = 0;
            state.NotificationAccess = true;
            state.Apps.Add(SettingsApp);
            var device = Launcher.Start(state);
            Set(device, s => s.UpdateShowCellSignalButtonSetting(true));

            Assert.True(device.WaitUntil(() => Device.TextOf(device.Find("batteryTextUpdate")) == "80%", 5000));
            Assert.Equal("{ic_fluent_cellular_data_4_24_regular}", Device.TextOf(device.Find("cellSignalButton")));
            Assert.Equal("{ic_fluent_speaker_mute_24_filled}", Device.TextOf(device.Find("volumeButton")));
            Assert.Equal("{ic_fluent_alert_24_filled}", Device.TextOf(device.Find("quickActionOptionsButton")));

            device.Notify("com.example.mail", "Hello", "A new message");
            Assert.Equal("{ic_fluent_chat_24_filled}", Device.TextOf(device.Find("quickActionOptionsButton")));
        }

        [Fact]
        public void J27_AirplaneModeChargingAndDoNotDisturbChangeTheIcons()
        {
            var state = Launcher.State();
            state.AirplaneMode = true;
            state.Carrier = "Example Mobile";
            state.Charging = true;
            state.DoNotDisturb = true;
            var settings = SettingsApp;
            settings.Actions.Add("android.settings.HOME_SETTINGS");
            state.Apps.Add(settings);
            var device = Launcher.Start(state);
            Set(device, s => s.UpdateShowCellSignalButtonSetting(true));

            Assert.True(device.WaitUntil(() => Device.TextOf(device.Find("batteryTextUpdate")) == "80%", 5000));
            // Both airplane glyphs read back as the same key (the two fonts share the code point).
            Assert.Contains("airplane", Device.TextOf(device.Find("wifiButton")));
            Assert.Contains("airplane", Device.TextOf(device.Find("cellSignalButton")));
            Assert.Equal("{ic_fluent_battery_charge_24_filled}", Device.TextOf(device.Find("batteryIconUpdate")));
            Assert.Equal("{ic_fluent_alert_off_24_filled}", Device.TextOf(device.Find("volumeButton")));
        }

        [Fact]
        public void J27_WifiOffShowsTheNoSignalIcon()
        {
            var state = Launcher.State();
            state.WifiEnabled = false;
            var device = Launcher.Start(state);

            Assert.True(device.WaitUntil(() => Device.TextOf(device.Find("batteryTextUpdate")) == "80%", 5000));
            Assert.Equal("{ic_fluent_wifi_warning_20_regular}", Device.TextOf(device.Find("wifiButton")));
        }

        [Fact]
        public void J28_TaskbarButtonsOpenTheirPanelsOneAtATime()
        {
            var state = Launcher.State();
            state.Carrier = "Example Mobile";
            state.Apps.Add(SettingsApp);
            var device = Launcher.Start(state);
            Set(device, s => s.UpdateShowCellSignalButtonSetting(true));
            var panels = new[]
            {
                ("batteryButton", "batteryView"), ("volumeButton", "volumeView"), ("dateAndTimeButton", "dateAndTimeView"),
                ("quickActionOptionsButton", "quickActionButtonView"), ("cortanaButton", "cortanaView"), ("cellSignalButton", "cellSignalView"),
            };

            string open = null;
            foreach (var (button, panel) in panels)
            {
                device.Tap(button);
                Assert.True(device.WaitUntil(() => Shown(device, panel), 2000), panel);
                Assert.True(open == null || !Shown(device, open), open);
                open = panel;
            }
            device.Tap("cellSignalButton");
            Assert.False(Shown(device, "cellSignalView"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J28_BluetoothButtonStaysHiddenWithoutTheFeature()
        {
            var state = Launcher.State();
            state.Features.Remove("android.hardware.bluetooth");
            var device = Launcher.Start(state);

            Set(device, s => s.UpdateShowBluetoothButtonSetting(true));

            Assert.False(Shown(device, "bluetoothButton"));
        }

        [Fact]
        public void J29_BluetoothButtonOpensBluetoothSettings()
        {
            var state = Launcher.State();
            state.Apps.Add(SettingsApp);
            var device = Launcher.Start(state);
            Set(device, s => s.UpdateShowBluetoothButtonSetting(true));

            device.Tap("bluetoothButton");

            Assert.Equal("android.settings.BLUETOOTH_SETTINGS", device.StartedIntents.Last().Action);
        }

        [Fact]
        public void BluetoothButtonOpensTheSettingsComponentWhenNoAppAnswersTheAction()
        {
            var state = Launcher.State();
            state.Apps.Add(new InstalledApp { Package = "com.android.settings", Label = "Settings" });
            var device = Launcher.Start(state);
            Set(device, s => s.UpdateShowBluetoothButtonSetting(true));

            device.Tap("bluetoothButton");

            var intent = Assert.Single(device.StartedIntents);
            Assert.Equal("com.android.settings/com.android.settings.bluetooth.BluetoothSettings", intent.Component.FlattenToString());
            Assert.Empty(device.Toasts);
        }

        [Fact]
        public void J30_TrayHoldsPinnedAndRecentAppsWithBadges()
        {
            var state = Launcher.State();
            state.NotificationAccess = true;
            var device = Launcher.Start(state);
            PinToTaskbar(device, "Mail");
            Set(device, s => s.UpdateShowRecentAppsOnTaskbarSetting(true));
            device.Tap("startButtonIcon");
            device.Tap("Notes");
            device.Home();

            Assert.Equal(new[] { "com.example.notes", "com.example.mail" }, TrayPackages(device));

            device.Notify("com.example.mail", "Hello", "A new message");
            Assert.Equal("1", Device.TextOf(device.Ui(() => TrayApps(device).Last().FindViewById(Com.TalmeRex.Launcher.WinX.Resource.Id.badgeTextView))));
        }

        [Fact]
        public void J31_TrayMenuMovesAndUnpinsAnApp()
        {
            var first = Launcher.Start();
            PinToTaskbar(first, "Mail");
            PinToTaskbar(first, "Notes");

            first.LongTap(first.Ui(() => (View)TrayApps(first).Last()));
            first.Tap("Move left");
            Assert.Equal(new[] { "com.example.notes", "com.example.mail" }, TrayPackages(first));

            var device = Launcher.Start(root: first.Root);
            Assert.Equal(new[] { "com.example.notes", "com.example.mail" }, TrayPackages(device));
            device.LongTap(device.Ui(() => (View)TrayApps(device).First()));
            device.Tap("Unpin from taskbar");
            Assert.Equal(new[] { "com.example.mail" }, TrayPackages(device));
        }

        [Fact]
        public void J31_RecentAppMenuOffersNoMoveOrUnpin()
        {
            var device = Launcher.Start();
            Set(device, s => s.UpdateShowRecentAppsOnTaskbarSetting(true));
            device.Tap("startButtonIcon");
            device.Tap("Notes");
            device.Home();

            device.LongTap(device.Ui(() => (View)TrayApps(device).Single()));

            Assert.Null(device.Find("Move left"));
            Assert.Null(device.Find("Unpin from taskbar"));
        }

        [Fact]
        public void J32_AutoHiddenTaskbarComesBackOnHomeAndHidesAgain()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.Tap("Personalize");
            device.Tap("Taskbar");
            device.Tap("Hide the taskbar automatically");
            Assert.False(Shown(device, "taskbar_layout"));

            device.Home();
            Assert.True(Shown(device, "taskbar_layout"));
            Assert.True(device.WaitUntil(() => device.Find("taskbar_layout") == null, 5000));
            Assert.Contains("Restart the launcher for the change to take effect.", device.Toasts);
        }

        [Fact]
        public void J32_SwipeUpRevealsTheHiddenTaskbar()
        {
            var device = Launcher.Start();
            Set(device, s => s.UpdateEnableGesturesSetting(true));
            Set(device, s => s.UpdateHideTaskBarSetting(true));

            device.Drag("desktopPager", 0, -400);

            // The pager tells a swipe from a long press 600 ms after the finger went down.
            Assert.True(device.WaitUntil(() => Shown(device, "taskbar_layout"), 2000));
        }

        [Fact]
        public void J33_PegsSwitchBetweenOpenWindows()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            device.Tap("startButtonIcon");
            device.Tap("Personalize");
            var pegs = device.Ui(() => ((ViewGroup)device.Find("windowIconsTray")).Children.OfType<WindowPegControl>().ToList());
            Assert.Equal(2, pegs.Count);
            Assert.Equal("Personalize", Ui(device, a => a.WindowsManager.ActiveView.Name));

            device.Tap(pegs[0]);
            Assert.Equal("This PC", Ui(device, a => a.WindowsManager.ActiveView.Name));
            Assert.True(pegs[0].Active);

            device.Tap(pegs[0]);
            Assert.Null(Ui(device, a => a.WindowsManager.ActiveView));
            Assert.False(pegs[0].Active);
        }

        private static void PinToTaskbar(Device device, string label)
        {
            device.Tap("startButtonIcon");
            device.LongTap(label);
            device.Tap("Pin to taskbar");
            device.Home();
        }

        private static System.Collections.Generic.List<PinnedAppControl> TrayApps(Device device) =>
            device.Ui(() => ((ViewGroup)device.Find("pinnedAppsView")).Children.OfType<PinnedAppControl>().ToList());

        private static string[] TrayPackages(Device device) => device.Ui(() => TrayApps(device).Select(p => p.PackageName).ToArray());
    }
}
