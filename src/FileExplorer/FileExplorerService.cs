/*
 * Lists, creates, copies, moves, renames, deletes, shares and describes items for a launcher file
 * explorer across several sources: a cached root list, media-store collections (images, videos,
 * audio), a cloud drive reached through OneDriveService, conventional storage paths and the
 * launcher's desktop folders. Callers pass a StorageMediaType that picks the route, and every
 * lister ends in a list of DesktopApp items, mostly ordered with folders first. Conventional paths
 * can arrive as breadcrumb text (a storage title or the recycle bin name followed by a subpath).
 * ProcessFolderName maps breadcrumbs back to real paths and GetBreadCrumPathForSystemFolder maps
 * the other way, both through the lazily built MemoryControlDataList. Operations that change
 * conventional storage raise ConventionalFolderUpdated so views can reload, and run
 * SingleMediaScanner on the changed paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Java.IO;
using Xamarin.Essentials;
using Environment = System.Environment;

namespace Com.TalmeRex.Launcher.WinX.FileExplorer
{
    public class FileExplorerService
    {
        /// <summary>
        /// Hosting activity; every string, resource, permission check, content query and
        /// collaborating service (AppService, OneDriveService, MemoryService, LauncherSettings) is
        /// reached through it.
        /// </summary>
        private readonly MainActivity mainActivity;
        /// <summary>
        /// Cache for GetListOfRootLevelFoldersAsync. Null means the list is rebuilt on the next
        /// request; ResetRootLevelFolderList sets it back to null.
        /// </summary>
        private List<DesktopApp> rootLevelFolders;
        /// <summary>
        /// Backing field for MemoryControlDataList, whose getter rebuilds it whenever it is null or
        /// empty.
        /// </summary>
        private List<MemoryControlData> memoryControlDataList;

        public FileExplorerService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            // Root entries carry icon strings taken from LauncherSettings, so a folder colour
            // change leaves the cached root list stale; the handler drops the cache.
            this.mainActivity.LauncherSettings.FolderColorChanged += LauncherSettings_FolderColorChanged;
        }

        private void LauncherSettings_FolderColorChanged(object sender, EventArgs e)
        {
            ResetRootLevelFolderList();
        }

        public void OpenOneDriveFile(string fileUri, string fileName)
        {
        }

        public void OpenFile(string fileUri, string fileName)
        {
			if (fileUri.StartsWith("http", StringComparison.OrdinalIgnoreCase))
			{
                Utilities.OpenBrowserAsync(mainActivity, fileUri, true);
                return;
            }

			if (!fileUri.StartsWith("content://", StringComparison.OrdinalIgnoreCase))
			{
                // The path must exist on disk; otherwise the user gets a toast naming the file and
                // no intent is sent.
                var fileToOPen = new Java.IO.File(fileUri);
                if (fileToOPen.Exists())
                {
                    var mimeType = MimeHelper.GetMimeType(fileName);
                    Intent intent;
                    Android.Net.Uri dataUri;
                           
                    if (mimeType.Contains("vnd.android.package-archive") && (int)Build.VERSION.SdkInt >= Constants.BuildVersionN)
                    {
                        dataUri = FileProvider.GetUriForFile(mainActivity, mainActivity.ApplicationContext.PackageName + ".com.package.name.provider", fileToOPen);
                        intent = new Intent(Intent.ActionInstallPackage);
                    }
                    else
                    {
                        dataUri = Android.Net.Uri.FromFile(fileToOPen);
                        intent = new Intent(Intent.ActionView);
                    }

                    // Grants the receiving app read and write access to the URI. NewTask is set so
                    // the activity can be started from this context.
                    intent.SetFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission | ActivityFlags.GrantPersistableUriPermission | ActivityFlags.NewTask);
                    // The Normalize variant lowercases the URI scheme and the MIME type before
                    // they are attached.
                    intent.SetDataAndTypeAndNormalize(dataUri, mimeType);

                    // If no app can handle the intent, TryStartActivity receives the no-app-found
                    // message resource to show.
                    mainActivity.TryStartActivity(intent, Resource.String.messageNoAppFound);
                }
				else
				{
                    var message = string.Format(mainActivity.GetString(Resource.String.messageFileOrFolderNotFound), fileToOPen.Name);
                    Utilities.ShowToast(mainActivity, message);
                }
            }
            else
            {
                // With no flags, a URI that does not use the intent: scheme is parsed into a view
                // intent whose data is the URI itself.
                var intent = Intent.ParseUri(fileUri, IntentUriType.None);
                mainActivity.TryStartActivity(intent, Resource.String.messageNoAppFound);
            }
        }

        /// <summary>
        /// The meaning of relativePath depends on the source: an album name for media, a path or
        /// breadcrumb for Files, a drive path for the cloud drive, and a folder name for desktop
        /// folders. PermissionException is rethrown so the caller can ask for the permission. Any
        /// other exception is reported and turns into an empty list, and so does a media type with
        /// no case here.
        /// </summary>
        internal async Task<List<DesktopApp>> GetListOfFoldersOrFilesAsync(StorageMediaType mediaType, string relativePath, string windowViewId = null, FilesSortOption sortOption = FilesSortOption.NameAscending)
        {
            try
            {
                switch (mediaType)
                {
                    case StorageMediaType.None:
                        // An empty source type means the top level, which is the cached root list.
                        return await GetListOfRootLevelFoldersAsync(sortOption);
                    case StorageMediaType.Images:
                    case StorageMediaType.Videos:
                    case StorageMediaType.Audio:
                        return await GetFolderOrFilesAsync(mediaType, relativePath, sortOption);
                    case StorageMediaType.OneDrive:
                        return await GetOnedriveFolderOrFilesAsync(relativePath, sortOption);
                    case StorageMediaType.Files:
                        return await GetConventionalFilesAsync(relativePath, sortOption);
                    case StorageMediaType.FolderAppControl:
                        // Only this branch reads windowViewId; it identifies which desktop folder
                        // to open.
                        return GetDesktopFoldersAndApps(relativePath, windowViewId, sortOption);
                }
            }
            catch (PermissionException)
            {
                throw;
            }
            catch(Exception ex)
            {
                Utilities.SendEmailForBenignException(mainActivity, ex, "GetListOfFoldersOrFilesAsync");
            }

            return new List<DesktopApp>();
        }

        /// <summary>
        /// Removes every occurrence of the media type's name from the window id. For example,
        /// FolderAppControl with "FolderAppControlabc" gives "abc". A null windowId throws.
        /// </summary>
        public static string GetPackageNameFromWindowIdForDesktopFolder(StorageMediaType mediaType, string windowId)
        {
            return windowId.Replace(mediaType.ToString(), string.Empty);
        }

        /// <summary>
        /// A non-empty folderName lists the children of the desktop folder named by the window id.
        /// An empty one lists top-level desktop items (no ParentId), excluding widgets.
        /// OrderByDescending on a bool puts folders first, then items are ordered by label. Only
        /// NameDescending reverses the label order; date and size options fall back to ascending
        /// names.
        /// </summary>
        private List<DesktopApp> GetDesktopFoldersAndApps(string folderName, string windowViewId, FilesSortOption sortOption)
        {
            var folderPackageName = GetPackageNameFromWindowIdForDesktopFolder(StorageMediaType.FolderAppControl, windowViewId);
            if (!string.IsNullOrEmpty(folderName))
            {
                if (sortOption != FilesSortOption.NameDescending)
                {
                    return mainActivity.AppService.GetAppsInsideFolder(folderPackageName).OrderByDescending(t => t.AppType == AppType.Folder).ThenBy(t=> t.Label).ToList();
                }

                return mainActivity.AppService.GetAppsInsideFolder(folderPackageName).OrderByDescending(t => t.AppType == AppType.Folder).ThenByDescending(t => t.Label).ToList();
            }

            if (sortOption != FilesSortOption.NameDescending)
            {
                return mainActivity.AppService.GetDesktopApps().Where(t => string.IsNullOrEmpty(t.ParentId) && t.AppType != AppType.Widget).OrderByDescending(t => t.AppType == AppType.Folder).ThenBy(t => t.Label).ToList();
            }

            return mainActivity.AppService.GetDesktopApps().Where(t => string.IsNullOrEmpty(t.ParentId) && t.AppType != AppType.Widget).OrderByDescending(t => t.AppType == AppType.Folder).ThenByDescending(t => t.Label).ToList();
        }

        private int DesktopFolderChildCount(string windowViewId)
        {
            var iapps = mainActivity.AppService.GetAppsInsideFolder(windowViewId);
            // A null list from AppService counts as zero children.
            return iapps?.Count ?? 0;
        }

        /// <summary>
        /// Builds a default name from the localized "untitled" text. Office and text types add
        /// their extension, for example untitled plus ".docx" for WordFile. Folders use their own
        /// localized text. CustomFile and unknown values get the bare untitled text.
        /// </summary>
        private string GetNewFolderOrFileName(CreateOption createType)
        {
            var untitledName = mainActivity.GetString(Resource.String.app_untitled);
            var fileName = string.Empty;
            switch (createType)
			{
                case CreateOption.Folder:
                    fileName = mainActivity.GetString(Resource.String.app_untitled_folder);
                    break;
                case CreateOption.TxtFile:
                    fileName = untitledName + ".txt";
                    break;
                case CreateOption.WordFile:
                    fileName = untitledName + ".docx";
                    break;
                case CreateOption.ExcelFile:
                    fileName = untitledName + ".xlsx";
                    break;
                case CreateOption.PowerpointFile:
                    fileName = untitledName + ".pptx";
                    break;
                case CreateOption.CustomFile:
                    fileName = untitledName;
                    break;
                default:
                    fileName = untitledName;
                    break;
            }

            return fileName;
        }

        /// <summary>
        /// Only Files and OneDrive sources create anything. Other sources keep NA and show no
        /// toast. NoOp is reported as "already exists" and Failed as a generic failure. Any
        /// exception is reported and returns Failed.
        /// </summary>
        internal async Task<FileActionState> CreateNewFileOrFolderAsync(StorageMediaType mediaType, string relativePath, CreateOption createType)
        {
            try
            {
                var result = FileActionState.NA;
                switch (mediaType)
                {
                    case StorageMediaType.Files:
                        var folderName = GetNewFolderOrFileName(createType);
                        var forFolder = createType == CreateOption.Folder;
                        // raiseEvent is true, so a successful conventional create fires
                        // ConventionalFolderUpdated. The chosen path is discarded.
                        result = CreateNewConventionalFileOrFolder(relativePath, folderName, forFolder, true, out string _);
                        break;
                    case StorageMediaType.OneDrive:
                        folderName = GetNewFolderOrFileName(createType);
                        forFolder = createType == CreateOption.Folder;
                        result = await mainActivity.OneDriveService.CreateFileOrFolderAsync(relativePath, folderName, forFolder);
                        break;
                }

                if (result == FileActionState.NoOp)
                {
                    Utilities.ShowToast(mainActivity, Resource.String.messageFolderAlreadyExists);
                }
                else if (result == FileActionState.Failed)
                {
                    Utilities.ShowToast(mainActivity, Resource.String.actionFailed);
                }

                return result;
            }
            catch (Exception ex)
            {
                Utilities.SendEmailForBenignException(mainActivity, ex, "CreateNewFolder");
                return FileActionState.Failed;
            }
        }

        /// <summary>
        /// Runs the copy or move on the thread pool so the recursive file copy does not block the
        /// caller.
        /// </summary>
        public async Task<FileCopyResultData> MoveConventionalFileOrFolderToNewFolderAsync(string packageToMove, string newFolderPackageName, ClipboardExpectedAction expectedAction, string recommendedName)
        {
            return await Task.Run(() => MoveConventionalFileOrFolderToNewFolder(packageToMove, newFolderPackageName, expectedAction, recommendedName));
        }

        /// <summary>
        /// Copies packageToMove into the destination, then deletes the source for a Cut. The
        /// destination may be a breadcrumb and is mapped to a real path first. FinalFileName
        /// carries the destination path the copy ended up at, or whatever CopyFileOrDirectory had
        /// set when it failed.
        /// </summary>
        private FileCopyResultData MoveConventionalFileOrFolderToNewFolder(string packageToMove, string newFolderPackageName, ClipboardExpectedAction expectedAction, string recommendedName)
        {
            var file = new Java.IO.File(packageToMove);
            newFolderPackageName = ProcessFolderName(newFolderPackageName);
            // Cutting an item into its own parent would change nothing, so it stops with NoOp. A
            // Copy into the same parent goes on and receives a "_1"-style unique name.
            if (file.ParentFile.Path == newFolderPackageName)
			{
				if (expectedAction == ClipboardExpectedAction.Cut)
                {
                    Utilities.ShowToast(mainActivity, Resource.String.messageFileSelfCopy);
                    return new FileCopyResultData { FileActionState = FileActionState.NoOp };
                }
            }

			// Refuses a destination equal to or inside the source. Copying a folder into itself
			// would recurse without end, because the newly created copy shows up in the listing
			// being copied.
			if (IsDestinationASubfolder(file, newFolderPackageName))
			{
                Utilities.ShowToast(mainActivity, Resource.String.messageSelfSubfolderCopy);
                return new FileCopyResultData { FileActionState = FileActionState.NoOp };
            }

            var result = CopyFileOrDirectory(mainActivity, packageToMove, newFolderPackageName, recommendedName, out string destinatioFinalFileNameLabel);
            // The source is deleted only after a complete, successful copy, so a failed Cut leaves
            // the original in place.
            if (result && expectedAction == ClipboardExpectedAction.Cut)
            {
                DeleteConventionalFileOrFolder(packageToMove);
            }

            if (result)
            {
                return new FileCopyResultData { FileActionState = FileActionState.Succeeded, FinalFileName = destinatioFinalFileNameLabel };
            }

            return new FileCopyResultData { FileActionState = FileActionState.Failed, FinalFileName = destinatioFinalFileNameLabel };
        }

        /// <summary>
        /// Lets other code ask listeners to reload conventional folders after changes made outside
        /// this service.
        /// </summary>
        public void InvokeConventionalFolderUpdated()
        {
            ConventionalFolderUpdated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Sharing depends on the source. Desktop folder items are shared as store-page links built
        /// from package names, and only when every item is an app. Files go through the Essentials
        /// file share after checking that each one still exists. Cloud items are shared as links
        /// made by OneDriveService. Media items go out as a send-multiple intent carrying their
        /// content URIs.
        /// </summary>
        internal async Task ShareAsync(List<App> selectedFiles, StorageMediaType mediaType)
        {
            if (mediaType == StorageMediaType.FolderAppControl)
            {
                if (selectedFiles.Any(t => t.AppType != AppType.App))
                {
                    Utilities.ShowToast(mainActivity, Resource.String.messageSharingFoldersNotSupported);
                    return;
                }

                var urls = selectedFiles.Select(t => "https://play.google.com/store/apps/details?id=" + t.PackageName);
                await ShareUrlsAsync(urls);
                return;
            }

            // The count limit applies to every source except desktop folder items, which return
            // before this check.
            if (selectedFiles.Count > Constants.ShareFilesCountLimit)
            {
                var maxFilesLimitText = string.Format(mainActivity.GetString(Resource.String.messageCanNotShareMoreThanXFileAtOnce), Constants.ShareFilesCountLimit);
                Utilities.ShowToast(mainActivity, maxFilesLimitText);
                return;
            }

            if (mediaType == StorageMediaType.Files)
            {
                // Every selected path must still exist and be a regular file. One stale or folder
                // entry cancels the whole share.
                if (selectedFiles.Any(t => !checkSanityOfConventionalFileForSharing(t)))
                {
                    Utilities.ShowToast(mainActivity, Resource.String.messageSomeOfTheFilesAreNotAvailableAnymore);
                    return;
                }

                var title = mainActivity.GetString(Resource.String.folderActionSelectionContextMenuShareText);
                ShareMultipleFilesRequest shareMultipleFilesRequest = new ShareMultipleFilesRequest
                {
                    Title = title,
                    Files = selectedFiles.Select(t => new ShareFile(t.PackageName)).ToList()
                };
                await Share.RequestAsync(shareMultipleFilesRequest);
            }

            if (mediaType == StorageMediaType.OneDrive)
            {
                List<string> sharableLinks = await mainActivity.OneDriveService.CreateSharableLinksAsync(selectedFiles);
                await ShareUrlsAsync(sharableLinks);
            }
            else if (IsMediaRelatedFoldersOrFiles(mediaType))
            {
                // A single fixed MIME type per media kind is used for the whole batch.
                var sharingIntentType = GetSharingIntentType(mediaType);
                var sharingIntent = new Intent(Intent.ActionSendMultiple);
                sharingIntent.SetType(sharingIntentType);
                var fileArrayList = new List<IParcelable>();
                foreach (var file in selectedFiles)
                {
                    try
                    {
                        // For media items, PackageName holds the content URI built in
                        // GetCategoryItems. Entries that fail to parse are skipped, and nothing is
                        // sent when none remain.
                        var imageUri = Android.Net.Uri.Parse(file.PackageName);
                        fileArrayList.Add(imageUri);
                    }
                    catch { }
                }
                if (fileArrayList.Count > 0)
                {
                    sharingIntent.PutParcelableArrayListExtra(Intent.ExtraStream, fileArrayList);
                    mainActivity.StartActivity(Intent.CreateChooser(sharingIntent, "Share image using"));
                }
            }
        }

        /// <summary>
        /// Joins a localized header line and each URL into one text, one per line. For two links
        /// the text is header, newline, link one, newline, link two, newline.
        /// </summary>
        private async Task ShareUrlsAsync(IEnumerable<string> urls)
        {
            var title = mainActivity.GetString(Resource.String.folderActionSelectionContextMenuShareText);
            var subject = mainActivity.GetString(Resource.String.messageLinksToDownloadApplications) + Environment.NewLine;
            foreach (var url in urls)
            {
                subject += url + Environment.NewLine;
            }

            ShareTextRequest request = new ShareTextRequest
            {
                Text = subject,
                Title = title
            };

            await Share.RequestAsync(request);
        }

        /// <summary>
        /// Audio, images and videos get one fixed type each; any other kind gets an empty string.
        /// </summary>
        private string GetSharingIntentType(StorageMediaType mediaType)
        {
            switch (mediaType)
            {
                case StorageMediaType.Images:
                    return "image/jpeg";
                case StorageMediaType.Audio:
                    return "audio/mpeg";
                case StorageMediaType.Videos:
                    return "video/mp4";
            }

            return string.Empty;
        }

        /// <summary>
        /// For conventional items PackageName is an absolute path, so the check is existence plus
        /// being a regular file rather than a directory.
        /// </summary>
        private bool checkSanityOfConventionalFileForSharing(App selectedFile)
        {
            var file = new Java.IO.File(selectedFile.PackageName);
            return file.Exists() && file.IsFile;
        }

        /// <summary>
        /// Walks from the destination up through its parents, comparing absolute paths without
        /// regard to case. For example, with source /a/b and destination /a/b/c, the walk visits
        /// /a/b/c and then /a/b, which matches, so it returns true. It stops with false once
        /// ParentFile becomes null at the root.
        /// </summary>
        private bool IsDestinationASubfolder(Java.IO.File parentFolder, string destinationFolder)
		{
            var currentDestinationFolder = new Java.IO.File(destinationFolder);
            while (currentDestinationFolder != null)
            {
                if (string.Equals(currentDestinationFolder.AbsolutePath, parentFolder.AbsolutePath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
                currentDestinationFolder = currentDestinationFolder.ParentFile;
            }

            return false;
		}

        /// <summary>
        /// Chooses the visual for one item. A cloud-drive file first tries a drive thumbnail. A
        /// conventional file goes straight to GetFileOrFolderMetaDataAsync, which tries an image or
        /// video thumbnail. Every other FileExplorerApp tries a media-store thumbnail. Each falls
        /// back to icon metadata. A plain desktop folder is described through the FolderAppControl
        /// branch with its IsSecure flag. Anything else gets an empty FileMetadata.
        /// </summary>
        public async Task<FileMetadata> GetMetadataAsync(string packageName, DesktopApp app, FolderedAppControl appControl)
        {
            var feApp = app as FileExplorerApp;
            var metadata = new FileMetadata();
            if (feApp != null)
            {
                if (feApp.StorageMediaType == StorageMediaType.OneDrive && feApp.AppType == AppType.SystemFile)
                {
                    Drawable bitmapDrawable = await mainActivity.OneDriveService.GetThumbnailDrawableStartThreadedAsync(packageName, appControl);
                    if (bitmapDrawable != null)
                    {
                        metadata.BitmapDrawable = bitmapDrawable;
                    }
                    else
                    {
                        // SizeInBytes is narrowed to int and passed as childCount, which only the
                        // OneDrive branch of GetFileOrFolderMetaDataAsync reads.
                        metadata = await mainActivity.FileExplorerService.GetFileOrFolderMetaDataAsync(feApp.StorageMediaType, feApp.AppType, feApp.PackageName, feApp.TextIcon, false, (int)feApp.SizeInBytes);
                    }
                }
                else if (feApp.StorageMediaType == StorageMediaType.Files && feApp.AppType == AppType.SystemFile)
                {
                    metadata = await GetFileOrFolderMetaDataAsync(feApp.StorageMediaType, feApp.AppType, feApp.PackageName, feApp.TextIcon, false, (int)feApp.SizeInBytes);
                }
                else
                {
                    Drawable bitmapDrawable = GetThumbnailDrawableFromMedia(mainActivity, feApp.StorageMediaType, feApp.PackageName, feApp.FileId);
                    if (bitmapDrawable != null)
                    {
                        metadata.BitmapDrawable = bitmapDrawable;
                    }
                    else
                    {
                        metadata = await GetFileOrFolderMetaDataAsync(feApp.StorageMediaType, feApp.AppType, feApp.PackageName, feApp.TextIcon, false, (int)feApp.SizeInBytes);
                    }
                }
            }
            else if (app.AppType == AppType.Folder)
            {
                metadata = await GetFileOrFolderMetaDataAsync(StorageMediaType.FolderAppControl, app.AppType, app.PackageName, app.TextIcon, app.IsSecure);
            }
            return metadata;
        }

        /// <summary>
        /// Returns icon names, bitmaps, child counts and the IsFolder flag that views use to draw
        /// an item. Only the cloud-drive branch reads the incoming childCount, and the
        /// desktop-folder branch replaces it.
        /// </summary>
        internal async Task<FileMetadata> GetFileOrFolderMetaDataAsync(StorageMediaType mediaType, AppType appType, string filePath, string textIcon = null, bool isSecure = false, int childCount = 0)
        {
            // Task.Delay(0) returns an already completed task, so this await does not yield.
            await Task.Delay(0);
            LauncherSettings settings = mainActivity.LauncherSettings;
            switch (mediaType)
            {
                case StorageMediaType.Images:
                    // Media sources use fixed icons from settings, one for folders and one for
                    // items; no file is read.
                    string imageIcon = IsFolder(appType) ? settings.PictureFolderIcon : settings.PictureIcon;
                    return new FileMetadata { Icon = imageIcon };
                case StorageMediaType.Videos:
                    string videoIcon = IsFolder(appType) ? settings.VideoFolderIcon : settings.VideoIcon;
                    return new FileMetadata { Icon = videoIcon };
                case StorageMediaType.Audio:
                    string audioIcon = IsFolder(appType) ? settings.AudioFolderIcon : settings.AudioIcon;
                    return new FileMetadata { Icon = audioIcon };
                case StorageMediaType.Files:
                    Bitmap bitmap = null;
                    // Files and file shortcuts try a thumbnail. A plain file gets a
                    // BitmapDrawable, while a shortcut keeps the raw Bitmap. Without a thumbnail,
                    // the icon comes from settings based on the path.
                    if (appType == AppType.SystemFile || appType == AppType.SystemFileShortcut)
                    {
                        var metadata = new FileMetadata
                        {
                            IsFolder = false
                        };

                        bitmap = await GetThumbnailBitmapFromFilesAsync(mainActivity, filePath);
                        if (bitmap != null)
                        {
                            if (appType == AppType.SystemFile)
                            {
                                metadata.BitmapDrawable = new BitmapDrawable(mainActivity.Resources, bitmap);
                            }
                            else
                            {
                                metadata.Bitmap = bitmap;
                            }
                        }
                        else
                        {
                            metadata.Icon = settings.GetFileIcon(filePath);
                        }

                        return metadata;
                    }

                    int childCountFiles = 0;
                    var isFolder = true;
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        // The child count is the number of direct entries. ListFiles returns null
                        // when the path cannot be listed, and that counts as zero.
                        var files = new Java.IO.File(filePath).ListFiles();
                        childCountFiles = files == null ? 0 : files.Length;
                        // The recycle bin shows a full or empty bin drawable depending on whether
                        // it has entries, and is marked as not a folder.
                        if (appType == AppType.RecycleBinFolder)
                        {
                            var imageResId = childCountFiles > 0 ? Resource.Drawable.ic_recycle_bin_files : Resource.Drawable.ic_recycle_bin_files_empty;
                            bitmap = Utilities.ConvertDrawableToBitmap(mainActivity, mainActivity.GetDrawable(imageResId));
                            isFolder = false;
                        }
                    }
                    else
                    {
                        // An empty path is drawn with the user avatar drawable.
                        var imageResId = Resource.Drawable.user_avtar;
                        bitmap = Utilities.ConvertDrawableToBitmap(mainActivity, mainActivity.GetDrawable(imageResId));
                    }

                    // An explicit textIcon wins. Otherwise an empty folder gets the empty-folder
                    // icon, except for folder shortcuts, which always get the normal folder icon.
                    // For example, a folder with three entries and no textIcon gets FolderIcon,
                    // ChildCount 3 and IsFolder true.
                    var icon = string.IsNullOrEmpty(textIcon) ? ((childCountFiles == 0 && appType != AppType.SystemFolderShortcut) ? settings.FolderEmptyIcon : settings.FolderIcon) : textIcon;
                    // With a textIcon, any bitmap picked above is dropped and the item is not
                    // drawn as a folder.
                    if (!string.IsNullOrEmpty(textIcon))
					{
                        bitmap = null;
                        isFolder = false;
                    }
                    return new FileMetadata { Bitmap = bitmap, Icon = icon, ChildCount = childCountFiles, IsFolder = isFolder };
                case StorageMediaType.OneDrive:
                    // Cloud files are drawn from the path by settings. Folder shortcuts get the
                    // cloud folder icon. Other cloud items count as folders only when they have a
                    // path.
                    if (appType == AppType.SystemFile || appType == AppType.SystemFileShortcut)
                    {
                        string fileIcon = settings.GetFileIcon(filePath);
                        return new FileMetadata { Icon = fileIcon, IsFolder = false };
                    }
                    if (appType == AppType.SystemFolderShortcut)
                    {
                        string folderIcon = settings.OnedriveFolderIcon;
                        return new FileMetadata { Icon = folderIcon, ChildCount = childCount, IsFolder = true };
                    }
                    textIcon = string.IsNullOrEmpty(textIcon) ? settings.FolderIcon : textIcon;
                    return new FileMetadata { Icon = textIcon, ChildCount = childCount, IsFolder = !string.IsNullOrEmpty(filePath) };
                case StorageMediaType.FolderAppControl:
                    if (appType == AppType.Folder)
                    {
                        // A secure folder's contents are not counted, so it reports ChildCount 0
                        // and the LockedFolderEmpty icon. A normal folder is counted through
                        // AppService.
                        childCount = 0;
                        if (!isSecure)
                        {
                            childCount = DesktopFolderChildCount(filePath);
                            
                            string folderIcon = childCount <= 0 ? settings.FolderEmptyIcon : settings.FolderIcon;
                            return new FileMetadata { Icon = folderIcon, ChildCount = childCount, IsFolder = true };
                        }

                        string lockedFolderIcon = childCount <= 0 ? settings.LockedFolderEmpty : settings.LockedFolderIcon;
                        return new FileMetadata { Icon = lockedFolderIcon, ChildCount = childCount, IsFolder = true };
                    }

                    // System folders under the desktop source (the root entry) get the desktop
                    // folder icon.
                    if (appType == AppType.SystemFolder || appType == AppType.SystemFolderShortcut)
                    {
                        return new FileMetadata { Icon = settings.DesktopFolderIcon };
                    }

                    return new FileMetadata { };
                default:
                    return new FileMetadata { };
            }
        }

        /// <summary>
        /// Turns a path into the text shown in the breadcrumb bar; ProcessFolderName does the
        /// reverse. Media and cloud sources get the localized source name, plus "/" and the path
        /// when there is one; Images with "Camera" becomes the pictures name followed by "/Camera".
        /// For Files, a leading recycle bin path or storage root is replaced by its display name.
        /// Other paths come back unchanged.
        /// </summary>
        internal string GetBreadCrumPathForSystemFolder(StorageMediaType mediaType, string packageName)
        {
            if (IsMediaRelatedFoldersOrFiles(mediaType) || mediaType == StorageMediaType.OneDrive)
            {
                return GetFolderName(mainActivity, mediaType) + ((string.IsNullOrEmpty(packageName) ? string.Empty : "/") + packageName);
            }
            if (mediaType == StorageMediaType.Files)
            {
                var recycleBinFolderPath = mainActivity.MemoryService.RecycleBinFolderPath;
                // Only a path that starts with the recycle bin path is rewritten; the rest of the
                // path is kept. For example, the bin path followed by "/x" becomes the bin name
                // followed by "/x".
                if (packageName.IndexOf(recycleBinFolderPath) == 0)
                {
                    var subPath = packageName.Substring(recycleBinFolderPath.Length, packageName.Length - recycleBinFolderPath.Length);
                    return RecycleBinFolderName + subPath;
                }

                if (MemoryControlDataList != null)
                {
                    // The first storage in list order whose root path starts the path is used.
                    // With root "/storage/emulated/0" titled "Internal", the path
                    // "/storage/emulated/0/Download" becomes "Internal/Download".
                    var result = MemoryControlDataList.Find(t => packageName.IndexOf(t.RootFolderPath) == 0);
                    if (result != null)
                    {
                        var subPath = packageName.Substring(result.RootFolderPath.Length, packageName.Length - result.RootFolderPath.Length);
                        return result.MemoryControlTitle + subPath;
                    }
                }
            }
            else if (mediaType == StorageMediaType.FolderAppControl)
            {
                return Utilities.GetFolderAppBreadcrumPath(mainActivity, string.Empty, true);
            }

            return packageName;
        }

        /// <summary>
        /// Chooses by the MIME type of the path. Images are decoded in full and scaled to the
        /// square app icon size without filtering, so the aspect ratio is not kept, and the
        /// full-size bitmap is recycled right after. Videos get a micro thumbnail. Other types
        /// return null, and any exception (including an image that cannot be decoded) also gives
        /// null.
        /// </summary>
        internal static async Task<Bitmap> GetThumbnailBitmapFromFilesAsync(MainActivity mainActivity, string fileUri)
        {
            try
            {
                Bitmap bitmap = null;
                if (MimeHelper.GetMimeType(fileUri).Contains("image"))
                {
                    var appIconSize = mainActivity.DeviceConstants.AppDefaultSize;
                    var internalBitmap = await BitmapFactory.DecodeFileAsync(fileUri);
                    bitmap = Bitmap.CreateScaledBitmap(internalBitmap, appIconSize, appIconSize, false);
                    internalBitmap.Recycle();
                }
                if (MimeHelper.GetMimeType(fileUri).Contains("video"))
                {
                    bitmap = await ThumbnailUtils.CreateVideoThumbnailAsync(fileUri, ThumbnailKind.MicroKind);
                }
                if (MimeHelper.GetMimeType(fileUri).Contains("video"))
                {
                    bitmap = await ThumbnailUtils.CreateVideoThumbnailAsync(fileUri, ThumbnailKind.MicroKind);
                }
                return bitmap;
            }
            catch
            { }

            return null;
        }

        /// <summary>
        /// Same as GetThumbnailBitmapFromFilesAsync but wrapped for drawing with the activity's
        /// resources; null passes through.
        /// </summary>
        internal static async Task<Drawable> GetThumbnailDrawableFromFilesAsync(MainActivity mainActivity, string fileUri)
        {
            var bitmap = await GetThumbnailBitmapFromFilesAsync(mainActivity, fileUri);
            if (bitmap == null)
            {
                return null;
            }

            return new BitmapDrawable(mainActivity.Resources, bitmap);
        }

        /// <summary>
        /// Returns null for a null URI and for the Files and Audio sources. On Android Q and later,
        /// the content resolver loads a thumbnail for the parsed URI with a 640 by 480 size hint.
        /// Earlier versions look up the micro thumbnail by row id for images and videos only. Any
        /// exception gives null.
        /// </summary>
        internal static Drawable GetThumbnailDrawableFromMedia(MainActivity mainActivity, StorageMediaType mediaType, string fileUri, long fileId)
        {
            if (fileUri == null)
            {
                return null;
            }

            try
            {
                if (!(mediaType == StorageMediaType.Files || mediaType == StorageMediaType.Audio))
                {
                    Bitmap bitmap = null;
                    if ((int)Build.VERSION.SdkInt >= Constants.BuildVersionQ)
                    {
                        if (!string.IsNullOrEmpty(fileUri))
                        {
                            var uri = Android.Net.Uri.Parse(fileUri);
                            bitmap = mainActivity.ApplicationContext.ContentResolver.LoadThumbnail(uri, new Size(640, 480), null);
                        }
                    }
                    else
                    {
                        if (mediaType == StorageMediaType.Images)
                        {
                            bitmap = MediaStore.Images.Thumbnails.GetThumbnail(mainActivity.ApplicationContext.ContentResolver, fileId, ThumbnailKind.MicroKind, null);
                        }
                        else if (mediaType == StorageMediaType.Videos)
                        {
                            bitmap = MediaStore.Video.Thumbnails.GetThumbnail(mainActivity.ApplicationContext.ContentResolver, fileId, Android.Provider.VideoThumbnailKind.MicroKind, null);
                        }
                    }

                    return bitmap == null ? null : new BitmapDrawable(mainActivity.Resources, bitmap);
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Copies recursively. A file keeps its name or the recommended one, made unique. A folder
        /// is recreated under a unique name. A failure in any child copy returns false. Any
        /// exception returns false and leaves finalFileLabelName as far as it got.
        /// </summary>
        private static bool CopyFileOrDirectory(MainActivity mainActivity, string packageToMoveOrCopy, string destDirName, string recommendedName, out string finalFileLabelName)
        {
            // Starts empty so a caller sees an empty label if the source is missing or an early
            // exception occurs.
            finalFileLabelName = string.Empty;

            try
            {
                var packageToMoveOrCopyFile = new Java.IO.File(packageToMoveOrCopy);
                if (!packageToMoveOrCopyFile.Exists())
                {
                    // A vanished source is reported to the user by name before returning false.
                    var messageText = string.Format(mainActivity.GetString(Resource.String.messageFileOrFolderNotFound), packageToMoveOrCopyFile.Name);
                    Utilities.ShowToast(mainActivity, messageText);
                    return false;
                }

                if (packageToMoveOrCopyFile.IsFile)
                {
                    // Creates the destination folder when it is missing, so copying a file into a
                    // new folder path works.
                    if (!Directory.Exists(destDirName))
                    {
                        Directory.CreateDirectory(destDirName);
                    }

                    CopyFile(mainActivity, new FileInfo(packageToMoveOrCopy), destDirName, recommendedName, out finalFileLabelName);
                }
                else if (packageToMoveOrCopyFile.IsDirectory)
                {
                    // The recommended name applies only to the top-level item; the recursive calls
                    // below pass null, so children keep their own names.
                    var folderLabel = string.IsNullOrEmpty(recommendedName) ? packageToMoveOrCopyFile.Name : recommendedName;
                    var destinationDirectoryPath = GetUniqueFileOrFolderPath(destDirName, folderLabel, true);
                    // Set before the contents are copied, so on a partial failure the caller still
                    // learns where the new folder was made.
                    finalFileLabelName = destinationDirectoryPath;
                    var destinationDirectory = new Java.IO.File(destinationDirectoryPath);
                    destinationDirectory.Mkdirs();

                    // Mkdirs does not throw on failure, so the folder's existence is checked
                    // before copying into it.
                    if (!destinationDirectory.Exists())
                    {
                        return false;
                    }

                    // Listed after the destination is created; this is why the caller must keep
                    // the destination outside the source. A null listing copies nothing and still
                    // counts as success.
                    var filesInDirectory = packageToMoveOrCopyFile.ListFiles();
                    if (filesInDirectory != null)
                    {
                        foreach (var file in filesInDirectory)
                        {
                            // Stops at the first child that fails; children copied before it stay
                            // in the destination.
                            if (!CopyFileOrDirectory(mainActivity, file.AbsolutePath, destinationDirectory.AbsolutePath, null, out string _))
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch { }

            return false;
        }

        private static void CopyFile(MainActivity mainActivity, FileInfo file, string destDirName, string recommendedName, out string finalFileLabelName)
        {
            // If destination rename file if required
            var fileLabel = string.IsNullOrEmpty(recommendedName) ? file.Name : recommendedName;
            // Picks a free name first, because CopyTo with overwrite set to false throws when the
            // target exists. Any exception here propagates to CopyFileOrDirectory's catch.
            finalFileLabelName = GetUniqueFileOrFolderPath(destDirName, fileLabel, false);
            file.CopyTo(finalFileLabelName, false);

            // Since the file is now created or modified in the destination folder, scan the file as media store
            new SingleMediaScanner(mainActivity, finalFileLabelName, false).Scan();
        }

        /// <summary>
        /// Adds "_1", "_2" and so on until nothing exists at the candidate path; counting starts
        /// without a suffix. For a file, the suffix goes before the extension: with report.txt and
        /// report_1.txt present, "report.txt" yields report_2.txt. The file branch returns the full
        /// path from FileInfo, and the folder branch returns the combined path as built.
        /// </summary>
        private static string GetUniqueFileOrFolderPath(string directoryName, string fileOrFolderName, bool ForFolder)
        {
            if (!ForFolder)
            {
                var file = new FileInfo(fileOrFolderName);
                var counter = 0;
                FileInfo uniqueFilename;
                do
                {
                    var extension = file.Extension;
                    var labeFileName = string.IsNullOrEmpty(extension) ? file.Name : file.Name.Replace(extension, string.Empty);
                    uniqueFilename = new FileInfo(System.IO.Path.Combine(directoryName, labeFileName + (counter == 0 ? string.Empty : string.Format("_{0}", counter)) + extension));
                    counter++;
                } while (uniqueFilename.Exists);
                return uniqueFilename.FullName;
            }

            var index = 0;
            Java.IO.File uniqueDirecotry;
            string folderPath;
            do
            {
                folderPath = System.IO.Path.Combine(directoryName, fileOrFolderName + (index == 0 ? string.Empty : string.Format("_{0}", index)));
                index++;
                uniqueDirecotry = new Java.IO.File(folderPath);
            } while (uniqueDirecotry.Exists());
            return folderPath;
        }

        /// <summary>
        /// All three media tables use the same bucket column; other sources get null.
        /// </summary>
        private static string GetBucketDisplayNameColumn(StorageMediaType mediaType)
		{
            switch (mediaType)
            {
                case StorageMediaType.Images:
                    return "bucket_display_name";
                case StorageMediaType.Videos:
                    return "bucket_display_name";
                case StorageMediaType.Audio:
                    return "bucket_display_name";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Callers rely on positions, not names: 0 is the display name, 1 the row id, 2 the date, 3
        /// the size and 4 the bucket. Old-style audio (below Q) uses date_added and has no bucket
        /// column, so its array has only four entries. The MediaStore date_added column is in
        /// seconds, while datetaken is in milliseconds.
        /// </summary>
        private static string[] GetColumProjections(StorageMediaType mediaType)
		{
			switch (mediaType)
			{
                case StorageMediaType.Images:
                    return new string[] { "_display_name", "_id", "datetaken", "_size", "bucket_display_name" };
                case StorageMediaType.Videos:
                    return new string[] { "_display_name", "_id", "datetaken", "_size", "bucket_display_name" };
                case StorageMediaType.Audio:
                    if (IsAudioDatabaseOldStyle())
                    {
                        return new string[] { "_display_name", "_id", "date_added", "_size" };
                    }

                    return new string[] { "_display_name", "_id", "datetaken", "_size", "bucket_display_name" };
                default:
                        return null;
            }
        }

        /// <summary>
        /// The external-volume content URI of each media table; it is used both for queries and as
        /// the base of item URIs.
        /// </summary>
        private static Android.Net.Uri GetMediaFileUri(StorageMediaType mediaType)
		{
            switch (mediaType)
            {
                case StorageMediaType.Images:
                    return MediaStore.Images.Media.ExternalContentUri;
                case StorageMediaType.Videos:
                    return MediaStore.Video.Media.ExternalContentUri;
                case StorageMediaType.Audio:
                    return MediaStore.Audio.Media.ExternalContentUri;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Audio is treated as old style below Android Q; there, audio is listed flat instead of by
        /// bucket.
        /// </summary>
        public static bool IsAudioDatabaseOldStyle()
        {
            return (int)Build.VERSION.SdkInt < Constants.BuildVersionQ;
        }

        /// <summary>
        /// Localized display names for the source roots; Files and unknown types give null.
        /// </summary>
        private static string GetFolderName(MainActivity mainActivity, StorageMediaType mediaType)
		{
            switch (mediaType)
            {
                case StorageMediaType.Images:
                    return mainActivity.GetString(Resource.String.folder_pictures_name);
                case StorageMediaType.Videos:
                    return mainActivity.GetString(Resource.String.folder_videos_name);
                case StorageMediaType.Audio:
                    return mainActivity.GetString(Resource.String.folder_audio_name);
                case StorageMediaType.OneDrive:
                    return mainActivity.GetString(Resource.String.folder_onedrive_name);
                case StorageMediaType.FolderAppControl:
                    return mainActivity.GetString(Resource.String.folder_folderapp_name);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Read from resources on each access, so the name follows the current locale;
        /// ProcessFolderName compares against it exactly.
        /// </summary>
        public string RecycleBinFolderName
        { 
            get { return mainActivity.GetString(Resource.String.folder_recyclebin_name); }
        }

        private string documentsFolderName
        {
            get { return mainActivity.GetString(Resource.String.folder_documents_name); }
        }

        private string downloadFolderName
        {
            get { return mainActivity.GetString(Resource.String.folder_downloads_name); }
        }

        public string ThisPCFolderName
        {
            get { return mainActivity.GetString(Resource.String.app_this_pc); }
        }

        /// <summary>
        /// Built on first use through MemoryService. An empty result is rebuilt on every access,
        /// because the getter treats an empty list like a missing one.
        /// </summary>
        public List<MemoryControlData> MemoryControlDataList
        {
            get {
                if (memoryControlDataList == null || memoryControlDataList.Count == 0)
                {
                    memoryControlDataList = MemoryService.InitializeMemoryControls(mainActivity);
                }
                return memoryControlDataList;
            }

            // Only InitializeMemoryControls replaces the list, using the version bound to its view
            // container.
            private set { memoryControlDataList = value; }
        }

        /// <summary>
        /// The drive listing is sorted here with the same rules as local files.
        /// </summary>
        private async Task<List<DesktopApp>> GetOnedriveFolderOrFilesAsync(string filePath, FilesSortOption sortOption)
        {
            var items = await mainActivity.OneDriveService.GetDriveContentsAsync(filePath);
            return Sort(items, sortOption);
        }

        /// <summary>
        /// Lists one conventional folder. Missing write permission throws PermissionException,
        /// which the dispatcher passes on to the caller. The path may be a breadcrumb and is mapped
        /// first. A directory that cannot be listed, or storage that is not mounted, also throws
        /// PermissionException, so the caller handles both cases the same way.
        /// </summary>
        private async Task<List<DesktopApp>> GetConventionalFilesAsync(string filePath, FilesSortOption sortOption)
        {
            if (!mainActivity.PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestIdFromFileExplorer))
            {
                throw new PermissionException("PermissionDenied");
            }

            if (Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted)
            {
                Java.IO.File directory = new Java.IO.File(ProcessFolderName(filePath));
                if (directory != null && directory.IsDirectory)
                {
                    Java.IO.File[] appsInDirectory = await directory.ListFilesAsync();
                    return Convert(appsInDirectory, sortOption);
                }
            }

            throw new PermissionException("Folder does not exist");
        }

        /// <summary>
        /// Returns NA for an empty name or parent and does nothing. The new item gets a unique
        /// name, so an existing "untitled" becomes "untitled_1". A plain-text file gets placeholder
        /// text written into it. Success is judged by the item existing afterwards, and raiseEvent
        /// controls whether listeners are told.
        /// </summary>
        public FileActionState CreateNewConventionalFileOrFolder(string filePath, string newFileOrFolderName, bool folder, bool raiseEvent, out string newPath)
        {
            newPath = string.Empty;
            if (string.IsNullOrEmpty(newFileOrFolderName) || string.IsNullOrEmpty(filePath))
            {
                return FileActionState.NA;
            }

            var newFilePath = GetUniqueFileOrFolderPath(ProcessFolderName(filePath), newFileOrFolderName, folder);
            newPath = newFilePath;
            Java.IO.File newFile = new Java.IO.File(newFilePath);
            // The path was just made unique, so NoOp here needs the path to have appeared between
            // the two checks.
            if (newFile.Exists())
            {
                return FileActionState.NoOp;
            }

            if (folder)
            {
                newFile.Mkdirs();
            }
            else
            {
                newFile.CreateNewFile();

                // Only files whose MIME type is text/plain get content; other types are left
                // empty.
                if (MimeHelper.GetMimeType(newFilePath) == "text/plain")
                {
                    using (FileWriter fileWriter = new FileWriter(newFilePath))
                    using (BufferedWriter bufferedWriter = new BufferedWriter(fileWriter))
                    {
                        bufferedWriter.Write("New Text File");
                        bufferedWriter.Flush();
                    }
                }
            }

            if (newFile.Exists())
            {
                if (raiseEvent)
                {
                    ConventionalFolderUpdated?.Invoke(this, new EventArgs());
                }

                return FileActionState.Succeeded;
            }

            return FileActionState.Failed;
        }

        /// <summary>
        /// Runs ZipUtility on the item's path. On success listeners reload the folder; on failure a
        /// toast is shown and no event fires.
        /// </summary>
        internal void ZipOrUnzipFile(IAppUniqueInfo selectedFile, bool zip = true)
        {
            bool result = false;
            if (zip)
            {
                result = ZipUtility.TryZip(selectedFile.PackageName);
            }
            else
            {
                result = ZipUtility.TryUnzip(selectedFile.PackageName);
            }

            if (result)
            {
                ConventionalFolderUpdated?.Invoke(this, new EventArgs());
            }
			else
			{
                Utilities.ShowToast(mainActivity, Resource.String.couldntPerformCompression);
            }
        }

        /// <summary>
        /// Returns NA for an empty path, NoOp when the target is already gone, Succeeded when it is
        /// gone afterwards and Failed otherwise. Any exception is reported and returns Failed.
        /// </summary>
        public FileActionState DeleteConventionalFileOrFolder(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return FileActionState.NA;
                }
                var newFilePath = ProcessFolderName(filePath);
                // The directory test uses the path as passed, while the deletion below uses the
                // mapped path.
                if (new Java.IO.File(filePath).IsDirectory)
                {
                    var directoryToDelete = new DirectoryInfo(newFilePath);
                    if (!directoryToDelete.Exists)
                    {
                        return FileActionState.NoOp;
                    }

                    // The scanner is constructed with the folder's full path before the recursive
                    // delete, and scanned after it.
                    SingleMediaScanner singleMediaScanner = new SingleMediaScanner(mainActivity, directoryToDelete.FullName, true);
                    directoryToDelete.Delete(true);
                    // Refresh is needed because a FileSystemInfo caches Exists from its first
                    // read; without it, the check below would still see the folder as present.
                    directoryToDelete.Refresh();
                    singleMediaScanner.Scan();

                    if (directoryToDelete.Exists)
                    {
                        return FileActionState.Failed;
                    }

                    return FileActionState.Succeeded;
                }

                var fileToDelete = new FileInfo(newFilePath);
                if (!fileToDelete.Exists)
                {
                    return FileActionState.NoOp;
                }

                fileToDelete.Delete();
                // Same reason as for folders: Refresh updates the cached Exists so the result
                // reflects the delete.
                fileToDelete.Refresh();
                new SingleMediaScanner(mainActivity, fileToDelete.FullName, false).Scan();
                if (fileToDelete.Exists)
                {
                    return FileActionState.Failed;
                }

                return FileActionState.Succeeded;
            }
            catch(Exception ex)
            {
                Utilities.SendEmailForBenignException(mainActivity, ex, "DeleteConventionalFileOrFolder, Delete failed.");
                return FileActionState.Failed;
            }
        }

        /// <summary>
        /// True only for the three media-store sources.
        /// </summary>
        internal static bool IsMediaRelatedFoldersOrFiles(StorageMediaType media)
        {
            return media == StorageMediaType.Audio || media == StorageMediaType.Videos || media == StorageMediaType.Images;
        }

        /// <summary>
        /// The media sources plus desktop folders, which are the sources listed on the root screen.
        /// </summary>
        internal static bool AreQuickAccessFilesOrFolders(StorageMediaType media)
        {
            return media == StorageMediaType.Audio || media == StorageMediaType.Videos || media == StorageMediaType.Images || media == StorageMediaType.FolderAppControl;
        }

        internal static bool IsFolder(App app)
        {
            return IsFolder(app.AppType);
        }

        /// <summary>
        /// Four types count as folders, the recycle bin among them. Sort relies on this to put
        /// folders before files.
        /// </summary>
        public static bool IsFolder(AppType appType)
        {
            return appType == AppType.Folder || appType == AppType.SystemFolder ||
                appType == AppType.SystemFolderShortcut || appType == AppType.RecycleBinFolder;
        }

        /// <summary>
        /// The three shortcut kinds: app, file and folder shortcuts.
        /// </summary>
        internal static bool IsShortcut(AppType appType)
        {
            return appType == AppType.Shortcut || appType == AppType.SystemFileShortcut || appType == AppType.SystemFolderShortcut;
        }

        /// <summary>
        /// Replaces the lazily built storage list with the one bound to the given container, so
        /// breadcrumb mapping and the on-screen storage controls share the same entries.
        /// </summary>
        internal void InitializeMemoryControls(LinearLayout memoryControlContainer, Func<MainActivity, View, int?, Task> onClickCallback)
        {
            MemoryControlDataList = MemoryService.InitializeMemoryControls(mainActivity, memoryControlContainer, false, onClickCallback);
        }
        /// <summary>
        /// Maps a breadcrumb back to a real path, reversing GetBreadCrumPathForSystemFolder. Only
        /// the exact recycle bin name maps to the bin path. Otherwise the first storage whose title
        /// starts the text is replaced by its root path: "Internal/Download" with root
        /// "/storage/emulated/0" gives "/storage/emulated/0/Download". Text matching no title, such
        /// as an absolute path, is returned unchanged.
        /// </summary>
        private string ProcessFolderName(string breadCrumPath)
        {
            var folderName = string.Empty;
            var handled = false;

            if (breadCrumPath == RecycleBinFolderName)
            {
                return mainActivity.MemoryService.RecycleBinFolderPath;
            }

            if (MemoryControlDataList != null)
            {
                var result = MemoryControlDataList.Find(t => breadCrumPath.IndexOf(t.MemoryControlTitle) == 0);
                if (result != null)
                {
                    var remainingFolderName = breadCrumPath.Substring(result.MemoryControlTitle.Length, breadCrumPath.Length - result.MemoryControlTitle.Length);
                    folderName = result.RootFolderPath + remainingFolderName;
                    handled = true;
                }
            }
            
            if (!handled)
            {
                folderName = breadCrumPath;
            }

            return folderName;
        }

        /// <summary>
        /// Every entry starts as a SystemFolder with its absolute path as PackageName.
        /// Non-directories become SystemFile and get their size. The modified date is the Java
        /// last-modified value in milliseconds since the epoch, and a null array gives an empty
        /// list. Name records the Files source so later calls know where the item came from.
        /// </summary>
        private List<DesktopApp> Convert(Java.IO.File[] files, FilesSortOption sortOption)
        {
            var desktopApps = new List<DesktopApp>();
            if (files != null)
            {
                foreach (Java.IO.File file in files)
                {
                    var app = new FileExplorerApp
                    {
                        FileId = 1,
                        Label = file.Name,
                        PackageName = file.AbsolutePath,
                        AppType = AppType.SystemFolder,
                        Name = StorageMediaType.Files.ToString()
                    };

                    if (!file.IsDirectory)
                    {
                        app.SizeInBytes = file.Length();
                        app.AppType = AppType.SystemFile;
                    }

                    app.ModifiedDate = file.LastModified();
                    desktopApps.Add(app);
                }
            }

            return Sort(desktopApps, sortOption);
        }

        /// <summary>
        /// Every known option puts folders first (descending on a bool puts true before false),
        /// then applies the chosen key. Date and size keys come from FileExplorerApp; other items
        /// get a null key, which sorts first when ascending. An unknown option returns the same
        /// list instance unsorted, and a null list returns null.
        /// </summary>
        public static List<DesktopApp> Sort(List<DesktopApp> desktopApps, FilesSortOption sortOption)
        {
            if (desktopApps != null)
            {
                switch (sortOption)
                {
                    case FilesSortOption.NameAscending:
                        return desktopApps.OrderByDescending(t => IsFolder(t)).ThenBy(t => t.Label).ToList();
                    case FilesSortOption.NameDescending:
                        return desktopApps.OrderByDescending(t => IsFolder(t)).ThenByDescending(t => t.Label).ToList();
                    case FilesSortOption.DateAscending:
                        return desktopApps.OrderByDescending(t => IsFolder(t)).ThenBy(t => (t as FileExplorerApp)?.ModifiedDate).ToList();
                    case FilesSortOption.DateDescending:
                        return desktopApps.OrderByDescending(t => IsFolder(t)).ThenByDescending(t => (t as FileExplorerApp)?.ModifiedDate).ToList();
                    case FilesSortOption.SizeAscending:
                        return desktopApps.OrderByDescending(t => IsFolder(t)).ThenBy(t => (t as FileExplorerApp)?.SizeInBytes).ToList();
                    case FilesSortOption.SizeDescending:
                        return desktopApps.OrderByDescending(t => IsFolder(t)).ThenByDescending(t => (t as FileExplorerApp)?.SizeInBytes).ToList();
                    default:
                        return desktopApps;
                }
            }

            return null;
        }

        /// <summary>
        /// Both the storage and the media-location permission must be granted, or
        /// PermissionException is thrown.
        /// </summary>
        private async Task<List<DesktopApp>> GetFolderOrFilesAsync(StorageMediaType mediaType, string albumToShow, FilesSortOption sortOption)
        {
            if (!mainActivity.PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestIdFromFileExplorer))
            {
                throw new PermissionException("PermissionDenied");
            }

            if (IsMediaRelatedFoldersOrFiles(mediaType) && !mainActivity.PermissionsManager.CheckAccessMediaLocationPermission(PermissionsManager.AccessMediaLocationPermissionRequestIdFromFileExplorer))
            {
                throw new PermissionException("PermissionDenied");
            }

            // The query helpers call their callbacks synchronously, so the completion source is
            // already completed when its task is returned. Task.Run unwraps the inner task, so the
            // caller awaits the list itself.
            return await Task.Run<List<DesktopApp>>(() =>
            {
                var taskCompletionSource = new TaskCompletionSource<List<DesktopApp>>();
                if (string.IsNullOrEmpty(albumToShow))
                {
                    // Without an album, old-style audio has no bucket column to group by, so all
                    // tracks are listed at once. Other media list their bucket names as folders.
                    if (IsAudioDatabaseOldStyle() && mediaType == StorageMediaType.Audio)
                    {
                        GetCategoryItems(mediaType, albumToShow, sortOption, (s) => taskCompletionSource.TrySetResult(s));
                    }
                    else
                    {
                        GetCategories(mediaType, sortOption, (s) => taskCompletionSource.TrySetResult(s));
                    }
                }
                else
                {
                    GetCategoryItems(mediaType, albumToShow, sortOption, (s) => taskCompletionSource.TrySetResult(s));
                }
                return taskCompletionSource.Task;
            });
        }

        /// <summary>
        /// Queries only the bucket column and puts each non-empty value into a SortedSet, which
        /// drops duplicates and keeps them in default string order. Each bucket becomes a folder
        /// item whose PackageName is the bucket name, later passed back as albumToShow. Only
        /// NameDescending reverses the order; a null or empty cursor gives an empty list.
        /// </summary>
        private void GetCategories(StorageMediaType mediaType, FilesSortOption sortOption, Action<List<DesktopApp>> onCompleted)
        {
            List<DesktopApp> result = new List<DesktopApp>();
            var projection = GetBucketDisplayNameColumn(mediaType);
            var projections = new[] { projection };
            var uri = GetMediaFileUri(mediaType);
            ICursor cursor = mainActivity.ContentResolver.Query(uri, projections, null, null, null);
            if (cursor != null && cursor.Count > 0)
            {
                var categories = new SortedSet<string>();
                if (cursor.MoveToFirst())
                {
                    do
                    {
                        var folder = cursor.GetString(cursor.GetColumnIndex(projection));
                        if (!string.IsNullOrEmpty(folder))
                        {
                            categories.Add(folder);
                        }
                    } while (cursor.MoveToNext());
                }
                cursor.Close();

                foreach (var category in categories)
                {
                    var app = new FileExplorerApp
                    {
                        FileId = 1,
                        Label = category,
                        PackageName = category,
                        AppType = AppType.SystemFolder,
                        Name = mediaType.ToString()
                    };
                    result.Add(app);
                }

                if (sortOption == FilesSortOption.NameDescending)
                {
                    result = result.OrderByDescending(t => t.Label).ToList();
                }
            }

            onCompleted?.Invoke(result);
        }

        /// <summary>
        /// Builds the ORDER BY text from the projection positions, for example SizeDescending gives
        /// "_size DESC". An unknown option gives an empty string.
        /// </summary>
        private string OrderingParamForCategoryItems(string[] projection, FilesSortOption sortOption)
        {
            switch (sortOption)
            {
                case FilesSortOption.NameAscending:
                    return projection[0] + " ASC";
                case FilesSortOption.NameDescending:
                    return projection[0] + " DESC";
                case FilesSortOption.DateAscending:
                    return projection[2] + " ASC";
                case FilesSortOption.DateDescending:
                    return projection[2] + " DESC";
                case FilesSortOption.SizeAscending:
                    return projection[3] + " ASC";
                case FilesSortOption.SizeDescending:
                    return projection[3] + " DESC";
                default:
                    return string.Empty;
            }
        }

        private void GetCategoryItems(StorageMediaType mediaType, string albumToShow, FilesSortOption sortOption, Action<List<DesktopApp>> onCompleted)
        {
            List<DesktopApp> result = new List<DesktopApp>();
            var projections = GetColumProjections(mediaType);
            // Filters on the bucket column (position 4) only when an album is given. With no
            // album, every row of the table is returned.
            var selectionQuery = string.IsNullOrEmpty(albumToShow) ? null : projections[4] + " = ?";
            var selectionArgs = string.IsNullOrEmpty(albumToShow) ? null : new[] { albumToShow };

            var uri = GetMediaFileUri(mediaType);
            var orderQuery = OrderingParamForCategoryItems(projections, sortOption);

            ICursor cursor = mainActivity.ContentResolver.Query(uri, projections, selectionQuery, selectionArgs, orderQuery);
            if (cursor != null && cursor.Count > 0)
            {
                if (cursor.MoveToFirst())
                {
                    do
                    {
                        // The id must parse as a number. Date and size fall back to 0 when they
                        // are missing or not numeric.
                        var id = long.Parse(cursor.GetString(cursor.GetColumnIndex(projections[1])));
                        var title = cursor.GetString(cursor.GetColumnIndex(projections[0]));
                        long.TryParse(cursor.GetString(cursor.GetColumnIndex(projections[2])), out long dateModified);
                        long.TryParse(cursor.GetString(cursor.GetColumnIndex(projections[3])), out long fileSize);
                        var category = projections.Length <= 4 ? string.Empty : cursor.GetString(cursor.GetColumnIndex(projections[4]));

                        var app = new FileExplorerApp
                        {
                            FileId = id,
                            Label = title,
                            AppType = AppType.SystemFile,
                            Name = mediaType.ToString(),
                            ModifiedDate = dateModified,
                            PackageName =  ContentUris.WithAppendedId(uri, id).ToString(),
                            SizeInBytes = fileSize,
                    };

                        result.Add(app);
                    } while (cursor.MoveToNext());
                }

                cursor.Close();
            }

            onCompleted?.Invoke(result);
        }

        /// <summary>
        /// Forces the root list to be rebuilt on the next top-level listing, for example after a
        /// settings change.
        /// </summary>
        public void ResetRootLevelFolderList()
        {
            rootLevelFolders = null;
        }

        /// <summary>
        /// Built once and cached: entries for desktop folders, pictures, videos and audio (empty
        /// PackageName, icons from GetFileOrFolderMetaDataAsync), then the recycle bin, downloads
        /// and documents with their real paths. Name holds the source type so a later tap lists the
        /// right source. Name sorts return new lists, while other options return the cached list
        /// instance itself.
        /// </summary>
        private async Task<List<DesktopApp>> GetListOfRootLevelFoldersAsync(FilesSortOption sortOption)
        {
            if (rootLevelFolders == null)
            {
                var mediaTypes = new List<StorageMediaType> 
                {
                    StorageMediaType.FolderAppControl,
                    StorageMediaType.Images,
                    StorageMediaType.Videos,
                    StorageMediaType.Audio
                };

                rootLevelFolders = new List<DesktopApp>();

                foreach (var folderType in mediaTypes)
                {
                    FileMetadata metadata = await GetFileOrFolderMetaDataAsync(folderType, AppType.SystemFolder, null);
                    rootLevelFolders.Add(new FileExplorerApp
                    {
                        PackageName = string.Empty,
                        AppType = AppType.SystemFolder,
                        Name = folderType.ToString(),
                        Label = GetFolderName(mainActivity, folderType),
                        TextIcon = metadata.Icon,
                        ShortcutBitmap = metadata.Bitmap
                    });
                }

                var recycleBinPath = mainActivity.MemoryService.RecycleBinFolderPath;
                // No TextIcon is set, so the full or empty bin image is worked out from its
                // contents whenever its metadata is requested.
                rootLevelFolders.Add(new FileExplorerApp
                {
                    PackageName = recycleBinPath,
                    AppType = AppType.RecycleBinFolder,
                    Name = StorageMediaType.Files.ToString(),
                    Label = RecycleBinFolderName
                });

                var downloadFolderPath = mainActivity.MemoryService.GetDownloadFolderPath();
                rootLevelFolders.Add(new FileExplorerApp
                {
                    PackageName = downloadFolderPath,
                    AppType = AppType.SystemFolder,
                    Name = StorageMediaType.Files.ToString(),
                    Label = downloadFolderName,
                    TextIcon = mainActivity.LauncherSettings.DownloadFolderIcon
                });

                var documentsFolderPath = mainActivity.MemoryService.GetDocumentsFolderPath();
                rootLevelFolders.Add(new FileExplorerApp
                {
                    PackageName = documentsFolderPath,
                    AppType = AppType.SystemFolder,
                    Name = StorageMediaType.Files.ToString(),
                    Label = documentsFolderName,
                    TextIcon = mainActivity.LauncherSettings.DocumentsFolderIcon
                });
            }

            if (sortOption == FilesSortOption.NameAscending)
            {
                return rootLevelFolders.OrderBy(t => t.Label).ToList();
            }

            if (sortOption == FilesSortOption.NameDescending)
            {
                return rootLevelFolders.OrderByDescending(t => t.Label).ToList();
            }

            return rootLevelFolders;
        }

        /// <summary>
        /// Handlers return a Task, but the invokers in this class call through the null-conditional
        /// operator and discard the returned task, so handlers are not awaited.
        /// </summary>
        public delegate Task EventHandlerAsync(object sender, EventArgs e);

        public event EventHandlerAsync ConventionalFolderUpdated;

        /// <summary>
        /// An empty or null selection counts as success. For Files, the result is Succeeded when at
        /// least one item was deleted or already gone, and only those items lose their recycle-bin
        /// mapping. For media, success means the content resolver removed at least one row. Any
        /// other source returns Failed. A success tells listeners to reload.
        /// </summary>
        internal FileActionState DeleteFilesOrFolders(List<DesktopApp> selectedFiles, StorageMediaType mediaType, bool isRecycleBin = false)
        {
            if (selectedFiles == null || selectedFiles.Count == 0)
            {
                return FileActionState.Succeeded;
            }

            FileActionState result = FileActionState.Failed;
            if (mediaType == StorageMediaType.Files)
            {
                foreach (var selectedFile in selectedFiles)
                {
                    FileActionState actionState = DeleteConventionalFileOrFolder(selectedFile.PackageName);
                    if (actionState == FileActionState.Succeeded || actionState == FileActionState.NoOp)
                    {
                        mainActivity.RecycleBinMappingData.RemoveRecyclingMap(selectedFile.PackageName);
                        result = FileActionState.Succeeded;
                    }
                }
            }
            else if (IsMediaRelatedFoldersOrFiles(mediaType))
            {
                try
                {
                    var uri = GetMediaFileUri(mediaType);
                    // Rows are matched by display name and row id, one query per selected file,
                    // so only the selected row matches.
                    var where = "_display_name = ? AND _id = ?";
                    int count = 0;
                    foreach(var file in selectedFiles)
                    {
                        // Items that are not FileExplorerApp use id 0.
                        count += mainActivity.ContentResolver.Delete(uri, where, new[] { file.Label, ((file as FileExplorerApp)?.FileId ?? 0).ToString() });
                    }

                    if (count > 0)
                    {
                        result = FileActionState.Succeeded;
                    }
                }
                catch (Java.Lang.SecurityException securityException)
                {
                    // On Android Q and later, a recoverable error launches the system consent flow
                    // with request code 1, and this call still returns Failed. Earlier versions
                    // just return Failed.
                    Utilities.SendEmailForBenignException(mainActivity, securityException, "DeleteFilesOrFolders, Deleting Media files.");
                    if ((int)Build.VERSION.SdkInt >= Constants.BuildVersionQ)
                    {
                        if (securityException is Android.App.RecoverableSecurityException recoverableSecurityException)
                        {
                            // Signal to the activity that it needs to request permission and 
                            // try the delete again if it succeeds.
                            IntentSender intentSender = recoverableSecurityException.UserAction.ActionIntent.IntentSender;
                            mainActivity.StartIntentSenderForResult(intentSender, 1, null, ActivityFlags.None, ActivityFlags.None, 0, null);
                        }
                    }
                    else
                    {
                        result = FileActionState.Failed;
                    }
                }
                catch(Exception ex)
                {
                    Utilities.SendEmailForBenignException(mainActivity, ex, "DeleteFilesOrFolders, Deleting Media files.");
                    result = FileActionState.Failed;
                }
            }


            if (result == FileActionState.Succeeded)
            {
                ConventionalFolderUpdated?.Invoke(this, new EventArgs());
            }

            return result;
        }

        /// <summary>
        /// The new path is the mapped parent joined with the new name. It is compared with the path
        /// as passed, so renaming /sdcard/a.txt to "a.txt" is a NoOp. An existing target shows a
        /// toast and returns NoOp. Success is judged by the new path existing, since the result of
        /// RenameTo is not checked. Listeners are told to reload on every outcome except the
        /// same-name NoOp.
        /// </summary>
        internal FileActionState RenameConventionalFileOrFolder(string filePath, string newfileName)
        {
            Java.IO.File oldFile = new Java.IO.File(ProcessFolderName(filePath));
            var newfilePath = oldFile.Parent + Java.IO.File.Separator + newfileName;
            if (newfilePath == filePath)
            {
                return FileActionState.NoOp;
            }

            Java.IO.File newFile = new Java.IO.File(newfilePath);
            if (newFile.Exists()) {
                Utilities.ShowToast(mainActivity, Resource.String.messageFolderAlreadyExists);
                ConventionalFolderUpdated?.Invoke(this, new EventArgs());
                return FileActionState.NoOp;
            }

            if (oldFile.Exists())
            {
                oldFile.RenameTo(newFile);
            }

            if (newFile.Exists())
            {
                ConventionalFolderUpdated?.Invoke(this, new EventArgs());
                // Since the original file package is now renamaed in the destination folder, scan the file as media store
                new SingleMediaScanner(mainActivity, oldFile.AbsolutePath, oldFile.IsDirectory).Scan();
                new SingleMediaScanner(mainActivity, newFile.AbsolutePath, newFile.IsDirectory).Scan();

                return FileActionState.Succeeded;
            }

            ConventionalFolderUpdated?.Invoke(this, new EventArgs());
            
            Utilities.ShowToast(mainActivity, Resource.String.actionFailed);

            return FileActionState.Failed;
        }

        /// <summary>
        /// The path may be a breadcrumb, so it is mapped before Java's CanWrite check.
        /// </summary>
        public bool CanWriteToConventionFolder(string directory)
        {
            var file = new Java.IO.File(ProcessFolderName(directory));
            return file.CanWrite();
        }
    }
}
