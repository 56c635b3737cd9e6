using System.IO;
using Android;
using Com.TalmeRex.Launcher.WinX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinX.Tests
{
    /// <summary>Starts the launcher on a fresh device, as the host does, with a few installed apps.</summary>
    internal static class Launcher
    {
        public static DeviceState State() => new DeviceState
        {
            Apps =
            {
                new InstalledApp { Package = "com.example.mail", Activity = "com.example.mail.Inbox", Label = "Mail" },
                new InstalledApp { Package = "com.example.notes", Activity = "com.example.notes.Main", Label = "Notes" },
            },
        };

        public static Device Start(DeviceState state = null, string root = null)
        {
            var device = Device.Create(root ?? Directory.CreateTempSubdirectory("winx-device").FullName, state ?? State());
            device.Start<MainActivity>();
            return device;
        }
    }
}
