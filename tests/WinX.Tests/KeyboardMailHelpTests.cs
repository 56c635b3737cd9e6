using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android;
using Android.Content;
using Android.Views;
using Com.TalmeRex.Launcher.WinX;
using Stand.In.Web;
using Xunit;

namespace WinX.Tests
{
    /// <summary>Update check and review (J3, J4), keyboard and mouse (J111, J112), crash and info mail (J113, J114), About and Help (J115-J117).</summary>
    public class KeyboardMailHelpTests
    {
        private const string StorePage = "https://play.google.com/store/apps/details?id=com.TalmeRex.Launcher.WinX";

        /// <summary>The web stand-in on a folder of its own; the version JSON says which version is the newest.</summary>
        private static WebServer Web(int? newestVersion = null)
        {
            var folder = Directory.CreateTempSubdirectory("winx-web").FullName;
            if (newestVersion.HasValue)
            {
                Directory.CreateDirectory(Path.Combine(folder, "www.talmerex.com"));
                File.WriteAllText(Path.Combine(folder, "www.talmerex.com", "launcherversion.json"), "{\"version\": " + newestVersion + ", \"immediateUpdate\": []}");
            }
            return WebServer.Start(folder);
        }

        /// <summary>Polls the screen: the app's network work ends on its own time.</summary>
        private static bool Shows(Device device, string text, int tries = 100)
        {
            for (int i = 0; i < tries; i++)
            {
                if (device.Screen().Contains(text)) return true;
                device.Wait(50);
            }
            return false;
        }

        private static string Mail(WebServer web)
        {
            for (int i = 0; i < 100 && !(Directory.Exists(web.Outbox) && Directory.GetFiles(web.Outbox).Length > 0); i++)
            {
                System.Threading.Thread.Sleep(50);
            }
            return Directory.Exists(web.Outbox) ? string.Concat(Directory.GetFiles(web.Outbox).Select(File.ReadAllText)) : string.Empty;
        }

