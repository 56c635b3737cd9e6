using System;
using System.IO;
using System.Linq;
using Android;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.BillingClient.Api;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Xunit;
using static WinX.Tests.Launcher;

namespace WinX.Tests
{
    public class PersonalizeTests
    {
        private const int ConfirmCredentials = 1300;

        /// <summary>Opens Personalize from the start menu, widens its ribbon and opens one of its pages.</summary>
        private static void OpenPage(Device device, string page)
        {
            if (device.Find("ribbonPersonalize") == null)
            {
                device.Tap("startButtonIcon");
            }
            device.Tap("ribbonPersonalize");
            device.Tap("personalize_hamburger_button_container/Settings");
            device.Tap("personalize_view_ribbon_container/" + page);
        }

        /// <summary>The launcher starts again as a new process on the same storage.</summary>
        private static Device Restart(Device device) => Launcher.Start(device.State, device.Root);

        private static LauncherSettings Settings(Device device) => device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings);

        private static T Find<T>(Device device, string target) where T : View => (T)device.Find(target);

        private static bool Checked(Device device, string switchId) => device.Ui(() => Find<Com.TalmeRex.Launcher.WinX.Views.Controls.IconizedSwitch>(device, switchId).Checked);

        private static int Background(Device device, string target) => device.Ui(() => device.Find(target).GetBackgroundColor().ToArgb());

        /// <summary>Runs a test as a subscriber: the store holds the user's lifelong purchase, which the launcher finds when it starts.</summary>
        private static void AsSubscriber(Action test)
        {
            PlayStoreTestPurchases.Add(BillingService.LIFELONG_MEMBERSHIP_SKU, BillingClient.SkuType.Inapp);
            try
            {
                test();
            }
            finally
            {
                PlayStoreTestPurchases.Clear();
            }
        }

