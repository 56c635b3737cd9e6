using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Views;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views;
using Xunit;
using static WinX.Tests.Launcher;
using Color = Android.Graphics.Color;

namespace WinX.Tests
{
    public class DesktopTests
    {
        private const string AdminComponent = "com.TalmeRex.Launcher.WinX/Com.TalmeRex.Launcher.WinX.Services.DeviceAdmin";

        /// <summary>The desktop as the launcher saved it.</summary>
        private static List<DesktopApp> Stored(Device device) =>
            device.Ui(() => MainActivity.MainActivityInstance.LocalStorageService.LoadDesktopAppsFromStorage());

        private static DesktopApp Item(Device device, string label) =>
            device.Ui(() => MainActivity.MainActivityInstance.AppService.GetDesktopApps().Single(a => a.Label == label));

        /// <summary>A device whose Settings app is on the default desktop (cell 1,1) and answers the given actions.</summary>
        private static DeviceState WithSettings(params string[] actions)
        {
            var state = Launcher.State();
            var settings = new InstalledApp { Package = "com.android.settings", Activity = "com.android.settings.Settings", Label = "Settings" };
            settings.Actions.AddRange(actions);
            state.Apps.Add(settings);
            return state;
        }

        private static DeviceState WithShortcutApps()
        {
            var state = Launcher.State();
            state.Apps.Add(new InstalledApp { Package = "android", Label = "Android System", Actions = { Intent.ActionPickActivity } });
            state.Apps.Add(new InstalledApp { Package = "com.example.contacts", Activity = "com.example.contacts.Main", Label = "Contacts", Actions = { Intent.ActionCreateShortcut } });
            return state;
        }

        private static (int width, int height) Cell(Device device)
        {
            var desktop = (DesktopView)device.Find("desktopView");
            return device.Ui(() => (desktop.GetCellWidth(), desktop.GetCellHeight()));
        }

        /// <summary>Personalize > Gestures: gestures on, double-tap locks.</summary>
        private static void EnableGestures(Device device)
        {
            device.LongTap("desktopPager");
            device.Tap("Personalize");
            device.Tap("Gestures");
            device.Tap("Enable gestures");
            device.Tap("Double-tap the desktop to lock the device");
            device.Tap("closeButton");
        }

        /// <summary>Personalize > Background from the desktop menu, then the choice.</summary>
        private static void Background(Device device, string choice)
        {
            device.LongTap("desktopPager");
            device.Tap("Personalize");
            device.Tap("Background");
            device.Tap(choice);
        }

        /// <summary>A web stand-in folder whose Bing archive holds one 40x30 picture, "Lake".</summary>
        private static string BingFolder()
        {
            string folder = Directory.CreateTempSubdirectory("winx-web").FullName;
            string images = Directory.CreateDirectory(Path.Combine(folder, "www.bing.com", "images")).FullName;
            var bitmap = Android.Graphics.Bitmap.CreateBitmap(40, 30, Android.Graphics.Bitmap.Config.Argb8888);
            new Android.Graphics.Canvas(bitmap).DrawColor(Color.Rgb(70, 120, 170));
            using var file = File.Create(Path.Combine(images, "Lake_1366x768.jpg"));
            bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, file);
            return folder;
        }

        private static string WallpaperFile(Device device) => Path.Combine(device.Root, "system", "wallpaper.png");

