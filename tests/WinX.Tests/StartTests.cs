using System.Globalization;
using System.Linq;
using Android;
using Xunit;

namespace WinX.Tests
{
    public class StartTests
    {
        [Fact]
        public void J1_LauncherStartsWithItsHomeScreen()
        {
            var device = Launcher.Start();
            string screen = device.Screen();

            Assert.Contains("DesktopView #desktopView", screen);
            Assert.Contains("\"This PC\"", screen);
            Assert.Contains("\"Recycle Bin\"", screen);
            Assert.Contains("IconTextView #startButtonIcon", screen);
            Assert.Contains("TextView #dateAndTimeButton", screen);
            Assert.DoesNotContain("WindowsStartViewLayout", screen);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J10_StartButtonOpensTheStartMenuWithTheInstalledApps()
        {
            var device = Launcher.Start();

            device.Tap("startButtonIcon");
            string open = device.Screen();
            Assert.Contains("WindowsStartViewLayout #windowsStartView", open);
            Assert.Contains("\"Mail\"", open);
            Assert.Contains("\"Notes\"", open);

            device.Home();
            Assert.DoesNotContain("WindowsStartViewLayout", device.Screen());
        }

        [Fact]
        public void J10_OnATurkishDeviceAnAppWhoseNameStartsWithASmallIIsListed()
        {
            var culture = CultureInfo.DefaultThreadCurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("tr-TR");
            try
            {
                var state = Launcher.State();
                state.Apps.Add(new InstalledApp { Package = "com.example.ink", Activity = "com.example.ink.Main", Label = "ink" });
                var device = Launcher.Start(state);

                device.Tap("startButtonIcon");
                Assert.Contains("\"ink\"", device.Screen());
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
            }
        }
    }
}