        [Fact]
        public void J86_PersonalizeOpensFromStartAndAtTheRequestedPage()
        {
            var device = Launcher.Start();

            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");
            Assert.Contains("PersonalizeThemeSettings", device.Screen());
            Assert.DoesNotContain("WindowsStartViewLayout", device.Screen());

            device.Tap("personalize_hamburger_button_container/Settings");
            device.Tap("personalize_view_ribbon_container/Taskbar");
            string taskbarPage = device.Screen();
            Assert.Contains("PersonalizeTaskbarSettings", taskbarPage);
            Assert.DoesNotContain("PersonalizeThemeSettings", taskbarPage);

            device.Tap("cortanaButton");
            device.Tap("helpButton");
            Assert.Contains("PersonalizeSearchSettings", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J87_ThemeColourTransparencyAndTileColourAreAppliedSavedAndKept()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");

            device.Slide("transparencyBar", 40);
            device.Tap("changeColorButton");
            device.Slide("controlColorPickerRedSlider", 0xC8);
            device.Tap("colorPickerDoneButton");
            device.Tap("Show start tiles in the theme colour");

            Assert.Contains("\"Transparency: 40%\"", device.Screen());
            Assert.DoesNotContain("\"Tiles color\"", device.Screen());
            int taskbar = Background(device, "taskbar_layout");
            Assert.Equal(0xC81F1F, taskbar & 0xFFFFFF);
            Assert.Equal("#C81F1F", Settings(device).ThemeColor);

            device = Restart(device);
            Assert.Equal(taskbar, Background(device, "taskbar_layout"));
            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");
            Assert.Contains("\"Transparency: 40%\"", device.Screen());
            Assert.True(Checked(device, "showTilesInThemeColorSwitch"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J87_ColourSchemeNeedsASubscriptionAndThenAsksToRestart()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");
            device.Tap("Light mode");
            Assert.Contains("\"This feature needs a subscription. Subscribe now?\"", device.Screen());
            Assert.Equal(ColorScheme.Dark, Settings(device).ColorScheme);

            AsSubscriber(() =>
            {
                device = Restart(device);
                device.Tap("startButtonIcon");
                device.Tap("ribbonPersonalize");
                device.Tap("Light mode");
                Assert.Contains("\"Restart needed\"", device.Screen());
                device.Tap("Restart");
                Assert.False(Settings(device).IsDarkMode);

                device = Restart(device);
                Assert.Equal(ColorScheme.Light, Settings(device).ColorScheme);
                Assert.False(Settings(device).IsDarkMode);
            });
        }

        [Fact]
        public void J87_ACancelledColourPickKeepsTheThemeColour()
        {
            var device = Launcher.Start();
            string colour = Settings(device).ThemeColor;
            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");
            device.Tap("changeColorButton");
            device.Slide("controlColorPickerRedSlider", 0xC8);
            device.Tap("colorPickerCancelButton");

            Assert.Null(device.Find("colorPickerControlView"));
            Assert.Equal(colour, Settings(device).ThemeColor);
        }

        [Fact]
        public void J88_BackgroundWallpaperAndSolidColourAreAppliedSavedAndKept()
        {
            var device = Launcher.Start();
            OpenPage(device, "Background");

            int seen = device.Log.Count;
            device.Tap(device.Ui(() => ((ViewGroup)device.Find("personalize_background_winxwallpaperthumbnails_container")).GetChildAt(2)));
            Assert.True(device.WaitUntil(() => device.Log.Skip(seen).Any(l => l.StartsWith("wallpaper set"))));
            Assert.Equal(2, Settings(device).WinXWallpaperIndex);

            device.Tap("Solid colour");
            device.Tap("changeColorButton");
            device.Slide("controlColorPickerGreenSlider", 0x40);
            device.Tap("colorPickerDoneButton");
            int desktop = Background(device, "desktopView");
            Assert.Equal(0x014074, desktop & 0xFFFFFF);

            device = Restart(device);
            Assert.Equal(desktop, Background(device, "desktopView"));
            OpenPage(device, "Background");
            Assert.Contains("RadioButton #personalize_background_radio_color \"Solid colour\" [checked]", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J88_APickedPictureBecomesTheWallpaper()
        {
            var device = Launcher.Start();
            string picture = Path.Combine(device.StorageRoot, "Pictures", "blue.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            Png(picture, Color.Rgb(0x10, 0x20, 0xC0), 50);
            OpenPage(device, "Background");

            device.Tap("Add a wallpaper");
            Assert.Contains(device.PendingResults, p => p.requestCode == 1000);
            device.AnswerActivity(1000, Android.App.Result.Ok, new Android.Content.Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(picture))));
            Assert.Contains("wallpaper set 50x50", device.Log);
        }

        [Fact]
        public void J89_DesktopGridIconSizeAndLabelsAreAppliedSavedAndKept()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.LongTap("Mail");
            device.Tap("Add to desktop");
            OpenPage(device, "Desktop");

            device.Slide("gridXCellCountBar", 3);
            device.Tap("increaseIconSizeButton");
            device.Tap("Show app labels");
            Assert.Contains("\"Columns: 6\"", device.Screen());
            Assert.DoesNotContain("\"Mail\"", device.Screen());
            Assert.Contains("\"Welcome\"", device.Screen());
            int iconSize = device.Ui(() => device.Find("iconView").LayoutParameters.Width);

            device = Restart(device);
            Assert.DoesNotContain("\"Mail\"", device.Screen());
            Assert.Equal(iconSize, device.Ui(() => device.Find("iconView").LayoutParameters.Width));
            Assert.Equal(6, Settings(device).CellsCountX);
            OpenPage(device, "Desktop");
            Assert.Contains("\"Columns: 6\"", device.Screen());
            Assert.False(Checked(device, "showDesktopAppsLabelSwitch"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J90_StartPanelSearchBoxIndexAndTileColumnsAreAppliedSavedAndKept()
        {
            var device = Launcher.Start();
            OpenPage(device, "Start");

            device.Tap("Show the app search box");
            device.Tap("Show the alphabet index");
            device.Slide("personalizestart_adjustvisibletilesorder_columnscount", 3);
            Assert.Contains("\"Tile columns: 5\"", device.Screen());
            device.Tap("startButtonIcon");
            Assert.Contains("WindowsStartViewLayout", device.Screen());
            Assert.Null(device.Find("windows10StyleStartView_search_layout"));
            Assert.Null(device.Find("windows10StyleStartView_alphabetRowScrollView"));

            device = Restart(device);
            device.Tap("startButtonIcon");
            Assert.Null(device.Find("windows10StyleStartView_search_layout"));
            Assert.Null(device.Find("windows10StyleStartView_alphabetRowScrollView"));
            Assert.Equal(5, Settings(device).TiledAppsColumnsCount);
            OpenPage(device, "Start");
            Assert.False(Checked(device, "personalizestart_showAppSearchView"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J91_TaskbarButtonsAreShownOrHiddenSavedAndKept()
        {
            var device = Launcher.Start();
            OpenPage(device, "Taskbar");

            device.Tap("Show the Wi-Fi button");
            device.Tap("Show the Bluetooth button");
            Assert.Null(device.Find("wifiButton"));
            Assert.NotNull(device.Find("bluetoothButton"));

            device = Restart(device);
            Assert.Null(device.Find("wifiButton"));
            Assert.NotNull(device.Find("bluetoothButton"));
            OpenPage(device, "Taskbar");
            Assert.False(Checked(device, "personalizetaskbar_showWifiButton"));
            Assert.True(Checked(device, "personalizetaskbar_showBluetoothButton"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J92_SearchKeepsItsLastQueryWhenAskedSavedAndKept()
        {
            var device = Launcher.Start();
            device.Tap("cortanaButton");
            device.Type("searchBox", "mail");
            device.Home();
            device.Tap("cortanaButton");
            Assert.DoesNotContain("SearchView #searchBox \"mail\"", device.Screen());

            device.Tap("helpButton");
            device.Tap("Keep the last search text");

            device = Restart(device);
            device.Tap("cortanaButton");
            device.Type("searchBox", "mail");
            device.Home();
            device.Tap("cortanaButton");
            Assert.Contains("SearchView #searchBox \"mail\"", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J93_HiddenAppsAreListedAndUnhidden()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.LongTap("Notes");
            device.Tap("Hide");
            device = Restart(device);
            device.Tap("startButtonIcon");
            Assert.DoesNotContain("\"Notes\"", device.Screen());

            device.Tap("hiddenApps");
            Assert.Contains("PersonalizeAppsSettings", device.Screen());
            device.LongTap("Notes");
            device.Tap("Unhide");
            Assert.Contains("\"No apps are hidden.\"", device.Screen());

            device = Restart(device);
            device.Tap("startButtonIcon");
            Assert.Contains("\"Notes\"", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J93_CustomLabelsAreResetFromTheAppsPage()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.LongTap("Mail");
            device.Tap("Rename");
            device.Type("editText", "Postbox");
            device.Key(Keycode.Enter);
            OpenPage(device, "Apps");
            Assert.Contains("\"Postbox\"", device.Screen());

            device.Tap("labels_selectAll");
            device.Tap("labels_resetAll");
            device.Tap("okay_button");
            Assert.Contains("\"No app has a custom label.\"", device.Screen());

            device = Restart(device);
            device.Tap("startButtonIcon");
            Assert.Contains("\"Mail\"", device.Screen());
            Assert.DoesNotContain("\"Postbox\"", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J93_ProtectingHiddenAppsNeedsTheDeviceCredential()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.LongTap("Notes");
            device.Tap("Hide");
            OpenPage(device, "Apps");

            device.Tap("Protect hidden apps");
            Assert.Contains(device.PendingResults, p => p.requestCode == ConfirmCredentials);
            Assert.False(Settings(device).ProtectHiddenApps);
            device.AnswerActivity(ConfirmCredentials, Android.App.Result.Ok);
            Assert.True(Settings(device).ProtectHiddenApps);

            device = Restart(device);
            OpenPage(device, "Apps");
            Assert.True(Checked(device, "enable_fingerprint_protection_switch"));
            Assert.Null(device.Find("hidden_appsList"));
            device.Tap("show_apps_button");
            Assert.Null(device.Find("hidden_appsList"));
            device.AnswerActivity(ConfirmCredentials, Android.App.Result.Ok);
            Assert.Contains("\"Notes\"", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J93_ProtectionTurnsOffRightAfterACredentialCheckWithoutAskingAgain()
        {
            var device = Launcher.Start();
            OpenPage(device, "Apps");
            device.Tap("Protect hidden apps");
            device.AnswerActivity(ConfirmCredentials, Android.App.Result.Ok);

            device.Tap("Protect hidden apps");

            Assert.Empty(device.PendingResults);
            Assert.False(Settings(device).ProtectHiddenApps);
            Assert.False(Checked(device, "enable_fingerprint_protection_switch"));
        }

        [Fact]
        public void J93_ACancelledCredentialLeavesTheHiddenAppsUnprotected()
        {
            var device = Launcher.Start();
            OpenPage(device, "Apps");
            device.Tap("Protect hidden apps");
            device.AnswerActivity(ConfirmCredentials, Android.App.Result.Canceled);

            Assert.False(Settings(device).ProtectHiddenApps);
            Assert.False(Checked(device, "enable_fingerprint_protection_switch"));
        }

        [Fact]
        public void J94_WindowsCloseOnHomeWhenAskedAndTheOneDriveAccountIsShown()
        {
            Microsoft.Identity.Client.MsalLocalAccounts.Clear();
            var device = Launcher.Start();
            OpenPage(device, "Windows");
            device.Tap("Add a OneDrive account");
            Assert.Contains("\"user@localhost\"", device.Screen());
            Assert.NotNull(device.Find("signOutOneDriveAccount"));

            device.Home();
            device.Home();
            Assert.NotNull(device.Find("arg_windowPegIcon"));

            device = Restart(device);
            OpenPage(device, "Windows");
            device.Tap("Close windows when home is pressed");
            device.Home();
            device.Home();
            Assert.Null(device.Find("arg_windowPegIcon"));

            device = Restart(device);
            OpenPage(device, "Windows");
            Assert.True(Checked(device, "closeWindowsOnHomeButtonPressSwitch"));
            Assert.Contains("\"user@localhost\"", device.Screen());
            device.Tap("signOutOneDriveAccount");
            Assert.DoesNotContain("\"user@localhost\"", device.Screen());
            Assert.Empty(device.Crashes);
            Microsoft.Identity.Client.MsalLocalAccounts.Clear();
        }

        private static Com.Syncfusion.Calendar.SfCalendar Calendar(Device device) =>
            device.Ui(() => Device.Descendants(device.Find("dateAndTimeView")).OfType<Com.Syncfusion.Calendar.SfCalendar>().Single());

        [Fact]
        public void J95_CalendarWeekStartIsAppliedSavedAndKeptWhileEventsNeedASubscription()
        {
            var device = Launcher.Start();
            device.Tap("dateAndTimeButton");
            Assert.NotEqual(2, device.Ui(() => Calendar(device).FirstDayOfWeek));
            device.Tap("TimeViewSettingsButton");
            Assert.Contains("PersonalizeTimeSettings", device.Screen());
            device.Tap("Week starts on Monday");
            device.Tap("dateAndTimeButton");
            Assert.Equal(2, device.Ui(() => Calendar(device).FirstDayOfWeek));

            device.Home();
            OpenPage(device, "Calendar");
            device.Tap("Show events in the calendar");
            Assert.Contains("\"This feature needs a subscription. Subscribe now?\"", device.Screen());
            Assert.False(Settings(device).ShowEventsInCalendar);

            device = Restart(device);
            device.Tap("dateAndTimeButton");
            Assert.Equal(2, device.Ui(() => Calendar(device).FirstDayOfWeek));
            device.Tap("TimeViewSettingsButton");
            Assert.True(Checked(device, "makeMondayStartOfTheWeekSwitch"));
            Assert.False(Checked(device, "showEventsInCalendarSwitch"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J95_ASubscriberSeesEventsAndTheDevicesCalendars() => AsSubscriber(() =>
        {
            var state = Launcher.State();
            state.Calendars.Add(new CalendarState { Id = 1, Name = "Work", Account = "me@example.com" });
            var device = Launcher.Start(state);
            OpenPage(device, "Calendar");

            device.Tap("Show events in the calendar");
            Assert.Contains("permissions requested android.permission.READ_CALENDAR", device.Log);
            Assert.False(Settings(device).ShowEventsInCalendar);
            device.Tap("Show events in the calendar");
            Assert.True(Settings(device).ShowEventsInCalendar);
            device.Tap("Calendars");
            Assert.Contains("\"Work\"", device.Screen());
            device.Tap("dateAndTimeButton");
            Assert.True(device.Ui(() => Calendar(device).ShowEventsInline));
        });

        [Fact]
        public void J96_NotificationCentreHidesWhenEmptySavedAndKept()
        {
            var state = Launcher.State();
            state.NotificationAccess = true;
            var device = Launcher.Start(state);
            device.Tap("quickActionOptionsButton");
            Assert.NotNull(device.Find("notificationsContainer"));

            device.Home();
            OpenPage(device, "Notifications");
            device.Tap("Hide the notification button when there are none");
            device.Tap("quickActionOptionsButton");
            Assert.NotNull(device.Find("quickActionButtonView"));
            Assert.Null(device.Find("notificationsContainer"));

            device = Restart(device);
            device.Tap("quickActionOptionsButton");
            Assert.NotNull(device.Find("quickActionButtonView"));
            Assert.Null(device.Find("notificationsContainer"));
            device.Notify("com.example.mail", "Hello", "A new message");
            Assert.NotNull(device.Find("notificationsContainer"));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J97_DoubleTapOnTheDesktopLocksOnlyWithGesturesOnSavedAndKept()
        {
            var device = Launcher.Start();
            DoubleTapDesktop(device);
            Assert.Empty(device.Toasts);

            OpenPage(device, "Gestures");
            Assert.Null(device.Find("lockDeviceOnDoubleTapSwitch"));
            device.Tap("Enable gestures");
            device.Tap("Double-tap the desktop to lock the device");
            Assert.True(Settings(device).EnableGestures);
            Assert.True(Settings(device).LockDeviceOnDoubleTap);

            device = Restart(device);
            DoubleTapDesktop(device);
            Assert.Contains("PersonalizeLauncherSettings", device.Screen());
            Assert.Single(device.Toasts);
            Assert.False(device.ScreenLocked);

            device.State.ActiveAdmins.Add(device.PackageName + "/" + typeof(DeviceAdmin).FullName);
            device.Home();
            DoubleTapDesktop(device);
            Assert.True(device.ScreenLocked);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J98_KeyboardPageListsTheShortcuts()
        {
            var device = Launcher.Start();
            OpenPage(device, "Keyboard");
            string screen = device.Screen();
            Assert.Contains("IconTextView #shortcutKey \"Ctrl + P\"", screen);
            Assert.Contains("TextView #textViewDescription \"Open Personalize\"", screen);
            Assert.Contains("\"Open File Explorer\"", screen);
            Assert.Empty(device.Crashes);
        }

        private const string IconPackPackage = "com.example.iconpack";

        /// <summary>An installed icon pack: its theme action, config_iconpack, an appfilter giving Mail a red icon, and a yellow icon back.</summary>
        private static InstalledApp IconPack(bool supported = true)
        {
            string res = Directory.CreateTempSubdirectory("winx-iconpack").FullName;
            foreach (var folder in new[] { "values", "xml", "drawable" })
            {
                Directory.CreateDirectory(Path.Combine(res, folder));
            }
            File.WriteAllText(Path.Combine(res, "values", "iconpack.xml"), "<resources><bool name=\"config_iconpack\">" + (supported ? "true" : "false") + "</bool></resources>");
            File.WriteAllText(Path.Combine(res, "xml", "appfilter.xml"), "<resources><iconback img1=\"iconback\" /><scale factor=\"0.5\" />"
                + "<item component=\"ComponentInfo{com.example.mail/com.example.mail.Inbox}\" drawable=\"mail\" /></resources>");
            Png(Path.Combine(res, "drawable", "mail.png"), Color.Rgb(0xDC, 0x28, 0x28));
            Png(Path.Combine(res, "drawable", "iconback.png"), Color.Rgb(0xFA, 0xC8, 0x1E));
            return new InstalledApp { Package = IconPackPackage, Activity = IconPackPackage + ".Main", Label = "Square Icons", ResourceFolder = res, Actions = { "com.anddoes.launcher.THEME" } };
        }

        private static void Png(string file, Color color, int size = 16)
        {
            var bitmap = Bitmap.CreateBitmap(size, size, Bitmap.Config.Argb8888);
            new Canvas(bitmap).DrawColor(color);
            using var stream = File.Create(file);
            bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
        }

        private static DeviceState StateWithIconPack(bool supported = true)
        {
            var state = Launcher.State();
            state.Apps.Add(IconPack(supported));
            return state;
        }

        /// <summary>The icon the start menu shows for an app: its size and the colours at its centre and its corner; zeros for the app's own icon.</summary>
        private static (int size, int centre, int corner) StartIcon(Device device, string label)
        {
            if (device.Find("windowsStartView") == null)
            {
                device.Tap("startButtonIcon");
            }
            return device.Ui(() => IconOf(device.Find(label)));
        }

        private static (int size, int centre, int corner) IconOf(View label)
        {
            View control = label;
            while (!(control is Com.TalmeRex.Launcher.WinX.Views.Controls.AppControlBase))
            {
                control = (View)control.Parent;
            }
            var bitmap = (Device.Descendants(control).OfType<ImageView>().First().Drawable as BitmapDrawable)?.Bitmap;
            if (bitmap == null)
            {
                return (0, 0, 0);
            }
            return (bitmap.Width, bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2) & 0xFFFFFF, bitmap.GetPixel(0, 0) & 0xFFFFFF);
        }

        /// <summary>Personalize > Icons: chooses the pack and restarts when asked.</summary>
        private static void UseIconPack(Device device, string label)
        {
            OpenPage(device, "Icons");
            device.Tap(label);
            Assert.Contains("\"Restart the launcher to apply the icon pack?\"", device.Screen());
            device.Tap("Restart");
        }

        [Fact]
        public void J99_AnIconPackThemesTheLaunchersIconsAfterTheRestart()
        {
            var device = Launcher.Start(StateWithIconPack());
            OpenPage(device, "Icons");
            Assert.Contains("RadioButton \"Default\" [checked]", device.Screen());
            device.Home();

            UseIconPack(device, "Square Icons");
            Assert.Contains("activity recreated", device.Log);
            Assert.Equal((16, 0xDC2828, 0xDC2828), StartIcon(device, "Mail"));
            var notes = StartIcon(device, "Notes");
            Assert.Equal(0xFAC81E, notes.corner);
            Assert.NotEqual(0xFAC81E, notes.centre);

            device = Restart(device);
            Assert.Equal((16, 0xDC2828, 0xDC2828), StartIcon(device, "Mail"));
            Assert.Equal(0xFAC81E, StartIcon(device, "Notes").corner);
            OpenPage(device, "Icons");
            Assert.Contains("RadioButton \"Square Icons\" [checked]", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J99_APackWithoutConfigIconpackIsNotOffered()
        {
            var device = Launcher.Start(StateWithIconPack(supported: false));
            OpenPage(device, "Icons");
            Assert.Contains("\"No icon packs are installed.\"", device.Screen());
            Assert.Null(device.Find("Square Icons"));
        }

        [Fact]
        public void J99_UninstallingThePackInUseAsksToRestartAndAppsGetTheirOwnIcons()
        {
            var device = Launcher.Start(StateWithIconPack());
            UseIconPack(device, "Square Icons");

            device.Uninstall(IconPackPackage);
            Assert.Contains("\"The icon pack in use was uninstalled. Restart the launcher?\"", device.Screen());
            device.Tap("Restart");
            Assert.Equal(0, StartIcon(device, "Mail").size);
            Assert.Empty(device.Crashes);
        }
        [Fact]
        public void J100_ChangingOneAppsIconNeedsASubscription()
        {
            var device = Launcher.Start(StateWithIconPack());
            UseIconPack(device, "Square Icons");
            device.Tap("startButtonIcon");
            device.LongTap("Notes");
            device.Tap("Change icon");
            Assert.Contains("\"This feature needs a subscription. Subscribe now?\"", device.Screen());
            Assert.Null(device.Find("iconChangeControl"));
            Assert.Empty(device.Crashes);
        }

        /// <summary>Change icon > Pick an image for the app, with a green picture from the gallery, answered as the picker would.</summary>
        private static void PickImageAsIcon(Device device, string label, Android.App.Result answer = Android.App.Result.Ok)
        {
            string picture = Path.Combine(device.StorageRoot, "Pictures", "green.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            Png(picture, Color.Rgb(0x20, 0xA0, 0x40), 40);
            if (device.Find("windowsStartView") == null)
            {
                device.Tap("startButtonIcon");
            }
            device.LongTap(label);
            device.Tap("Change icon");
            device.Tap("Pick an image");
            device.Tap("select_app_icon_from_image_button");
            Assert.Contains(device.PendingResults, p => p.requestCode == 1100);
            device.AnswerActivity(1100, answer, new Android.Content.Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(picture))));
        }

        [Fact]
        public void J100_APickedImageBecomesOneAppsIconAfterTheRestart() => AsSubscriber(() =>
        {
            var device = Launcher.Start(StateWithIconPack());
            UseIconPack(device, "Square Icons");

            PickImageAsIcon(device, "Notes");
            Assert.Contains("\"Restart needed\"", device.Screen());
            device.Tap("Restart");
            var icon = StartIcon(device, "Notes");
            Assert.Equal((0x20A040, 0x20A040), (icon.centre, icon.corner));

            device = Restart(device);
            Assert.Equal(icon, StartIcon(device, "Notes"));
            Assert.Equal((16, 0xDC2828, 0xDC2828), StartIcon(device, "Mail"));
            Assert.Empty(device.Crashes);
        });

        [Fact]
        public void J100_ACancelledPickLeavesTheIconAsItWas() => AsSubscriber(() =>
        {
            var device = Launcher.Start(StateWithIconPack());
            UseIconPack(device, "Square Icons");
            var icon = StartIcon(device, "Notes");

            PickImageAsIcon(device, "Notes", Android.App.Result.Canceled);
            Assert.DoesNotContain("\"Restart needed\"", device.Screen());
            device = Restart(device);
            Assert.Equal(icon, StartIcon(device, "Notes"));
        });

        [Fact]
        public void J93_CustomIconsAreResetFromTheAppsPage() => AsSubscriber(() =>
        {
            var device = Launcher.Start(StateWithIconPack());
            UseIconPack(device, "Square Icons");
            PickImageAsIcon(device, "Notes");
            device.Tap("Later");

            OpenPage(device, "Apps");
            Assert.NotNull(device.Find("appIconPackCustomizationsListLayout"));
            device.Tap("iconPacks_selectAll");
            device.Tap("iconPacks_resetAll");
            device.Tap("okay_button");
            Assert.Contains("\"No app has a custom icon.\"", device.Screen());
            device.Tap("Restart");

            Assert.Equal(0xFAC81E, StartIcon(device, "Notes").corner);
            Assert.Empty(device.Crashes);
        });

    }
}
