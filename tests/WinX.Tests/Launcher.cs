using System.IO;
using System.Linq;
using Android;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinX.Tests
{
    /// <summary>Starts the launcher on a fresh device, as the host does, with a few installed apps (Notes views text, a browser web pages).</summary>
    internal static class Launcher
    {
        public static DeviceState State() => new DeviceState
        {
            Apps =
            {
                new InstalledApp { Package = "com.example.mail", Activity = "com.example.mail.Inbox", Label = "Mail" },
                new InstalledApp { Package = "com.example.notes", Activity = "com.example.notes.Main", Label = "Notes", Actions = { "android.intent.action.VIEW text/*" } },
                new InstalledApp { Package = "com.example.browser", Label = "Browser", Actions = { "android.intent.action.VIEW http", "android.intent.action.VIEW https" } },
            },
        };

        public static Device Start(DeviceState state = null, string root = null)
        {
            var device = Device.Create(root ?? Directory.CreateTempSubdirectory("winx-device").FullName, state ?? State());
            device.Start<MainActivity>();
            return device;
        }

        /// <summary>Whether a view with this id name is on the screen.</summary>
        public static bool Shown(Device device, string idName) => device.Find(idName) != null;

        /// <summary>Two taps on the desktop within the double-tap time, then the wait for the gesture to settle.</summary>
        public static void DoubleTapDesktop(Device device)
        {
            device.Tap("desktopPager");
            device.Wait(200);
            device.Tap("desktopPager");
            device.Wait(700);
        }

        /// <summary>The row of the open folder window with this label.</summary>
        public static FolderedAppControl Row(Device device, string label) => device.Ui(() =>
            Device.Descendants(device.Find("result_list_view")).OfType<FolderedAppControl>().First(r => r.Label == label));

        /// <summary>Taps a row of the open folder window (the desktop may show the same name).</summary>
        public static void Open(Device device, string label) => device.Tap(Row(device, label));

        public static string[] Labels(Device device) => device.Ui(() =>
            Device.Descendants(device.Find("result_list_view")).OfType<FolderedAppControl>().Select(r => r.Label).ToArray());

        /// <summary>Picks an item of a row's context menu.</summary>
        public static void Menu(Device device, string label, string item)
        {
            device.LongTap(Row(device, label));
            device.Tap(item);
        }
    }
}
