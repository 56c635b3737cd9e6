using System.IO;
using System.Linq;
using Android;
using Android.Content;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Views;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Xunit;
using Resource = Com.TalmeRex.Launcher.WinX.Resource;

namespace WinX.Tests
{
    /// <summary>The Start menu and its app list (jobs J11-J26; J10 is in StartTests).</summary>
    public class StartMenuTests
    {
        private static MainActivity Main => MainActivity.MainActivityInstance;

        private static Device OpenStart(DeviceState state = null)
        {
            var device = Launcher.Start(state);
            device.Tap("startButtonIcon");
            return device;
        }

        /// <summary>Long-presses the app (by "scope/label" or label) and taps the menu item.</summary>
        private static void Menu(Device device, string app, string item)
        {
            device.LongTap(app);
            device.Tap(item);
        }

        private static string Prefs(Device device) => File.ReadAllText(Path.Combine(device.DataRoot, "shared_prefs", "MainActivity.xml"));

        private static string[] Tiles(Device device) => device.Ui(() =>
            Main.FindViewById(Resource.Id.tilesRootContainer) is ViewGroup rows
                ? rows.Children.OfType<ViewGroup>().SelectMany(r => r.Children.OfType<TiledAppControl>()).Select(t => t.Label).ToArray()
                : new string[0]);

        private static bool Dimmed(Device device, string menuItem) =>
            device.Ui(() => ((TextView)device.Find(menuItem)).CurrentTextColor == Com.TalmeRex.Launcher.WinX.Utility.ThemeUtilities.MyDullTextColor.ToArgb());

        /// <summary>A phone's Settings app that answers the system screens the Start menu opens.</summary>
        private static DeviceState WithSettingsApp(DeviceState state)
        {
            state.Apps.Add(new InstalledApp
            {
                Package = "com.android.settings",
                Label = "Settings",
                Actions = { "android.settings.SETTINGS", "android.settings.AIRPLANE_MODE_SETTINGS", "android.settings.WIRELESS_SETTINGS", "android.settings.HOME_SETTINGS", "android.settings.NOTIFICATION_POLICY_ACCESS_SETTINGS", "android.settings.APPLICATION_DETAILS_SETTINGS" },
            });
            return state;
        }