        [Fact]
        public void J2_FirstRunOffersToBecomeTheDefaultLauncher()
        {
            var device = Launcher.Start(WithSettings(Android.Provider.Settings.ActionHomeSettings));

            Assert.Contains("Make this your default launcher", device.Screen());
            device.Tap("OK");

            var (requestCode, intent) = Assert.Single(device.PendingResults);
            Assert.Equal(Android.Provider.Settings.ActionHomeSettings, intent.Action);
            device.AnswerActivity(requestCode, Result.Ok);
            Assert.Equal("MainActivity", device.Foreground);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J2_TheQuestionIsAskedOnlyOnce()
        {
            var first = Launcher.Start(WithSettings(Android.Provider.Settings.ActionHomeSettings));
            first.Tap("Cancel");

            var again = Launcher.Start(WithSettings(Android.Provider.Settings.ActionHomeSettings), first.Root);
            Assert.DoesNotContain("Make this your default launcher", again.Screen());
        }

        [Fact]
        public void J34_LongPressOnTheDesktopOpensItsMenu()
        {
            var device = Launcher.Start();

            device.LongTap("desktopPager");

            string screen = device.Screen();
            Assert.Contains("\"Personalize\"", screen);
            Assert.Contains("\"New folder\"", screen);
            Assert.Contains("\"Hide taskbar\"", screen);
            Assert.DoesNotContain("\"Show taskbar\"", screen);
            Assert.DoesNotContain("\"Add shortcut\"", screen);
            Assert.DoesNotContain("\"Paste\"", screen);
        }

        [Fact]
        public void J35_NewFolderFromTheDesktopMenuIsSavedAndRenamed()
        {
            var device = Launcher.Start();

            device.LongTap("desktopPager");
            device.Tap("New folder");
            Assert.Contains(Stored(device), a => a.AppType == AppType.Folder && a.Label == "New folder");

            device.LongTap("New folder");
            device.Tap("Rename");
            device.Type("editText", "Work");
            device.Key(Keycode.Enter);

            Assert.Contains("\"Work\"", device.Screen());
            Assert.Contains(Stored(device), a => a.AppType == AppType.Folder && a.Label == "Work");
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J35_AnEmptyFolderNameIsRefused()
        {
            var device = Launcher.Start();
            device.LongTap("desktopPager");
            device.Tap("New folder");

            device.LongTap("New folder");
            device.Tap("Rename");
            device.Type("editText", string.Empty);
            device.Key(Keycode.Enter);

            Assert.Contains("The name cannot be empty.", device.Toasts);
            Assert.Contains(Stored(device), a => a.AppType == AppType.Folder && a.Label == "New folder");
        }

        [Fact]
        public void J36_AndroidShortcutIsPickedConfiguredAndPutOnTheDesktop()
        {
            var device = Launcher.Start(WithShortcutApps());

            device.LongTap("desktopPager");
            device.Tap("Add shortcut");
            var pick = Assert.Single(device.PendingResults);
            Assert.Equal(Intent.ActionPickActivity, pick.intent.Action);
            device.AnswerActivity(pick.requestCode, Result.Ok, new Intent(Intent.ActionCreateShortcut).SetClassName("com.example.contacts", "com.example.contacts.CreateShortcut"));
            var configure = Assert.Single(device.PendingResults);
            Assert.Equal("com.example.contacts", configure.intent.Component.PackageName);
            var target = new Intent("com.example.contacts.CALL").SetClassName("com.example.contacts", "com.example.contacts.Call");
            device.AnswerActivity(configure.requestCode, Result.Ok, new Intent().PutExtra(Intent.ExtraShortcutIntent, target).PutExtra(Intent.ExtraShortcutName, "Call Ann"));

            Assert.Contains(Stored(device), a => a.AppType == AppType.Shortcut && a.Label == "Call Ann");
            device.Tap("Call Ann");
            Assert.Equal("com.example.contacts.CALL", device.StartedIntents.Last().Action);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J36_BackingOutOfThePickerAddsNothing()
        {
            var device = Launcher.Start(WithShortcutApps());
            device.LongTap("desktopPager");
            device.Tap("Add shortcut");

            device.Back();

            Assert.Contains("No shortcut was selected.", device.Toasts);
            Assert.Null(Stored(device));
            Assert.Equal("MainActivity", device.Foreground);
        }

        [Fact]
        public void J37_EachKindOfDesktopItemOpens()
        {
            string root = Directory.CreateTempSubdirectory("winx-device").FullName;
            Directory.CreateDirectory(Path.Combine(root, "sdcard", "Documents"));
            File.WriteAllText(Path.Combine(root, "sdcard", "Documents", "notes.txt"), "milk");
            var device = Launcher.Start(WithSettings(), root);

            device.Tap("Settings");
            Assert.Equal("com.android.settings", device.StartedIntents.Last().Component.PackageName);
            device.Home();

            device.Tap("This PC");
            Assert.Contains("\"Documents\"", device.Screen());
            device.Tap("Documents");
            device.LongTap("notes.txt");
            device.Tap("Create desktop shortcut");
            device.Tap("closeButton");
            device.Tap("notes.txt");
            Assert.Equal(Intent.ActionView, device.StartedIntents.Last().Action);
            Assert.EndsWith("notes.txt", device.StartedIntents.Last().Data.ToString());
            device.Home();

            device.Tap("Recycle Bin");
            Assert.Contains("\"Recycle Bin\"", device.Screen().Split("WindowsViewLayout").Last());
            device.Tap("Microsoft Office");
            device.Tap("Install Word");
            Assert.StartsWith("https://play.google.com/store/apps/details?id=", device.OpenedUrls.Last());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J38_DraggedIconSnapsToTheCellItIsDroppedOn()
        {
            var device = Launcher.Start();
            var before = Item(device, "Welcome");
            (int x, int y) = (before.GridX, before.GridY);

            device.Drag("Welcome", Cell(device).width * 2, 0, 800);

            var after = Stored(device).Single(a => a.Label == "Welcome");
            Assert.Equal((x + 2, y), (after.GridX, after.GridY));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J38_ASwipeWithoutAHoldLeavesTheIconInPlace()
        {
            var device = Launcher.Start();

            device.Drag("Welcome", Cell(device).width * 2, 0);

            Assert.Null(Stored(device));
            Assert.Equal(1, Item(device, "Welcome").GridX);
        }

        [Fact]
        public void J38_AnAppDroppedOnAFolderGoesIntoIt()
        {
            var device = Launcher.Start(WithSettings());

            device.Drag("Settings", 0, Cell(device).height, 800);

            Assert.False(string.IsNullOrEmpty(Stored(device).Single(a => a.Label == "Settings").ParentId));
            Assert.DoesNotContain("\"Settings\"", device.Screen());
        }

        [Fact]
        public void J39_ItemIsCutIntoAFolderAndMovedOutAgain()
        {
            var device = Launcher.Start(WithSettings());

            device.LongTap("Settings");
            device.Tap("Cut");
            device.LongTap("Welcome");
            device.Tap("Paste");
            Assert.False(string.IsNullOrEmpty(Stored(device).Single(a => a.Label == "Settings").ParentId));
            Assert.DoesNotContain("\"Settings\"", device.Screen());

            device.Tap("Welcome");
            device.LongTap("Settings");
            device.Tap("Move out of folder");

            Assert.True(string.IsNullOrEmpty(Stored(device).Single(a => a.Label == "Settings").ParentId));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J39_ItemCutInAFolderIsPastedOnTheDesktop()
        {
            var device = Launcher.Start();
            device.Tap("Welcome");
            device.LongTap("Introduction");
            device.Tap("Cut");
            device.Tap("closeButton");

            device.LongTap("desktopPager");
            device.Tap("Paste");

            Assert.True(string.IsNullOrEmpty(Stored(device).Single(a => a.Label == "Introduction").ParentId));
            Assert.Contains("\"Introduction\"", device.Screen());
        }

        [Fact]
        public void J40_FolderOpensAsAWindowListingItsItems()
        {
            var device = Launcher.Start();

            device.Tap("Welcome");

            string screen = device.Screen();
            Assert.Contains("WindowPegControl", screen);
            Assert.Contains("BreadCrumSegment", screen);
            Assert.Contains("\"Introduction\"", screen);
            Assert.Contains("\"3 items\"", screen);
        }

        [Fact]
        public void J40_ALockedFolderOpensOnlyAfterTheDeviceCredential()
        {
            var first = Launcher.Start();
            first.LongTap("Welcome");
            first.Tap("Lock folder");
            first.AnswerActivity(Assert.Single(first.PendingResults).requestCode, Result.Ok);
            Assert.True(Stored(first).Single(a => a.Label == "Welcome").IsSecure);

            var device = Launcher.Start(root: first.Root);
            device.Tap("Welcome");
            Assert.Single(device.PendingResults);
            device.Back();
            Assert.DoesNotContain("\"Introduction\"", device.Screen());

            device.Tap("Welcome");
            device.AnswerActivity(Assert.Single(device.PendingResults).requestCode, Result.Ok);
            Assert.Contains("\"Introduction\"", device.Screen());
        }

        [Fact]
        public void J41_RemoveFromDesktopAsksThenRemovesTheFolderAndItsItems()
        {
            var device = Launcher.Start();

            device.LongTap("Welcome");
            device.Tap("Remove from desktop");
            device.Tap("OK");

            Assert.DoesNotContain("\"Welcome\"", device.Screen());
            var stored = Stored(device);
            Assert.DoesNotContain(stored, a => a.Label == "Welcome" || a.Label == "Introduction");
            Assert.Contains(stored, a => a.Label == "Microsoft Office");
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J42_IconMovesToTheNextDesktopPageAndBack()
        {
            var device = Launcher.Start();

            device.LongTap("Welcome");
            device.Tap("Move to next desktop");
            Assert.Equal(1, Stored(device).Single(a => a.Label == "Welcome").DesktopId);
            Assert.Contains("\"Welcome\"", device.Screen());
            Assert.DoesNotContain("\"This PC\"", device.Screen());

            device.LongTap("Welcome");
            Assert.DoesNotContain("Move to next desktop", device.Screen());
            device.Tap("Move to previous desktop");
            Assert.Equal(0, Stored(device).Single(a => a.Label == "Welcome").DesktopId);
            Assert.Contains("\"This PC\"", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J42_AnEmptyLastPageIsDropped()
        {
            var device = Launcher.Start();
            device.LongTap("Welcome");
            device.Tap("Move to next desktop");
            device.LongTap("Welcome");
            device.Tap("Move to previous desktop");

            device.Drag("desktopPager", -800, 0);

            Assert.Contains("\"This PC\"", device.Screen());
        }

        [Fact]
        public void J43_FirstRunDesktopHoldsTheDefaultItemsAndInstalledOfficeApps()
        {
            var state = WithSettings();
            state.Apps.Add(new InstalledApp { Package = "com.microsoft.office.word", Activity = "com.microsoft.office.word.Main", Label = "Word" });
            var device = Launcher.Start(state);

            string screen = device.Screen();
            foreach (var label in new[] { "This PC", "Recycle Bin", "Settings", "Microsoft Office", "Welcome" })
            {
                Assert.Contains("\"" + label + "\"", screen);
            }
            device.Tap("Microsoft Office");
            screen = device.Screen();
            Assert.Contains("\"Word\"", screen);
            Assert.DoesNotContain("\"Install Word\"", screen);
            Assert.Contains("\"Install Excel\"", screen);
        }

        [Fact]
        public void J44_DoubleTapLocksAndSwipeUpOpensStart()
        {
            var state = Launcher.State();
            state.ActiveAdmins.Add(AdminComponent);
            var device = Launcher.Start(state);
            EnableGestures(device);

            device.Drag("desktopPager", 0, -600);
            device.Wait(700);
            Assert.Contains("WindowsStartViewLayout #windowsStartView", device.Screen());
            device.Home();

            DoubleTapDesktop(device);
            Assert.True(device.ScreenLocked);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J44_WithoutGesturesOrAdminTheScreenStaysUnlocked()
        {
            var device = Launcher.Start();
            DoubleTapDesktop(device);
            Assert.False(device.ScreenLocked);
            Assert.Empty(device.Toasts);

            EnableGestures(device);
            DoubleTapDesktop(device);

            Assert.False(device.ScreenLocked);
            Assert.Contains(device.Toasts, t => t.StartsWith("Enable device admin"));
        }

        [Fact]
        public void J45_DailyBingPictureBecomesTheWallpaper()
        {
            using var web = Stand.In.Web.WebServer.Start(BingFolder());
            var device = Launcher.Start();

            Background(device, "Bing wallpaper of the day");

            Assert.True(device.WaitUntil(() => device.Log.Contains("wallpaper set 40x30")));
            Assert.True(device.WaitUntil(() => MainActivity.MainActivityInstance.LauncherSettings.BingWallpaperTitle == "Lake"));
            var changeAt = device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.BingWallpaperToChangeAtDateTimeUtc);
            Assert.Equal(System.DateTime.UtcNow.Date.AddDays(1).AddHours(7), changeAt);
        }

        [Fact]
        public void J45_TheThemeColourIsTakenFromTheBingPictureWhenAsked()
        {
            using var web = Stand.In.Web.WebServer.Start(BingFolder());
            var device = Launcher.Start();
            device.LongTap("desktopPager");
            device.Tap("Personalize");
            device.Tap("Take the theme colour from the wallpaper");

            device.Tap("Background");
            device.Tap("Bing wallpaper of the day");

            // The picture's (70, 120, 170) in the palette's buckets (64, 112, 160), darkened by 0.6 in dark mode.
            Assert.True(device.WaitUntil(() =>
            {
                var theme = Color.ParseColor(MainActivity.MainActivityInstance.LauncherSettings.ThemeColor);
                return (theme.R, theme.G, theme.B) == (38, 67, 96);
            }, 8000));
        }

        [Fact]
        public void J45_ADueDailyPictureIsFetchedAgainAtTheNextStart()
        {
            using var web = Stand.In.Web.WebServer.Start(BingFolder());
            var device = Launcher.Start();
            Background(device, "Bing wallpaper of the day");
            device.Tap("Change the wallpaper every day");
            Assert.True(device.WaitUntil(() => MainActivity.MainActivityInstance.LauncherSettings.BingWallpaperTitle == "Lake"));
            device.Ui(() =>
            {
                var settings = MainActivity.MainActivityInstance.LauncherSettings;
                settings.BingWallpaperToChangeAtDateTimeUtc = System.DateTime.UtcNow.AddHours(-1);
                MainActivity.MainActivityInstance.LocalStorageService.SaveSettings(settings);
            });

            var later = Launcher.Start(root: device.Root);

            Assert.True(later.WaitUntil(() => later.Log.Contains("wallpaper set 40x30")));
            Assert.True(later.WaitUntil(() => MainActivity.MainActivityInstance.LauncherSettings.BingWallpaperToChangeAtDateTimeUtc > System.DateTime.UtcNow));
        }

        [Fact]
        public void J45_WithoutABingPictureAnErrorIsShown()
        {
            using var web = Stand.In.Web.WebServer.Start(Directory.CreateTempSubdirectory("winx-web").FullName);
            var device = Launcher.Start();
            device.WaitUntil(() => device.Log.Any(l => l.StartsWith("wallpaper set")));

            Background(device, "Bing wallpaper of the day");

            Assert.True(device.WaitUntil(() => device.Toasts.Contains("Could not set the wallpaper.")));
            Assert.Single(device.Log, l => l.StartsWith("wallpaper set"));
            Assert.Null(device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.BingWallpaperTitle));
        }

        [Fact]
        public void J45_WinXSlideshowChangesTheDesktopWallpaper()
        {
            var device = Launcher.Start();

            Background(device, "Launcher wallpapers");
            Assert.True(device.WaitUntil(() => File.Exists(WallpaperFile(device))));
            var first = File.ReadAllBytes(WallpaperFile(device));
            device.Tap("Slideshow");
            device.Tap("Slideshow");
            device.Tap("Slideshow");
            Assert.True(device.WaitUntil(() => !File.ReadAllBytes(WallpaperFile(device)).SequenceEqual(first)));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J45_FirstRunSetsTheLauncherWallpaperOnce()
        {
            var first = Launcher.Start();
            Assert.True(first.WaitUntil(() => first.Log.Any(l => l.StartsWith("wallpaper set"))));

            var again = Launcher.Start(root: first.Root);
            again.Wait(300);
            Assert.DoesNotContain(again.Log, l => l.StartsWith("wallpaper set"));
        }
    }
}
