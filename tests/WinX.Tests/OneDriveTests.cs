using System;
using System.IO;
using System.Linq;
using Android;
using Android.BillingClient.Api;
using Android.Graphics.Drawables;
using Android.Views;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Microsoft.Identity.Client;
using Stand.In.Web;
using Xunit;
using static WinX.Tests.Launcher;

namespace WinX.Tests
{
    /// <summary>OneDrive behind the subscription (J64, the OneDrive branches of J54–J57, J61, J62, J101, J102).</summary>
    public sealed class OneDriveTests : IDisposable
    {
        private const string Subscription = "com.talmerex.launcher.winx.subscription.annual.professional";
        private const string ReadStorage = "android.permission.READ_EXTERNAL_STORAGE";
        /// <summary>A 1×1 PNG picture.</summary>
        private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";
        private readonly string webFolder = Directory.CreateTempSubdirectory("winx-web").FullName;
        private readonly WebServer web;

        public OneDriveTests()
        {
            web = WebServer.Start(webFolder);
            MsalLocalAccounts.Clear();
        }

        public void Dispose()
        {
            web.Dispose();
            PlayStoreTestPurchases.Clear();
            MsalLocalAccounts.Clear();
        }

        private static LauncherSettings Settings => MainActivity.MainActivityInstance.LauncherSettings;

        private string Drive(string path) => Path.Combine(webFolder, "onedrive", path);