        [Fact]
        public void J3_OutdatedInstallShowsTheUpdateDialogAndOpensTheStorePage()
        {
            using var web = Web(11);
            var device = Launcher.Start();

            Assert.True(Shows(device, "\"Update available\""));
            device.Tap("okay_button");

            Assert.Contains(StorePage, device.OpenedUrls);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void UpToDateInstallShowsNoUpdateDialog()
        {
            using var web = Web(10);
            var device = Launcher.Start();

            Assert.False(Shows(device, "\"Update available\"", 20));
        }

        [Fact]
        public void J4_ReviewIsAskedOnlyThirtyDaysAfterInstall()
        {
            var device = Launcher.Start();
            device.Wait(200);
            Assert.DoesNotContain("in-app review shown", device.Log);

            device.Ui(() => MainActivity.MainActivityInstance.GetPreferences(FileCreationMode.Private).Edit()
                .PutString("timeOfInstall", DateTime.UtcNow.AddDays(-31).ToString(CultureInfo.InvariantCulture)).Commit());
            var later = Launcher.Start(root: device.Root);

            Assert.True(later.WaitUntil(() => later.Log.Contains("in-app review shown")));
            Assert.Empty(later.Crashes);
        }

        [Fact]
        public void J111_CtrlShortcutsOpenTheirPanelsAndEscGoesHome()
        {
            var device = Launcher.Start();

            device.Key(Keycode.M, ctrl: true);
            Assert.Contains("WindowsStartViewLayout #windowsStartView", device.Screen());
            device.Key(Keycode.Escape);
            Assert.DoesNotContain("WindowsStartViewLayout", device.Screen());

            device.Key(Keycode.S, ctrl: true);
            Assert.Contains("SearchViewLayout #cortanaView", device.Screen());

            device.Key(Keycode.P, ctrl: true);
            Assert.Contains("Personalize\"", device.Screen());

            device.Key(Keycode.F, ctrl: true);
            Assert.Contains("\"Local disk (C:)\"", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void CtrlLetGoBeforeTheLetterIsNoShortcut()
        {
            var device = Launcher.Start();

            device.Key(Keycode.CtrlLeft);
            device.Key(Keycode.M);

            Assert.DoesNotContain("WindowsStartViewLayout", device.Screen());
        }

        [Fact]
        public void J112_MouseRightClickOpensTheMenuOfWhatItPoints()
        {
            var device = Launcher.Start();

            device.RightClick("desktopPager");
            Assert.Contains("\"New folder\"", device.Screen());
            device.Back();

            device.Tap("startButtonIcon");
            device.RightClick("Mail");
            string menu = device.Screen();
            Assert.Contains("\"Pin to taskbar\"", menu);
            Assert.Contains("WindowsStartViewLayout", menu);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J113_CrashIsMailedOnTheNextStartOnce()
        {
            using var web = Web();
            var device = Launcher.Start();
            device.Crash();
            Assert.Single(device.Crashes);

            var next = Launcher.Start(root: device.Root);

            string mail = Mail(web);
            Assert.Contains("Crash report", mail);
            Assert.Contains("shell-induced crash", mail);
            Assert.Contains("inbox@receiver.example", mail);
            Assert.Equal(string.Empty, next.Ui(() => MainActivity.MainActivityInstance.LocalStorageService.AppCrashMessageFromLastRun));
        }

        [Fact]
        public void J114_FailedAppStartIsMailedAsBenign()
        {
            using var web = Web();
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            // The app went away without a broadcast (its storage card was taken out): the start menu still lists it.
            device.Ui(() => device.State.Apps.RemoveAll(a => a.Package == "com.example.notes"));

            device.Tap("Notes");

            string mail = Mail(web);
            Assert.Contains("Benign Exception report", mail);
            Assert.Contains("ActivityNotFoundException", mail);
            Assert.NotEmpty(device.Toasts);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J115_AboutShowsTheVersionAndOpensRateShareAndLinks()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.Tap("ribbonAbout");
            Assert.Contains("TextView #versionText \"Version 1.0:", device.Screen());

            foreach (var link in new[] { "rateUsKeyboardSettingControl", "twitterSettingControl", "redditSettingControl", "shareTheLoveKeyboardSettingControl" })
            {
                device.Home();
                device.Tap("startButtonIcon");
                device.Tap("ribbonAbout");
                device.Tap(link);
            }

            Assert.Equal(new[] { StorePage, "https://twitter.com/TalmeRex", "https://www.reddit.com/r/TalmeRex/" }, device.OpenedUrls);
            Assert.Contains(device.Shares, s => s.Contains(StorePage));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J116_HelpWindowListsTheQuestionsAndOpensAnAnswer()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.Tap("ribbonAbout");
            device.Tap("helpKeyboardSettingControl");

            string help = device.Screen();
            Assert.Contains("HelpPageView", help);
            Assert.Contains("\"How do I open the Start menu?\"", help);
            Assert.Contains("\"Why can the launcher not lock the screen?\"", help);
            Assert.DoesNotContain("Tap it again, or press Back", help);

            device.Tap("How do I open the Start menu?");
            Assert.Contains("Tap it again, or press Back", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J117_HelpLinksOpenPersonalizeAtTheirPage()
        {
            var device = Launcher.Start();
            device.Tap("cortanaButton");
            device.Tap("helpButton");
            Assert.Contains("PersonalizeSearchSettings", device.Screen());

            // The window already open takes the next link: it turns to the page asked for.
            device.Tap("optionsButton");
            device.Tap("Help");
            string screen = device.Screen();
            Assert.Contains("PersonalizeWindowsSettings", screen);
            Assert.DoesNotContain("PersonalizeSearchSettings", screen);
            Assert.Single(screen.Split('\n'), l => l.TrimEnd().EndsWith("PersonalizeView"));
            Assert.Empty(device.Crashes);
        }
    }
}
