using System.Linq;
using Android;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Xunit;
using Resource = Com.TalmeRex.Launcher.WinX.Resource;

namespace WinX.Tests
{
    /// <summary>Windows on the desktop (1080 x 1920 screen, 96 px taskbar: a 1080 x 1824 desktop).</summary>
    public class WindowsTests
    {
        /// <summary>Where the window sits on the screen and how big the device laid it out.</summary>
        private static (int x, int y, int w, int h) Bounds(Device device, View view) => device.Ui(() =>
        {
            var at = new int[2];
            view.GetLocationOnScreen(at);
            return (at[0], at[1], view.Width, view.Height);
        });

        private static WindowsViewLayout[] Windows(Device device) => device.Ui(() =>
            MainActivity.MainActivityInstance.FindViewById<DesktopView>(Resource.Id.desktopView).Children.OfType<WindowsViewLayout>().ToArray());

        private static WindowPegControl[] Pegs(Device device) => device.Ui(() =>
            MainActivity.MainActivityInstance.FindViewById<LinearLayout>(Resource.Id.windowIconsTray).Children.OfType<WindowPegControl>().ToArray());

        private static bool[] PegsActive(Device device) => device.Ui(() => Pegs(device).Select(p => p.Active).ToArray());

        private static Com.TalmeRex.Launcher.WinX.Data.WindowViewLocation Saved(Device device, string windowType) =>
            device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.GetWindowViewLocation(windowType));

        private static View Marker(Device device, int icon) => device.Ui(() =>
        {
            string text = MainActivity.MainActivityInstance.GetString(icon);
            var desktop = MainActivity.MainActivityInstance.FindViewById<DesktopView>(Resource.Id.desktopView);
            return Device.Descendants(desktop).OfType<RoundedIcon>().Single(m => Device.TextOf(m.FindViewById(Resource.Id.ic_Icon)) == text);
        });

        private static void ShowMarkers(Device device)
        {
            device.Tap("optionsButton");
            device.Tap("Snap");
        }

        [Fact]
        public void J46_OpeningAWindowPutsItOnTheDesktopWithAPegAndOpeningItAgainRefocusesIt()
        {
            var device = Launcher.Start();

            device.Tap("This PC");
            var window = Assert.Single(Windows(device));
            Assert.Equal((180, 304, 720, 1216), Bounds(device, window));
            Assert.Equal((180, 400, 720, 1120), Bounds(device, device.Find("windowSpace")));
            Assert.Contains("IconTextView #windowLogo \"{ic_fluent_folder_open_24_filled} This PC\"", device.Screen());
            Assert.Equal(new[] { true }, PegsActive(device));

            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");
            Assert.Equal(2, Windows(device).Length);
            Assert.Contains(device.Screen().Split('\n'), line => line.Contains("#windowLogo") && line.EndsWith(" Personalize\""));
            Assert.Equal(new[] { false, true }, PegsActive(device));

            device.Tap("This PC");
            Assert.Equal(2, Windows(device).Length);
            Assert.Same(window, Windows(device).Last());
            Assert.Equal(new[] { true, false }, PegsActive(device));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J47_DraggingTheTitleBarMovesTheWindowAndItsMarkerResizesItBothSaved()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            var window = Windows(device).Single();

            // The first move event only marks where the finger is: 7 of the 8 steps move the window.
            device.Drag("leftSideView", 160, 240);
            Assert.Equal((320, 514, 720, 1216), Bounds(device, window));
            var saved = Saved(device, "FolderView");
            Assert.Equal((WindowLocation.FreeFlow, 320, 514, 1040, 1730), (saved.WindowLocation, saved.StartPosition.X, saved.StartPosition.Y, saved.EndPosition.X, saved.EndPosition.Y));

            ShowMarkers(device);
            var resize = Marker(device, Resource.String.win10_frame_resize_icon);
            var (mx, my, mw, mh) = Bounds(device, resize);
            Assert.Equal((1040 - mw, 1730 - mh), (mx, my));
            device.Drag(resize, -300, -400);
            Assert.Equal((320, 514, mx + mw / 2 - 300 - 320, my + mh / 2 - 400 - 514), Bounds(device, window));
            Assert.Equal(mx + mw / 2 - 300, Saved(device, "FolderView").EndPosition.X);

            // The next start opens the window where it was left.
            var again = Launcher.Start(root: device.Root);
            again.Tap("This PC");
            Assert.Equal((320, 514, mx + mw / 2 - 300 - 320, my + mh / 2 - 400 - 514), Bounds(again, Windows(again).Single()));
            Assert.Empty(device.Crashes);
            Assert.Empty(again.Crashes);
        }

        [Fact]
        public void AWindowDraggedOffTheDesktopOrResizedTooSmallIsKeptOnItAtTheSmallestSize()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            var window = Windows(device).Single();

            device.Drag("leftSideView", -800, -800);
            // The start is pulled back on to the desktop, the end stays: the window is narrowed to the smallest width.
            Assert.Equal((0, 0, 288, 820), Bounds(device, window));