        /// <summary>Puts files in the drive ("a/b.txt"; "a/" is a folder).</summary>
        private void Put(params string[] files)
        {
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Drive(file)));
                if (!file.EndsWith("/"))
                {
                    File.WriteAllText(Drive(file), file);
                }
            }
        }

        /// <summary>Starts the launcher; a subscriber (the test's own purchase) unless told otherwise.</summary>
        private static Device Start(bool paid = true)
        {
            if (paid)
            {
                PlayStoreTestPurchases.Add(Subscription, "subs");
            }
            var state = Launcher.State();
            state.GrantedPermissions.Add(ReadStorage);
            var device = Launcher.Start(state);
            Assert.True(!paid || device.WaitUntil(() => device.Ui(() => Settings.HasUserPaid)));
            return device;
        }

        private Device OpenOneDrive(params string[] files)
        {
            Put(files);
            var device = Start();
            device.Tap("This PC");
            device.Tap("OneDrive");
            return device;
        }

        [Fact]
        public void J64_SignInBrowseWithThumbnailsAndSignOut()
        {
            Put("Docs/readme.txt");
            File.WriteAllBytes(Drive("photo.png"), Convert.FromBase64String(Png));
            var device = OpenOneDrive();

            Assert.Equal(new[] { "Docs", "photo.png" }, Labels(device));
            Assert.True(device.WaitUntil(() => device.Ui(() => Row(device, "photo.png").Icon is BitmapDrawable)));
            Open(device, "Docs");
            Assert.Equal(new[] { "readme.txt" }, Labels(device));

            device.Tap("Sign out");
            Assert.DoesNotContain("\"Sign out\"", device.Screen());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void TheMemoryPanelShowsTheOneDriveQuotaOnceSignedIn()
        {
            var device = Start();
            device.Tap("quickActionOptionsButton");
            device.Tap("Storage");
            Assert.DoesNotContain("\"5.00 GB free of 5.00 GB\"", device.Screen());

            device.Tap("startButtonIcon");
            device.Tap("Personalize");
            device.Tap("Windows");
            device.Tap("Add a OneDrive account");
            device.Tap("quickActionOptionsButton");
            device.Tap("Storage");

            Assert.True(device.WaitUntil(() => device.Screen().Contains("\"5.00 GB free of 5.00 GB\"")));
        }

        [Fact]
        public void J64_WindowsPageAddsAndSignsOutTheAccount()
        {
            var device = Start(paid: false);
            device.Tap("startButtonIcon");
            device.Tap("Personalize");
            device.Tap("Windows");

            device.Tap("Add a OneDrive account");
            string screen = device.Screen();
            Assert.Contains("\"user@localhost\"", screen);
            Assert.Contains("\"Sign out of OneDrive\"", screen);
            Assert.DoesNotContain("\"Add a OneDrive account\"", screen);

            device.Tap("Sign out of OneDrive");
            screen = device.Screen();
            Assert.DoesNotContain("\"user@localhost\"", screen);
            Assert.Contains("\"Add a OneDrive account\"", screen);
        }

        [Fact]
        public void WithoutASubscriptionOneDriveStopsAtTheOffer()
        {
            Put("notes.txt");
            var device = Start(paid: false);
            device.Tap("This PC");

            device.Tap("OneDrive");

            string screen = device.Screen();
            Assert.Contains("\"This feature needs a subscription. Subscribe now?\"", screen);
            Assert.Contains("\"This folder is empty.\"", screen);
            Assert.DoesNotContain("\"Sign out\"", screen);
        }

        [Fact]
        public void J54_NewFolderAndTextFileInOneDrive()
        {
            var device = OpenOneDrive();
            device.Tap("New");
            Assert.Null(device.Find("Word document"));
            device.Tap("Folder");
            device.Tap("New");
            device.Tap("Text document");

            Assert.True(Directory.Exists(Drive("New folder")));
            Assert.Equal("New Text File", File.ReadAllText(Drive("Untitled.txt")));
            Assert.Equal(new[] { "New folder", "Untitled.txt" }, Labels(device));
        }

        [Fact]
        public void ANewFolderNamedLikeAnotherIsRefused()
        {
            var device = OpenOneDrive("New folder/keep.txt");

            device.Tap("New");
            device.Tap("Folder");

            Assert.Contains("A file or folder with this name already exists.", device.Toasts);
            Assert.True(File.Exists(Drive("New folder/keep.txt")));
        }

        [Fact]
        public void J55_RenameInOneDrive()
        {
            var device = OpenOneDrive("draft.txt");

            Menu(device, "draft.txt", "Rename");
            device.Type("editText", "final.txt");
            device.Key(Keycode.Enter);

            Assert.True(device.WaitUntil(() => File.Exists(Drive("final.txt"))));
            Assert.False(File.Exists(Drive("draft.txt")));
            Assert.Equal(new[] { "final.txt" }, Labels(device));
        }

        [Fact]
        public void J56_CopyWithinUploadToAndDownloadFromOneDrive()
        {
            var bytes = Enumerable.Range(0, 700 * 1024).Select(i => (byte)(i % 251)).ToArray();
            var device = OpenOneDrive("Docs/", "notes.txt");
            string documents = Path.Combine(device.StorageRoot, "Documents"), download = Path.Combine(device.StorageRoot, "Download");
            File.WriteAllBytes(Path.Combine(documents, "big.bin"), bytes);

            Menu(device, "notes.txt", "Copy");
            Open(device, "Docs");
            device.Tap("Paste");
            Assert.Equal("notes.txt", File.ReadAllText(Drive("Docs/notes.txt")));

            device.Tap("breadCrumThisPC");
            Open(device, "Documents");
            Menu(device, "big.bin", "Copy");
            device.Tap("breadCrumThisPC");
            device.Tap("OneDrive");
            Open(device, "Docs");
            device.Tap("Paste");
            Assert.Equal(bytes, File.ReadAllBytes(Drive("Docs/big.bin")));

            device.Tap("Refresh");
            Menu(device, "big.bin", "Cut");
            device.Tap("breadCrumThisPC");
            Open(device, "Downloads");
            device.Tap("Paste");
            Assert.True(device.WaitUntil(() => !File.Exists(Drive("Docs/big.bin"))));
            Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(download, "big.bin")));
            Assert.Contains("window shown Dialog", device.Log);
            Assert.DoesNotContain("[Dialog]", device.Screen());
            Assert.True(File.Exists(Path.Combine(documents, "big.bin")));
        }

        [Fact]
        public void FoldersCopyWithTheirContentsBothWays()
        {
            var device = OpenOneDrive("Remote/Sub/b.txt");
            string documents = Path.Combine(device.StorageRoot, "Documents");
            Directory.CreateDirectory(Path.Combine(documents, "Local", "Inner"));
            File.WriteAllText(Path.Combine(documents, "Local", "Inner", "c.txt"), "c");

            Menu(device, "Remote", "Copy");
            device.Tap("breadCrumThisPC");
            Open(device, "Documents");
            device.Tap("Paste");
            Assert.Equal("Remote/Sub/b.txt", File.ReadAllText(Path.Combine(documents, "Remote", "Sub", "b.txt")));

            Menu(device, "Local", "Cut");
            device.Tap("breadCrumThisPC");
            device.Tap("OneDrive");
            device.Tap("Paste");
            Assert.Equal("c", File.ReadAllText(Drive("Local/Inner/c.txt")));
            Assert.False(Directory.Exists(Path.Combine(documents, "Local")));
            Assert.Equal(new[] { "Local", "Remote" }, Labels(device));
        }

        [Fact]
        public void AnEmptyFileIsNotUploaded()
        {
            var device = OpenOneDrive();
            File.WriteAllText(Path.Combine(device.StorageRoot, "Documents", "empty.txt"), string.Empty);
            device.Tap("breadCrumThisPC");
            Open(device, "Documents");
            Menu(device, "empty.txt", "Copy");
            device.Tap("breadCrumThisPC");
            device.Tap("OneDrive");

            device.Tap("Paste");

            Assert.Contains("Empty files are skipped.", device.Toasts);
            Assert.False(File.Exists(Drive("empty.txt")));
        }

        [Fact]
        public void J57_DeleteInOneDriveIsPermanent()
        {
            var device = OpenOneDrive("old.txt", "kept.txt");

            Menu(device, "old.txt", "Delete");
            Assert.Contains("\"Permanently delete the selected item?\"", device.Screen());
            device.Tap("okay_button");

            Assert.False(File.Exists(Drive("old.txt")));
            Assert.Equal(new[] { "kept.txt" }, Labels(device));
        }

        [Fact]
        public void J61_ShareAOneDriveFileAsAViewLink()
        {
            var device = OpenOneDrive("notes.txt");

            Menu(device, "notes.txt", "Share");

            Assert.Contains("https://1drv.ms/v/notes.txt", Assert.Single(device.Shares));
        }

        [Fact]
        public void J62_OpenAOneDriveFileThroughAnEditLink()
        {
            var device = OpenOneDrive("notes.txt");

            Open(device, "notes.txt");

            Assert.Equal("https://1drv.ms/e/notes.txt", Assert.Single(device.OpenedUrls));
        }

        /// <summary>Personalize > Launcher with OneDrive chosen for backup and restore.</summary>
        private static Device LauncherPageOnOneDrive()
        {
            var device = Start();
            device.Tap("startButtonIcon");
            device.Tap("Personalize");
            device.Tap("Launcher");
            device.Tap("Use OneDrive for backup and restore");
            Assert.True(device.Ui(() => Settings.UseOneDriveForBackup));
            return device;
        }

        [Fact]
        public void J101_BackUpToOneDrive()
        {
            Put("WinXSettingsBackup/old.bk");
            var device = LauncherPageOnOneDrive();

            device.Tap("Back up the launcher settings");

            Assert.True(device.WaitUntil(() => device.Toasts.Contains("Settings saved to OneDrive/WinXSettingsBackup.")));
            Assert.Equal(new[] { "01288047.bk", "40E91F64.bk", "7F8AD13D.bk", "84DAEB41.bk", "CB56C9B7.bk", "D6ABF106.bk" },
                Directory.GetFiles(Drive("WinXSettingsBackup")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Contains("\"oneDriveForBackup\":true", File.ReadAllText(Drive("WinXSettingsBackup/D6ABF106.bk")));
        }

        [Fact]
        public void J102_RestoreFromOneDrive()
        {
            var device = LauncherPageOnOneDrive();
            device.Tap("Back up the launcher settings");
            Assert.True(device.WaitUntil(() => device.Toasts.Contains("Settings saved to OneDrive/WinXSettingsBackup.")));
            device.Ui(() => Settings.UpdateHideOneDriveShortcutSetting(true));

            device.Tap("restoreLauncherSettingsButton");
            device.Tap("okay_button");

            Assert.True(device.WaitUntil(() => device.Log.Contains("activity recreated")));
            Assert.False(device.Ui(() => Settings.HideOneDriveShortcut));
        }

        [Fact]
        public void RestoreWithoutABackupFolderOnOneDriveSaysSo()
        {
            var device = LauncherPageOnOneDrive();

            device.Tap("restoreLauncherSettingsButton");
            device.Tap("okay_button");

            Assert.True(device.WaitUntil(() => device.Toasts.Contains("Backup folder OneDrive/WinXSettingsBackup was not found.")));
        }
    }
}
