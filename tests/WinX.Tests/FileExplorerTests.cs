using System.IO;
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
    /// <summary>The file explorer and the Recycle Bin on the device's storage (jobs J51–J63, J65).</summary>
    public class FileExplorerTests
    {
        private const string ReadStorage = "android.permission.READ_EXTERNAL_STORAGE";

        /// <summary>Starts the launcher with files under the storage root ("a/b.txt"; "a/" is a folder) and opens This PC.</summary>
        private static Device OpenThisPc(params string[] files)
        {
            var state = Launcher.State();
            state.GrantedPermissions.Add(ReadStorage);
            var device = Launcher.Start(state);
            foreach (string file in files)
            {
                string path = Path.Combine(device.StorageRoot, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (!file.EndsWith("/"))
                {
                    File.WriteAllText(path, file);
                }
            }
            device.Tap("This PC");
            return device;
        }

        /// <summary>Selects only this row: clears the selection (which shows the checkboxes), then ticks the row.</summary>
        private static void Select(Device device, string label)
        {
            device.Tap("file_view_footer_unselect_all_button");
            device.Tap(device.Ui(() => Row(device, label).FindViewById(Com.TalmeRex.Launcher.WinX.Resource.Id.checkBox)));
        }

        private static string Bin(Device device) => Path.Combine(device.DataRoot, "Recycle Bin");

        [Fact]
        public void J51_ThisPcBrowsesTheStorageAndTheMediaAlbums()
        {
            var device = OpenThisPc("Documents/report.txt", "DCIM/Camera/IMG_1.jpg", "Pictures/Trip/beach.png", "Music/song.mp3");
            Assert.Equal(new[] { "Desktop", "Documents", "Downloads", "Music", "Pictures", "Recycle Bin", "Videos" }, Labels(device));
            Assert.Contains("\"Local disk (C:)\"", device.Screen());

            device.Tap("Local disk (C:)");
            Assert.Contains("Documents", Labels(device));
            Open(device, "Documents");
            Assert.Equal(new[] { "report.txt" }, Labels(device));

            device.Tap("breadCrumThisPC");
            Open(device, "Pictures");
            Assert.Equal(new[] { "Camera", "Trip" }, Labels(device));
            Open(device, "Camera");
            Assert.Equal(new[] { "IMG_1.jpg" }, Labels(device));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void MediaWithoutTheStoragePermissionAsksForItAndGoesBackUp()
        {
            var device = Launcher.Start();
            device.Tap("This PC");

            Open(device, "Pictures");
            Assert.Contains("permissions requested " + ReadStorage, device.Log);
            Assert.Contains("Files or folders cannot be created in Pictures.", device.Toasts);
            device.Wait(1500);
            Assert.Contains("Recycle Bin", Labels(device));
        }

        [Fact]
        public void J52_NavigateBackForwardUpBreadcrumbAndRefresh()
        {
            var device = OpenThisPc("Documents/Work/plan.txt");
            Open(device, "Documents");
            Open(device, "Work");
            Assert.Equal(new[] { "plan.txt" }, Labels(device));

            device.Tap("ic_fluent_arrow_left_24");
            Assert.Equal(new[] { "Work" }, Labels(device));
            device.Tap("ic_fluent_arrow_right_24");
            Assert.Equal(new[] { "plan.txt" }, Labels(device));
            device.Tap("ic_fluent_arrow_up_24");
            Assert.Equal(new[] { "Work" }, Labels(device));
            device.Tap("Local disk (C:)");
            Assert.Contains("Documents", Labels(device));
            device.Back();
            Assert.Equal(new[] { "Work" }, Labels(device));

            File.WriteAllText(Path.Combine(device.StorageRoot, "Documents", "later.txt"), "x");
            device.Tap("Refresh");
            Assert.Equal(new[] { "Work", "later.txt" }, Labels(device));
            Assert.Contains("Refreshed", device.Toasts);
        }

        [Fact]
        public void J53_SortDetailsAndSelectAll()
        {
            var device = OpenThisPc("Documents/b.txt", "Documents/a-longer-one.txt");
            File.WriteAllText(Path.Combine(device.StorageRoot, "Documents", "b.txt"), new string('b', 100));
            Open(device, "Documents");
            Assert.Equal(new[] { "a-longer-one.txt", "b.txt" }, Labels(device));

            device.Tap("Details");
            Assert.True(device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.ShowFilesDetailsInFolderView));
            Assert.Contains("TextView #file_explorer_size \"100 Bytes\"", device.Screen());
            device.Tap("file_view_list_header_size_section");
            Assert.Equal(new[] { "a-longer-one.txt", "b.txt" }, Labels(device));
            device.Tap("file_view_list_header_size_section");
            Assert.Equal(new[] { "b.txt", "a-longer-one.txt" }, Labels(device));
            device.Tap("file_view_list_header_name_section");
            Assert.Equal(new[] { "a-longer-one.txt", "b.txt" }, Labels(device));

            device.Tap("file_view_list_header_header_check_box");
            string selected = device.Screen();
            Assert.Contains("\"2 items | 2 selected\"", selected);
            Assert.Contains("TextView #tv_Text \"Delete\"", selected);
            device.Tap("file_view_footer_unselect_all_button");
            Assert.Contains("\"2 items\"", device.Screen());
            Assert.DoesNotContain("TextView #tv_Text \"Delete\"", device.Screen());
        }

        [Fact]
        public void J54_NewMenuCreatesEachKindOfItem()
        {
            var device = OpenThisPc();
            Open(device, "Documents");
            foreach (string kind in new[] { "Folder", "Folder", "Text document", "Word document", "Excel workbook", "PowerPoint presentation", "Other file" })
            {
                device.Tap("New");
                device.Tap(kind);
            }

            string documents = Path.Combine(device.StorageRoot, "Documents");
            Assert.True(Directory.Exists(Path.Combine(documents, "New folder")));
            Assert.True(Directory.Exists(Path.Combine(documents, "New folder_1")));
            Assert.Equal("New Text File", File.ReadAllText(Path.Combine(documents, "Untitled.txt")));
            Assert.All(new[] { "Untitled.docx", "Untitled.xlsx", "Untitled.pptx", "Untitled" }, f => Assert.True(File.Exists(Path.Combine(documents, f))));
            Assert.Equal(7, Labels(device).Length);
        }

        [Fact]
        public void J55_RenameAFile()
        {
            var device = OpenThisPc("Documents/draft.txt");
            Open(device, "Documents");

            Menu(device, "draft.txt", "Rename");
            device.Type("editText", "final.txt");
            device.Key(Keycode.Enter);

            Assert.True(File.Exists(Path.Combine(device.StorageRoot, "Documents", "final.txt")));
            Assert.False(File.Exists(Path.Combine(device.StorageRoot, "Documents", "draft.txt")));
            Assert.Equal(new[] { "final.txt" }, Labels(device));
        }

        [Fact]
        public void RenameToANameThatExistsOrToNothingIsRefused()
        {
            var device = OpenThisPc("Documents/one.txt", "Documents/two.txt");
            Open(device, "Documents");

            Menu(device, "one.txt", "Rename");
            device.Type("editText", "two.txt");
            device.Key(Keycode.Enter);
            Assert.Contains("A file or folder with this name already exists.", device.Toasts);
            Assert.True(File.Exists(Path.Combine(device.StorageRoot, "Documents", "one.txt")));

            Menu(device, "one.txt", "Rename");
            device.Type("editText", string.Empty);
            device.Key(Keycode.Enter);
            Assert.Contains("The name cannot be empty.", device.Toasts);
            Assert.Contains("EditText #editText", device.Screen());
            Assert.Equal(2, Directory.GetFiles(Path.Combine(device.StorageRoot, "Documents")).Length);
        }

        [Fact]
        public void J56_CopyAndCutThenPaste()
        {
            var device = OpenThisPc("Documents/report.txt", "Documents/notes.txt");
            string documents = Path.Combine(device.StorageRoot, "Documents"), download = Path.Combine(device.StorageRoot, "Download");
            Open(device, "Documents");

            Menu(device, "report.txt", "Copy");
            Menu(device, "notes.txt", "Cut");
            device.Tap("ic_fluent_arrow_up_24");
            Open(device, "Download");
            device.Tap("Paste");
            Assert.True(File.Exists(Path.Combine(download, "notes.txt")));
            Assert.False(File.Exists(Path.Combine(documents, "notes.txt")));

            device.Back();
            device.Back();
            Menu(device, "report.txt", "Copy");
            device.Tap("ic_fluent_arrow_up_24");
            Open(device, "Download");
            device.Tap("Paste");
            Assert.Equal(new[] { "notes.txt", "report.txt" }, Labels(device));
            Assert.True(File.Exists(Path.Combine(documents, "report.txt")));
        }

        [Fact]
        public void PastingAFolderIntoItselfIsRefused()
        {
            var device = OpenThisPc("Documents/Work/plan.txt");
            Open(device, "Documents");
            Menu(device, "Work", "Copy");
            Open(device, "Work");

            device.Tap("Paste");

            Assert.Contains("A folder cannot be copied into its own subfolder.", device.Toasts);
            Assert.Equal(new[] { "plan.txt" }, Labels(device));
        }

        [Fact]
        public void J57_DeleteMovesAFileToTheRecycleBin()
        {
            var device = OpenThisPc("Documents/old.txt");
            Open(device, "Documents");

            Menu(device, "old.txt", "Delete");
            Assert.Contains("\"Move the selected item to the Recycle Bin?\"", device.Screen());
            device.Tap("okay_button");

            Assert.False(File.Exists(Path.Combine(device.StorageRoot, "Documents", "old.txt")));
            Assert.True(File.Exists(Path.Combine(Bin(device), "old.txt")));
            Assert.Empty(Labels(device));
            Assert.Equal(Path.Combine(device.StorageRoot, "Documents", "old.txt"),
                device.Ui(() => MainActivity.MainActivityInstance.RecycleBinMappingData.GetOriginalFilePath("old.txt")));
        }

        [Fact]
        public void DeleteInsideTheRecycleBinOrOfMediaIsPermanent()
        {
            var device = OpenThisPc("DCIM/Camera/IMG_1.jpg", "DCIM/Camera/IMG_2.jpg", "DCIM/Screenshots/IMG_1.jpg");
            File.WriteAllText(Path.Combine(Bin(device), "gone.txt"), "x");
            Open(device, "Pictures");
            Open(device, "Camera");
            Menu(device, "IMG_1.jpg", "Delete");
            Assert.Contains("\"Permanently delete the selected item?\"", device.Screen());
            device.Tap("okay_button");
            Assert.False(File.Exists(Path.Combine(device.StorageRoot, "DCIM", "Camera", "IMG_1.jpg")));
            // The same name in another album is another photo.
            Assert.True(File.Exists(Path.Combine(device.StorageRoot, "DCIM", "Screenshots", "IMG_1.jpg")));
            Assert.Equal(new[] { "IMG_2.jpg" }, Labels(device));

            device.Tap("breadCrumThisPC");
            Open(device, "Recycle Bin");
            Menu(device, "gone.txt", "Delete");
            device.Tap("okay_button");
            Assert.Empty(Directory.GetFiles(Bin(device)));
        }

        [Fact]
        public void J58_RestoreFromTheRecycleBinAndShowTheOriginalLocation()
        {
            var device = OpenThisPc("Documents/old.txt");
            Open(device, "Documents");
            Menu(device, "old.txt", "Delete");
            device.Tap("okay_button");
            device.Tap("breadCrumThisPC");
            Open(device, "Recycle Bin");

            Menu(device, "old.txt", "Original location");
            Assert.Contains("\"Local disk (C:)/Documents/old.txt\"", device.Screen());
            device.Tap("okay_button");

            Select(device, "old.txt");
            device.Tap("Restore");
            device.Tap("okay_button");
            Assert.True(File.Exists(Path.Combine(device.StorageRoot, "Documents", "old.txt")));
            Assert.Empty(Directory.GetFileSystemEntries(Bin(device)));
            Assert.Equal(string.Empty, device.Ui(() => MainActivity.MainActivityInstance.RecycleBinMappingData.GetOriginalFilePath("old.txt")));
        }

        [Fact]
        public void OpeningAnItemInTheRecycleBinShowsAHint()
        {
            var device = OpenThisPc();
            File.WriteAllText(Path.Combine(Bin(device), "kept.txt"), "x");
            Open(device, "Recycle Bin");

            Open(device, "kept.txt");

            Assert.Contains("Restore the item to open it.", device.Toasts);
            Assert.Empty(device.StartedIntents);
        }

        [Fact]
        public void J59_EmptyTheRecycleBin()
        {
            var device = OpenThisPc("Documents/a.txt", "Documents/b.txt");
            Open(device, "Documents");
            device.Tap("file_view_footer_select_all_button");
            device.Tap("Delete");
            device.Tap("okay_button");
            device.Tap("breadCrumThisPC");
            Open(device, "Recycle Bin");
            Assert.Equal(new[] { "a.txt", "b.txt" }, Labels(device));

            device.Tap("Empty Recycle Bin");
            device.Tap("okay_button");

            Assert.Empty(Directory.GetFileSystemEntries(Bin(device)));
            Assert.Contains("\"The Recycle Bin is empty.\"", device.Screen());
            Assert.Equal(string.Empty, device.Ui(() => MainActivity.MainActivityInstance.RecycleBinMappingData.GetOriginalFilePath("a.txt")));
        }

        [Fact]
        public void J60_CompressAFolderAndExtractTheArchiveFromTheMenu()
        {
            var device = OpenThisPc("Documents/Photos/one.txt");
            string documents = Path.Combine(device.StorageRoot, "Documents");
            Open(device, "Documents");

            Menu(device, "Photos", "Compress");
            Assert.True(File.Exists(Path.Combine(documents, "Photos.zip")));
            Assert.Equal(new[] { "Photos", "Photos.zip" }, Labels(device));

            Directory.Delete(Path.Combine(documents, "Photos"), true);
            device.Tap("Refresh");
            Menu(device, "Photos.zip", "Extract");
            Assert.Equal("Documents/Photos/one.txt", File.ReadAllText(Path.Combine(documents, "Photos", "one.txt")));
            Assert.Equal(new[] { "Photos", "Photos.zip" }, Labels(device));
        }

        [Fact]
        public void J61_ShareAFile()
        {
            var device = OpenThisPc("Documents/report.txt");
            Open(device, "Documents");

            Menu(device, "report.txt", "Share");

            Assert.Equal("*/* file://" + Path.Combine(device.StorageRoot, "Documents", "report.txt"), Assert.Single(device.Shares));
        }

        [Fact]
        public void SharingAFolderIsRefused()
        {
            var device = OpenThisPc("Documents/Work/");
            Open(device, "Documents");
            Select(device, "Work");

            device.Tap("Share");

            Assert.Contains("Some of the files are no longer available.", device.Toasts);
            Assert.Empty(device.Shares);
        }

        [Fact]
        public void J62_OpenAFileStartsItsViewerWithTheMimeType()
        {
            var device = OpenThisPc("Documents/report.txt", "Documents/report.pdf");
            Open(device, "Documents");

            // No installed app views PDF files; Notes views text.
            Open(device, "report.pdf");
            Assert.Empty(device.StartedIntents);
            Assert.Contains("No app can open this file.", device.Toasts);

            Open(device, "report.txt");

            var intent = Assert.Single(device.StartedIntents);
            Assert.Equal(Intent.ActionView, intent.Action);
            Assert.Equal("text/plain", intent.Type);
            Assert.Equal("file://" + Path.Combine(device.StorageRoot, "Documents", "report.txt"), intent.Data.ToString());
        }

        [Fact]
        public void J63_CreateAndFindADesktopShortcut()
        {
            var device = OpenThisPc("Documents/report.txt");
            Open(device, "Documents");

            Menu(device, "report.txt", "Create desktop shortcut");
            Assert.Contains("Shortcut created on the desktop.", device.Toasts);
            var shortcut = device.Ui(() => Device.Descendants(device.Find("desktopView")).OfType<DesktopAppControl>().Single(c => c.Label == "report.txt"));
            Assert.Equal(Com.TalmeRex.Launcher.WinX.Utility.AppType.SystemFileShortcut, shortcut.AppType);

            Select(device, "report.txt");
            device.Tap("Find on desktop");
            Assert.DoesNotContain("FolderView", device.Screen());
            Assert.Same(device.Ui(() => MainActivity.MainActivityInstance.ShakeAnimation), shortcut.animation);
        }

        /// <summary>Puts the Mail app into the desktop's Welcome folder (add to desktop, cut, paste in the folder window).</summary>
        private static Device MailInWelcomeFolder()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.LongTap("Mail");
            device.Tap("Add to desktop");
            device.Home();
            device.LongTap("Mail");
            device.Tap("Cut");
            device.Tap("Welcome");
            device.Tap("Paste");
            return device;
        }

        [Fact]
        public void J65_PinUnpinAndMoveOutOfADesktopFolderWindow()
        {
            var device = MailInWelcomeFolder();
            var appService = device.Ui(() => MainActivity.MainActivityInstance.AppService);
            bool Tiled() => device.Ui(() => appService.GetTiledApps().Any(a => a.PackageName == "com.example.mail"));
            Assert.Contains("Mail", Labels(device));

            Select(device, "Mail");
            device.Tap("Pin");
            Assert.True(Tiled());
            Assert.Contains("1 app(s) pinned to Start", device.Toasts);
            device.Tap("Unpin");
            Assert.False(Tiled());

            Menu(device, "Mail", "Move out of folder");
            Assert.DoesNotContain("Mail", Labels(device));
            Assert.True(string.IsNullOrEmpty(device.Ui(() => appService.GetDesktopApps().Single(a => a.PackageName == "com.example.mail").ParentId)));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void WhileTilesAreLockedPinIsNotOfferedButUninstallIs()
        {
            var device = MailInWelcomeFolder();
            device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.UpdateLockTiledAppsSetting(true));

            Select(device, "Mail");
            Assert.DoesNotContain("TextView #tv_Text \"Pin\"", device.Screen());
            device.Tap("Uninstall");

            Assert.Contains("uninstalled com.example.mail", device.Log);
            Assert.DoesNotContain("Mail", Labels(device));
        }
    }
}