            ShowMarkers(device);
            device.Drag(Marker(device, Resource.String.win10_frame_resize_icon), -1000, -1500);
            // The smallest side is 1.5 x app_max_size (96 dp at density 2).
            Assert.Equal((0, 0, 288, 288), Bounds(device, window));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void AWindowMovesByItsBodyOnlyWhenFreeMovingIsOnAndNotFromTheScreenTop()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            var window = Windows(device).Single();

            device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.UpdateDoNotMoveWindowsFreelySetting(true));
            device.Drag("leftSideView", 160, 240);
            Assert.Equal((180, 304, 720, 1216), Bounds(device, window));

            device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.UpdateDoNotMoveWindowsFreelySetting(false));
            device.Tap("compressExpandButton");
            // Maximised, the title bar is within min_distance (96 px) of the screen top: no move.
            device.Drag("leftSideView", 160, 240);
            Assert.Equal((0, 0, 1080, 1824), Bounds(device, window));

            // The move marker moves it even there.
            ShowMarkers(device);
            device.Drag(Marker(device, Resource.String.win10_frame_move_icon), 80, 80);
            Assert.Equal((70, 70, 1080, 1824), Bounds(device, window));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J48_SnapMarkersPlaceTheWindowOnAHalfAQuarterOrTheCentre()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            var window = Windows(device).Single();

            ShowMarkers(device);
            // The window is centred, so the centre marker is left out; the others are on the desktop.
            Assert.Equal(10, device.Ui(() => Device.Descendants(window.Parent as View).OfType<RoundedIcon>().Count()));
            var right = Marker(device, Resource.String.win10_top_bar_expand_right_icon);
            Assert.Equal((1080 - 96, 864, 96, 96), Bounds(device, right));

            device.Tap(right);
            Assert.Equal((540, 0, 540, 1824), Bounds(device, window));
            Assert.Equal(WindowLocation.Right, Saved(device, "FolderView").WindowLocation);
            Assert.Equal(0, device.Ui(() => Device.Descendants(window.Parent as View).OfType<RoundedIcon>().Count()));

            ShowMarkers(device);
            device.Tap(Marker(device, Resource.String.win10_top_bar_expand_to_bottom_left_icon));
            Assert.Equal((0, 912, 540, 912), Bounds(device, window));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J49_MaximiseRestoreMinimiseAndCloseAWindowWithItsPeg()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            var window = Windows(device).Single();
            var peg = Pegs(device).Single();

            device.Tap("compressExpandButton");
            Assert.Equal((0, 0, 1080, 1824), Bounds(device, window));
            Assert.Contains("#compressExpandButton \"{ic_fluent_full_screen_minimize_24_filled}\"", device.Screen());
            device.Tap("compressExpandButton");
            Assert.Equal((180, 304, 720, 1216), Bounds(device, window));

            device.Tap("minimizeButton");
            Assert.DoesNotContain("WindowsViewLayout", device.Screen());
            Assert.False(device.Ui(() => peg.Active));
            device.Tap(peg);
            Assert.Contains("WindowsViewLayout", device.Screen());
            Assert.True(device.Ui(() => peg.Active));

            device.Tap("optionsButton");
            device.Tap("Close");
            Assert.Empty(Windows(device));
            Assert.Empty(Pegs(device));
            Assert.DoesNotContain("WindowPegControl", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void AMovedWindowIsRestoredFromFullScreenToWhereItWasAndItsMenuOffersRestore()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            var window = Windows(device).Single();
            device.Drag("leftSideView", 160, 240);

            device.Tap("optionsButton");
            device.Tap("Maximize");
            Assert.Equal((0, 0, 1080, 1824), Bounds(device, window));
            device.Tap("optionsButton");
            string menu = device.Screen();
            Assert.Contains("\"Restore\"", menu);
            Assert.DoesNotContain("\"Maximize\"", menu);
            device.Tap("Restore");
            Assert.Equal((320, 514, 720, 1216), Bounds(device, window));
            Assert.Equal(WindowLocation.FreeFlow, Saved(device, "FolderView").WindowLocation);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J50_TurningTheDeviceLaysTheWindowsOutForTheNewDesktop()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            var folder = Windows(device).Single();
            device.Drag("leftSideView", 320, 480);
            device.Tap("startButtonIcon");
            device.Tap("ribbonPersonalize");
            var personalize = Windows(device).Last();

            device.Rotate();
            device.Wait(300);
            // Landscape: a 1920 x 984 desktop. The centred window is centred again; the moved one is pulled back on.
            Assert.Equal((320, 164, 1280, 656), Bounds(device, personalize));
            Assert.Equal((460, 696, 720, 1244), Bounds(device, folder));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void HidingTheTaskbarGivesAFullScreenWindowTheWholeHeight()
        {
            var device = Launcher.Start();
            device.Tap("This PC");
            device.Tap("compressExpandButton");

            device.LongTap("desktopPager");
            device.Tap("Hide taskbar");
            device.Wait(300);
            Assert.Equal((0, 0, 1080, 1920), Bounds(device, Windows(device).Single()));
            Assert.Empty(device.Crashes);
        }
    }
}