        [Fact]
        public void J11_LaunchAppStartsItsIntentAndSavesRecents()
        {
            var state = Launcher.State();
            state.NotificationAccess = true;
            var device = Launcher.Start(state);
            device.Notify("com.example.mail", "Hello", "A new letter");
            device.Tap("startButtonIcon");

            device.Tap("Mail");

            Assert.Equal("com.example.mail/com.example.mail.Inbox", device.StartedIntents.Last().Component.FlattenToString());
            Assert.Equal("com.example.mail", device.Foreground);
            Assert.Contains("\"packageName\":\"com.example.mail\"", Prefs(device).Split("recentlyUsedApps")[1]);
            Assert.Equal(0, device.Ui(() => Main.NotificationDataList.GetBadgeCount("com.example.mail")));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void AppGoneWithoutNoticeGivesTheStartFailureToast()
        {
            var device = OpenStart();
            device.State.Apps.RemoveAll(a => a.Package == "com.example.notes");

            device.Tap("Notes");

            Assert.Contains("Could not start the app.", device.Toasts);
            Assert.NotEqual("com.example.notes", device.Foreground);
        }

        [Fact]
        public void J12_SearchBoxFiltersTheAppList()
        {
            var device = OpenStart();

            device.Type("windows10StyleStartView_searchView", "no");

            string screen = device.Screen();
            Assert.Contains("\"Notes\"", screen);
            Assert.DoesNotContain("\"Mail\"", screen);
        }

        [Fact]
        public void SearchWithoutMatchEmptiesTheListAndAnEmptyQueryRestoresIt()
        {
            var device = OpenStart();

            device.Type("windows10StyleStartView_searchView", "zzz");
            Assert.DoesNotContain("StartViewAppControl", device.Screen());

            device.Type("windows10StyleStartView_searchView", "");
            Assert.Contains("\"Mail\"", device.Screen());
            Assert.Contains("\"Notes\"", device.Screen());
        }

        [Fact]
        public void J13_LetterGridIndexAndHamburgerNavigateTheList()
        {
            // groups: M (Mail) at row 0, N (Notes) at row 2, W (WinX Launcher) at row 4
            var device = OpenStart();

            device.Tap("M");
            Assert.Contains("GridLayout #windows10StyleStartView_alphabetGridLayout", device.Screen());
            Assert.DoesNotContain("ExpandableListView", device.Screen());
            device.Tap("N");
            Assert.Contains("ExpandableListView #expandableListView [scrolled to row 2]", device.Screen());
            Assert.DoesNotContain("alphabetGridLayout", device.Screen());

            device.Tap("windows10StyleStartView_alphabetRowLayout/W");
            Assert.Contains("ExpandableListView #expandableListView [scrolled to row 4]", device.Screen());

            device.Tap("ribbonHamburger");
            Assert.DoesNotContain("ExpandableListView", device.Screen());
            Assert.Equal(device.Ui(() => Main.DeviceConstants.ButtonSize + Main.DeviceConstants.StartViewAppListWidth),
                device.Ui(() => Main.FindViewById(Resource.Id.windows10StyleStartView_leftLinearLayout).LayoutParameters.Width));
            device.Tap("ribbonHamburger");
            Assert.Contains("ExpandableListView", device.Screen());
        }

        [Fact]
        public void ReopenedStartMenuShowsTheListFromTheTop()
        {
            var device = OpenStart();
            device.Tap("windows10StyleStartView_alphabetRowLayout/W");

            device.Tap("startButtonIcon");
            device.Tap("startButtonIcon");

            Assert.Contains("ExpandableListView #expandableListView\n", device.Screen().Replace("\r", ""));
        }

        [Fact]
        public void J14_FreshAppsAreClearedAndARecentEntryIsRemoved()
        {
            var device = Launcher.Start();
            device.Install("com.example.maps", "Maps");
            device.Tap("startButtonIcon");
            Assert.Contains("\"Recently added\"", device.Screen());

            device.Tap("appClearButton");
            Assert.DoesNotContain("\"Recently added\"", device.Screen());

            device.Tap("Mail");
            device.Home();
            device.Tap("startButtonIcon");
            Assert.Contains("\"Most used\"", device.Screen());
            Menu(device, "Mail", "Remove from list");

            Assert.DoesNotContain("\"Most used\"", device.Screen());
            Assert.Contains("<set name=\"recentlyUsedApps\" />", Prefs(device));
        }

        [Fact]
        public void RecentsKeepOnlyTheConfiguredCount()
        {
            var device = Launcher.Start();
            device.Ui(() => Main.LauncherSettings.RecentViewAppsCount = 1);

            foreach (var app in new[] { "Mail", "Notes" })
            {
                device.Tap("startButtonIcon");
                device.Tap("expandableListView/" + app);
                device.Home();
            }

            string recents = Prefs(device).Split("recentlyUsedApps")[1].Split("</set>")[0];
            Assert.Contains("com.example.notes", recents);
            Assert.DoesNotContain("com.example.mail", recents);
        }

        [Fact]
        public void J15_PinToStartAddsATile()
        {
            var device = OpenStart();

            Menu(device, "Mail", "Pin to Start");

            Assert.Equal(new[] { "Mail" }, Tiles(device));
            Assert.Contains("1 app(s) pinned to Start", device.Toasts);
            Assert.Contains("\"packageName\":\"com.example.mail\"", Prefs(device).Split("pinnedApps\"")[1]);
            device.LongTap("expandableListView/Mail");
            Assert.DoesNotContain("\"Pin to Start\"", device.Screen());
        }

        [Fact]
        public void J16_TilesMoveLeftAndUnpin()
        {
            var device = OpenStart();
            Menu(device, "Mail", "Pin to Start");
            Menu(device, "Notes", "Pin to Start");

            Menu(device, "tilesRootContainer/Notes", "Move left");
            Assert.Equal(new[] { "Notes", "Mail" }, Tiles(device));

            Menu(device, "tilesRootContainer/Mail", "Unpin from Start");
            Assert.Equal(new[] { "Notes" }, Tiles(device));
            Assert.Contains("1 app(s) unpinned from Start", device.Toasts);
            Assert.DoesNotContain("com.example.mail", Prefs(device).Split("pinnedApps\"")[1].Split("</set>")[0]);
        }

        [Fact]
        public void MovingTheFirstTileLeftChangesNothing()
        {
            var device = OpenStart();
            Menu(device, "Mail", "Pin to Start");
            Menu(device, "Notes", "Pin to Start");

            Menu(device, "tilesRootContainer/Mail", "Move left");

            Assert.Equal(new[] { "Mail", "Notes" }, Tiles(device));
        }

        [Fact]
        public void TileLockStopsPinningAndUnpinning()
        {
            var device = OpenStart();
            Menu(device, "Mail", "Pin to Start");
            device.Ui(() => Main.LauncherSettings.UpdateLockTiledAppsSetting(true));
            int toasts = device.Toasts.Count;

            device.LongTap("expandableListView/Notes");
            Assert.True(Dimmed(device, "Pin to Start"));
            device.Tap("Pin to Start");
            device.LongTap("tilesRootContainer/Mail");
            Assert.True(Dimmed(device, "Unpin from Start"));
            device.Tap("Unpin from Start");

            Assert.Equal(new[] { "Mail" }, Tiles(device));
            Assert.Equal(toasts, device.Toasts.Count);
            Assert.DoesNotContain("com.example.notes", Prefs(device).Split("pinnedApps\"")[1].Split("</set>")[0]);
        }

        [Fact]
        public void J17_PinToTaskbarAddsAnIconToTheTray()
        {
            var device = OpenStart();

            Menu(device, "Mail", "Pin to taskbar");

            Assert.Equal(new[] { "Mail" }, device.Ui(() => ((ViewGroup)Main.FindViewById(Resource.Id.pinnedAppsView)).Children.OfType<PinnedAppControl>().Select(p => p.Label).ToArray()));
            Assert.Contains("com.example.mail", Prefs(device).Split("pinnedToTaskBarApps")[1].Split("</set>")[0]);
            device.LongTap("expandableListView/Mail");
            Assert.DoesNotContain("\"Pin to taskbar\"", device.Screen());
        }

        [Fact]
        public void J18_AddToDesktopThenFindItThere()
        {
            var device = OpenStart();

            Menu(device, "Mail", "Add to desktop");
            var icon = device.Ui(() => Device.Descendants(Main.FindViewById(Resource.Id.desktopView)).OfType<DesktopAppControl>().Single(d => d.Label == "Mail"));
            Assert.Contains("\"label\":\"Mail\"", Prefs(device).Split("desktopApps")[1]);

            Menu(device, "expandableListView/Mail", "Find on desktop");

            Assert.DoesNotContain("WindowsStartViewLayout", device.Screen());
            Assert.Same(device.Ui(() => Main.ShakeAnimation), icon.animation);
            Assert.Equal(icon.DesktopId, device.Ui(() => ((AndroidX.ViewPager.Widget.ViewPager)Main.FindViewById(Resource.Id.desktopPager)).CurrentItem));
        }

        [Fact]
        public void J19_RenameChangesTheAppLabel()
        {
            var device = OpenStart();
            Menu(device, "Mail", "Pin to Start");

            Menu(device, "expandableListView/Mail", "Rename");
            device.Type("editText", "Post");
            device.Key(Keycode.Enter);

            Assert.Contains("\"Post\"", device.Screen());
            Assert.DoesNotContain("\"Mail\"", device.Screen());
            Assert.Equal(new[] { "Post" }, Tiles(device));
            Assert.Contains("\"label\":\"Post\"", Prefs(device).Split("appsCustomMetadata")[1]);
        }

        [Fact]
        public void RenameToAnEmptyNameIsRefused()
        {
            var device = OpenStart();

            Menu(device, "Mail", "Rename");
            device.Type("editText", "");
            device.Key(Keycode.Enter);

            Assert.Contains("The name cannot be empty.", device.Toasts);
            Assert.Contains("EditText #editText", device.Screen());
            Assert.DoesNotContain("appsCustomMetadata", Prefs(device));
        }

        [Fact]
        public void J20_AppInfoOpensTheAppDetailsScreen()
        {
            var device = OpenStart(WithSettingsApp(Launcher.State()));

            Menu(device, "Mail", "App info");

            var intent = device.StartedIntents.Last();
            Assert.Equal("android.settings.APPLICATION_DETAILS_SETTINGS", intent.Action);
            Assert.Equal("package:com.example.mail", intent.Data.ToString());
        }

        [Fact]
        public void J21_HideThenUnhideAnApp()
        {
            var device = OpenStart();
            Menu(device, "Mail", "Pin to Start");

            Menu(device, "expandableListView/Mail", "Hide");
            Assert.DoesNotContain("\"Mail\"", device.Screen());
            Assert.Empty(Tiles(device));
            Assert.Contains("com.example.mail", Prefs(device).Split("hiddenAppPackages")[1].Split("</set>")[0]);
            device.Type("windows10StyleStartView_searchView", "Ma");
            Assert.DoesNotContain("\"Mail\"", device.Screen());

            device.Tap("hiddenApps");
            Menu(device, "Mail", "Unhide");
            Assert.Contains("<set name=\"hiddenAppPackages\" />", Prefs(device));
            device.Tap("startButtonIcon");
            Assert.Contains("\"Mail\"", device.Screen());
        }

        [Fact]
        public void J22_UninstallRemovesTheAppFromTheListAndTiles()
        {
            var device = OpenStart();
            Menu(device, "Mail", "Pin to Start");

            Menu(device, "expandableListView/Mail", "Uninstall");

            Assert.Equal("package:com.example.mail", device.StartedIntents.Last(i => i.Action == Intent.ActionUninstallPackage).Data.ToString());
            Assert.Contains("broadcast android.intent.action.PACKAGE_REMOVED", device.Log);
            Assert.DoesNotContain("WindowsStartViewLayout", device.Screen());
            device.Tap("startButtonIcon");
            Assert.DoesNotContain("\"Mail\"", device.Screen());
            Assert.Empty(Tiles(device));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J23_ShareSendsThePlayStoreLink()
        {
            var device = OpenStart();

            Menu(device, "Mail", "Share");

            Assert.Contains("https://play.google.com/store/apps/details?id=com.example.mail", device.Shares.Single());
        }

        [Fact]
        public void J24_ResizeButtonsChangeAndSaveTheStartMenuSize()
        {
            var device = OpenStart();
            var (height, tile) = device.Ui(() => (Main.LauncherSettings.StartViewHeight, Main.LauncherSettings.TileWidth));

            device.Tap("ribbonResize");
            device.Tap("startview_move_down_arrow_button");
            device.Tap("startview_move_tile_right_button");

            var (newHeight, newTile, listHeight) = device.Ui(() => (Main.LauncherSettings.StartViewHeight, Main.LauncherSettings.TileWidth, Main.FindViewById(Resource.Id.expandableListView).LayoutParameters.Height));
            Assert.True(newHeight < height);
            Assert.True(newTile > tile);
            Assert.Equal(newHeight, listHeight);
            Assert.Contains($"\"startViewHeight\":{newHeight}", Prefs(device));

            device.Tap("startview_resize_default_button");
            Assert.Equal((height, tile), device.Ui(() => (Main.LauncherSettings.StartViewHeight, Main.LauncherSettings.TileWidth)));
            device.Tap("startview_resize_close_button");
            Assert.DoesNotContain("StartViewResizeControl", device.Screen());
        }

        [Fact]
        public void ResizeStopsAtTheSmallestHeight()
        {
            var device = OpenStart();
            int min = device.Ui(() => Main.DeviceConstants.ButtonSize * 4);
            device.Ui(() => Main.LauncherSettings.SetStartViewHeight(min));

            device.Tap("ribbonResize");
            device.Tap("startview_move_down_arrow_button");

            Assert.Equal(min, device.Ui(() => Main.LauncherSettings.StartViewHeight));
        }

        [Fact]
        public void J25_PowerMenuActions()
        {
            var state = WithSettingsApp(Launcher.State());
            state.NotificationPolicyAccess = true;
            state.GrantedPermissions.Add("android.permission.ACCESS_NOTIFICATION_POLICY");
            var device = Launcher.Start(state);
            device.State.ActiveAdmins.Add(new ComponentName(device.PackageName, Java.Lang.Class.FromType(typeof(DeviceAdmin)).Name).FlattenToString());
            void Power(string item)
            {
                device.Home();
                device.Tap("startButtonIcon");
                device.Tap("ribbonPower");
                device.Tap(item);
                device.Wait(1500);
            }

            Power("Airplane mode");
            Assert.Equal("android.settings.AIRPLANE_MODE_SETTINGS", device.StartedIntents.Last().Action);
            Power("Change home app");
            Assert.Equal("android.settings.HOME_SETTINGS", device.StartedIntents.Last().Action);
            Power("Silent");
            Assert.Equal(0, device.State.RingerMode);
            var before = Main;
            Power("Restart");
            Assert.NotSame(before, Main);
            Power("Lock");
            Assert.True(device.ScreenLocked);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void PowerMenuHidesWhatTheDeviceCannotOpen()
        {
            var device = OpenStart();

            device.Tap("ribbonPower");

            var labels = device.Ui(() => device.Find("arg_menuView") is ViewGroup menu ? Device.Descendants(menu).Where(v => v.IsShown && v.Id == Resource.Id.arg_menuLabel).Select(v => ((TextView)v).Text).ToArray() : null);
            Assert.Equal(new[] { "Lock", "Restart" }, labels);
        }

        [Fact]
        public void SilentWithoutPolicyAccessAsksForItFirst()
        {
            var state = WithSettingsApp(Launcher.State());
            state.GrantedPermissions.Add("android.permission.ACCESS_NOTIFICATION_POLICY");
            var device = Launcher.Start(state);
            device.Tap("Cancel");
            device.Tap("startButtonIcon");
            device.Tap("ribbonPower");

            device.Tap("Silent");
            device.Tap("okay_button");

            Assert.Equal("android.settings.NOTIFICATION_POLICY_ACCESS_SETTINGS", device.StartedIntents.Last().Action);
            Assert.Equal(2, device.State.RingerMode);
        }

        [Fact]
        public void LockWithoutDeviceAdminPointsToTheLauncherPage()
        {
            var device = OpenStart();
            device.Tap("ribbonPower");

            device.Tap("Lock");

            Assert.False(device.ScreenLocked);
            Assert.Contains("Enable device admin (Personalize > Launcher) to lock the device.", device.Toasts);
            Assert.Contains("IconizedSwitch #makeMeAdminSwitch", device.Screen());
        }

        [Fact]
        public void J26_SettingsButtonAndCtrlIOpenAndroidSettings()
        {
            var device = OpenStart(WithSettingsApp(Launcher.State()));

            device.Tap("ribbonSettings");
            Assert.Equal("android.settings.SETTINGS", device.StartedIntents.Last().Action);
            Assert.Equal("android.settings.SETTINGS", device.Foreground);

            device.AnswerActivity(device.PendingResults.Single().requestCode, Android.App.Result.Canceled);
            device.Key(Keycode.I, ctrl: true);
            Assert.Equal(2, device.StartedIntents.Count(i => i.Action == "android.settings.SETTINGS"));
        }
    }
}
