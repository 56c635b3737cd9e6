/*
 * Gives the launcher's file explorer access to the signed-in user's OneDrive through Microsoft
 * Graph. It signs the user in with MSAL, lists folders as DesktopApp entries, and creates,
 * renames, deletes, copies and shares items. It also moves files and folders between local storage
 * and OneDrive. Most operations first await InitConnectorAsync, which checks the subscription,
 * makes sure the MSAL client exists and lazily builds a GraphServiceClient whose per-request
 * handler gets a token from GetTokenForUserAsync. Explorer paths carry the OneDrive folder name as
 * a prefix, which ProcessAndCleanPath strips before each Graph path lookup. Failures are mostly
 * caught and reported as FileActionState values, null or empty results.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Fragment.App;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.FileExplorer
{
    /// <summary>
    /// Keeps one MSAL client, one Graph client and the current account per instance; all are
    /// created lazily and then reused by every operation.
    /// </summary>
    class OneDriveService
    {
        /// <summary>
        /// Also used as the download chunk length and read buffer in DownloadIntoStreamAsync: 320 ×
        /// 1024 = 327,680 bytes, so a 1,000,000-byte file downloads as three full chunks plus one
        /// of 16,960 bytes.
        /// </summary>
        private const int MAX_SLICE_SIZE_BYTES = 320 * 1024;//320 KiB - must be a multiple of 320 KiB
        /// <summary>
        /// This is the cache's SizeLimit, and each thumbnail entry is stored with Size = 1, so at
        /// most 100 thumbnails are held at once.
        /// </summary>
        private const int MEMORY_CACHE_SIZE = 100;
        /// <summary>
        /// Upper bound on callers inside the guarded part of GetThumbnailDrawableStartThreadedAsync
        /// at the same time.
        /// </summary>
        private const int SEMAPHORE_SIZE = 5;
        /// <summary>
        /// Absolute lifetime of a cached thumbnail, counted from when it was stored, not from its
        /// last use.
        /// </summary>
        private const int CACHE_ENTRY_EXPIRY_MIN = 2;
        /// <summary>
        /// When the size limit is exceeded, the cache is compacted by this fraction, about 30 of
        /// 100 entries.
        /// </summary>
        private const double COMPACTION_RATIO = 0.3;

        // REFER: Get IDs for Application after first-run registration:
        // https://docs.microsoft.com/en-us/azure/active-directory/develop/quickstart-register-app

        private readonly MainActivity mainActivity;
        /// <summary>
        /// Created once by InitializeMsalClient; it stays null if building it threw, because that
        /// exception is swallowed.
        /// </summary>
        private IPublicClientApplication msalClient;
        /// <summary>
        /// Built on the first successful InitConnectorAsync; its authentication delegate fetches a
        /// fresh token for every Graph request.
        /// </summary>
        private GraphServiceClient graphClient;
        /// <summary>
        /// Passed to PublicClientApplicationBuilder.Create as the client ID that MSAL signs in
        /// against.
        /// </summary>
        private const string RENVAREX_MICROSOFT_APPLICATION_ID = "YOUR_MICROSOFT_APPLICATION_ID";
        /// <summary>
        /// Created with five slots; guards thumbnail fetching.
        /// </summary>
        private readonly SemaphoreSlim semaphore;
        /// <summary>
        /// Thumbnail cache keyed by the raw explorer path, before ProcessAndCleanPath is applied.
        /// </summary>
        private readonly MemoryCache memoryCache;
        /// <summary>
        /// Null means signed out. It is loaded from the MSAL cache on initialization, set by an
        /// interactive login and cleared by SignOutUserAsync. GetTokenForUserAsync and
        /// IsUserSignedIn branch on it.
        /// </summary>
        private IAccount userAccount;
        /// <summary>
        /// The same delegated scopes are requested by both the interactive and the silent token
        /// calls.
        /// </summary>
        private readonly string[] scopes = new string[] { "User.Read", "Files.ReadWrite.All" };
        /// <summary>
        /// Localized name of the OneDrive root as shown in the explorer; ProcessAndCleanPath
        /// removes it from the front of paths.
        /// </summary>
        public string OnedriveFolderName => mainActivity.GetString(Resource.String.folder_onedrive_name);

        /// <summary>
        /// Wires the activity-result hook before anything else, so an interactive login started
        /// later can complete.
        /// </summary>
        public OneDriveService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            // On Android, MSAL's interactive login returns through the activity result, so that
            // result must be forwarded to MSAL.
            this.mainActivity.ActivityResultCalled += MainActivity_ActivityResultCalled;
            this.semaphore = new SemaphoreSlim(SEMAPHORE_SIZE);
            this.memoryCache = new MemoryCache(new MemoryCacheOptions { SizeLimit = MEMORY_CACHE_SIZE, CompactionPercentage = COMPACTION_RATIO });

            // Initialization runs without being awaited; later callers await InitializeMsalClient
            // again, which does nothing once msalClient is set.
            _ = InitializeMsalClient();
        }

        private void MainActivity_ActivityResultCalled(object? sender, ActivityResultEventArgs e)
        {
            try
            {
                // Hands the request code, result code and intent data to MSAL so a pending
                // AcquireTokenInteractive can resume; any exception is ignored.
                AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(e.RequestCode, e.ResultCode, e.Data);
            }
            catch { }
        }

        /// <summary>
        /// Builds the client only while msalClient is null, so the cached account is looked up only
        /// on that first build.
        /// </summary>
        private async Task InitializeMsalClient()
        {
            try
            {
                if (msalClient is null)
                {
                    // The parent activity is supplied through a callback, so MSAL asks for it only
                    // when it needs UI.
                    msalClient = PublicClientApplicationBuilder.Create(RENVAREX_MICROSOFT_APPLICATION_ID)
                  .WithParentActivityOrWindow(() => mainActivity)
                  .Build();

                    // Takes the first account in MSAL's cache, or null if there is none, in which
                    // case the next token request goes interactive.
                    userAccount = (await msalClient.GetAccountsAsync()).FirstOrDefault();
                }
            }
            catch { }
        }

        /// <summary>
        /// Makes sure MSAL is initialized, then returns the cached account, which may be null.
        /// </summary>
        public async Task<IAccount> GetRegisteredOneDriveAccountAsync()
        {
            await InitializeMsalClient();
            return userAccount;
        }

        /// <summary>
        /// Runs its steps in order: subscription check, MSAL setup, then the Graph client. A failed
        /// check throws before any network work.
        /// </summary>
        private async Task InitConnectorAsync()
        {
            // Throws PermissionException when there is no active subscription.
            // GetDriveContentsAsync catches it to return an empty list; most other callers turn it
            // into Failed, null or empty.
            if (!mainActivity.BillingService.DoesUserHaveActiveSubscription(userInitiated: true))
                throw new Xamarin.Essentials.PermissionException("test");

            await InitializeMsalClient();

            // The Graph client is built once; later calls reuse it and its delegate, so tokens are
            // always obtained through GetTokenForUserAsync.
            if (graphClient == null)
            {
                //Create Graph Client with delegated token
                graphClient = new GraphServiceClient("https://graph.microsoft.com/v1.0",
                   new DelegateAuthenticationProvider(async (requestMessage) =>
                   {
                       // Runs before each Graph request, so an expired token is renewed silently
                       // or, if needed, interactively.
                       string token = await GetTokenForUserAsync();
                       requestMessage.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
                       return;
                   }), null);
            }
        }

        /// <summary>
        /// Chooses interactive login when no account is known and silent acquisition otherwise.
        /// </summary>
        public async Task<string> GetTokenForUserAsync()
        {
            // With no cached account, only an interactive login can produce a token.
            if (userAccount == null)
            {
                try
                {
                    // Shows MSAL's embedded web view over the main activity; the result comes back
                    // through MainActivity_ActivityResultCalled.
                    var authResult = await msalClient
                    .AcquireTokenInteractive(scopes)
                    .WithParentActivityOrWindow(mainActivity)
                    .WithUseEmbeddedWebView(true)
                    .ExecuteAsync();

                    // Storing the account makes later calls take the silent branch.
                    userAccount = authResult.Account;
                    return authResult.AccessToken;
                }

                catch
                {
                }

                // A cancelled or failed interactive login gives a null token rather than an
                // exception.
                return null;
            }
            else //Request token silently
            {
                try
                {
                    var authResult = await msalClient
                    .AcquireTokenSilent(scopes, userAccount)
                    .ExecuteAsync();

                    // Silent acquisition uses the cached or refreshed token for the stored
                    // account.
                    return authResult?.AccessToken;
                }
                catch (MsalUiRequiredException)
                {
                    // When MSAL needs user interaction, the account is removed and the method
                    // calls itself; userAccount is now null, so the second call takes the
                    // interactive branch and does not recurse again.
                    await SignOutUserAsync();
                    return await GetTokenForUserAsync();
                }
            }
        }

        /// <summary>
        /// Returns the user's default drive, or null on any failure, including a missing
        /// subscription.
        /// </summary>
        public async Task<Drive> GetOneDriveDetailsAsync()
        {
            try
            {
                await InitConnectorAsync();
                return await graphClient.Me.Drive.Request().GetAsync();
            }
            catch
            {

            }

            return null;
        }

        public async Task<Services.MemoryDetails> GetOneDriveQuotaAsync()
        {
            // Queries the quota only when signed in and subscribed, with a billing check that is
            // not user-initiated; otherwise it returns null.
            if (userAccount != null && mainActivity.BillingService.DoesUserHaveActiveSubscription(userInitiated: false))
            {
                Drive details = await GetOneDriveDetailsAsync();
                if (details != null)
                {
                    Quota quota = details.Quota;
                    // Both values are in MiB. The second is the remaining space, so
                    // ConvertToMemoryDetails receives free MiB.
                    int totalMiB = (int)(quota.Total / Constants.OneMB);
                    int remainingMiB = (int)(quota.Remaining / Constants.OneMB);
                    // Total MiB is the receiver and remaining MiB the argument.
                    return totalMiB.ConvertToMemoryDetails(remainingMiB);
                }
            }

            return null;
        }


        /// <summary>
        /// Lists the direct children of a OneDrive folder as FileExplorerApp entries.
        /// </summary>
        public async Task<List<DesktopApp>> GetDriveContentsAsync(string inputPath = "")
        {
            List<DesktopApp> fileExplorerApps = new List<DesktopApp>();

            try
            {
                await InitConnectorAsync();

                // The stripped path is reused below for child paths. For example, with a folder
                // name of "OneDrive", "OneDrive/Docs" becomes "Docs", so its children get paths
                // like "Docs/a.txt", and the root "OneDrive" gives "/a.txt".
                inputPath = ProcessAndCleanPath(inputPath);

                // An empty path resolves to the drive root through GetDriveItemRequestBuilder.
                IDriveItemChildrenCollectionPage driveItemFolders = await GetDriveItemRequestBuilder(inputPath).Children.Request().GetAsync();

                string icon = string.Empty;
                // For folders this holds the child count and for files the byte size; both end up
                // in SizeInBytes.
                long sizeOrChildCount = 0;

                foreach (DriveItem item in driveItemFolders)
                {
                    bool isFolder = item.Folder != null;
                    if (isFolder)
                    {
                        sizeOrChildCount = item.Folder.ChildCount.Value;
                        // An empty folder gets its own icon, decided by child count.
                        icon = sizeOrChildCount > 0 ? mainActivity.LauncherSettings.FolderIcon : mainActivity.LauncherSettings.FolderEmptyIcon;
                    }
                    else
                    {
                        sizeOrChildCount = item.Size.Value;
                    }

                    // Stays 0 when the service gives no modification time.
                    long modifiedDate = 0;
                    if(item.LastModifiedDateTime.HasValue)
                        modifiedDate = item.LastModifiedDateTime.Value.DateTime.DateTimeInLong();

                    // Name records the storage type so the explorer can send later actions on this
                    // entry back to this service.
                    FileExplorerApp newApp = new FileExplorerApp
                    {
                        PackageName = inputPath + "/" + item.Name,
                        Label = item.Name,
                        TextIcon = icon,
                        SizeInBytes = sizeOrChildCount,
                        ModifiedDate = modifiedDate,
                        AppType = isFolder ? AppType.SystemFolder : AppType.SystemFile,
                        Name = StorageMediaType.OneDrive.ToString(),
                    };

                    fileExplorerApps.Add(newApp);
                }
            }
            catch (ServiceException)
            {
                // Any Graph service error, such as an expired login or a missing item, is turned
                // into PermissionException for callers. Without a subscription the list is empty;
                // other errors reach the caller.
                throw new Xamarin.Essentials.PermissionException("test");
            }
            catch (Xamarin.Essentials.PermissionException)
            { }

            return fileExplorerApps;
        }

        /// <summary>
        /// Creates either a folder or a small text file in the OneDrive folder at filePath. It
        /// never overwrites an item that already exists.
        /// </summary>
        public async Task<FileActionState> CreateFileOrFolderAsync(string filePath, string newFileOrFolderName, bool folder, bool raiseEvent = true)
        {
            // Returns NA for an empty name without touching the network.
            if (string.IsNullOrEmpty(newFileOrFolderName))
                return FileActionState.NA;

            try
            {
                if (folder)
                {
                    await InitConnectorAsync();

                    // An empty filePath targets the drive root.
                    IDriveItemRequestBuilder requestBuilder = GetDriveItemRequestBuilder(filePath);

                    DriveItem driveItem = new DriveItem
                    {
                        Name = newFileOrFolderName,
                        Folder = new Folder(),
                        AdditionalData = new Dictionary<string, object>()
                        {
                                {"@microsoft.graph.conflictBehavior", "fail"}
                        }
                    };

                    // The "fail" conflict behavior makes the service reject a name that already
                    // exists instead of renaming or replacing.
                    DriveItem createdDriveItem = await requestBuilder.Children.Request().AddAsync(driveItem);

                    if (createdDriveItem != null)
                        return FileActionState.Succeeded;
                }
                else
                {
                    // A new file is created by uploading fixed text content, also with the "fail"
                    // conflict behavior.
                    return await UploadToFileAsync(filePath, newFileOrFolderName, "New Text File", "fail");
                }

            }
            catch (ServiceException ex)
            {
                // A name conflict (HTTP 409, nameAlreadyExists) gives NoOp. UploadFolderAsync
                // relies on this to keep going into an existing folder.
                if ((int)ex.StatusCode == 409 && ex.Error.Code == "nameAlreadyExists")
                    return FileActionState.NoOp;
                return FileActionState.Failed;
            }
            catch (Exception)
            {
                return FileActionState.Failed;
            }

            // Reached only when the folder call returned no created item.
            return FileActionState.NA;
        }

        /// <summary>
        /// Encodes the text as UTF-8 and uploads it through an upload session. By default it
        /// replaces an existing file.
        /// </summary>
        public async Task<FileActionState> UploadToFileAsync(string directory, string fileName, string content, string replaceBehavior = "replace")
        {
            using MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(content));
            // The memory stream is disposed only after the awaited upload completes.
            return await UploadStreamAsync(stream, directory, fileName, replaceBehavior);
        }

        /// <summary>
        /// Delete multiple selected files and/or folders
        /// </summary>
        /// <param name="selectedFiles"></param>
        /// <returns></returns>
        internal async Task<FileActionState> DeleteFilesOrFoldersAsync(List<DesktopApp> selectedFiles)
        {
            // Deletes items one at a time and stops at the first error; items deleted before it
            // stay deleted.
            try
            {
                await InitConnectorAsync();

                // Iterates over a snapshot, so changes to the caller's list during the awaits do
                // not break enumeration.
                foreach (DesktopApp item in selectedFiles.ToArray())
                {
                    //Clean the path if needed
                    string processedPath = ProcessAndCleanPath(item.PackageName);

                    //Delete items
                    await graphClient.Me.Drive.Root.ItemWithPath(processedPath).Request().DeleteAsync();
                }
            }
            catch (Exception)
            {
                // Any error, including a failed subscription check, is reported as Failed.
                return FileActionState.Failed;
            }

            return FileActionState.Succeeded;
        }

        /// <summary>
        /// Recursively clears folder contents
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        internal async Task<FileActionState> ClearFolderAsync(string folderPath)
        {
            //Get contents and delete recursively
            await InitConnectorAsync();
            // Lists the folder's children and deletes each one; deleting a child folder through
            // Graph removes its contents with it. An empty folder yields an empty list and
            // Succeeded.
            List<DesktopApp> contents = await GetDriveContentsAsync(folderPath);
            return await DeleteFilesOrFoldersAsync(selectedFiles: contents);
        }

        internal async Task OpenFileAsync(string oneDriveFilePath, string label)
        {
            try
            {
                // Opens a file through an editable anonymous link; if link creation fails, the
                // empty string is still handed to the explorer.
                string sharableUri = await CreateSharableLinkAsync(onedriveFilePath: oneDriveFilePath, readonlyLink: false);
                mainActivity.FileExplorerService.OpenFile(sharableUri, label);
            }
            catch { }
        }

        /// <summary>
        /// Downloads the whole file into memory without a progress dialog and returns it as text.
        /// </summary>
        public async Task<string> ReadFileAsync(string oneDriveFilePath)
        {
            try
            {
                using MemoryStream stream = new MemoryStream();
                if (await DownloadIntoStreamAsync(oneDriveFilePath, stream, showProgressDialog: false) == FileActionState.Succeeded)
                {
                    // Writing left the position at the end, so it must be rewound before reading.
                    stream.Position = 0;
                    using StreamReader streamReader = new StreamReader(stream);
                    return streamReader.ReadToEnd();
                }

            }
            catch { }
            // Returns the empty string on failure, which cannot be told apart from an empty file.
            return string.Empty;
        }

        /// <summary>
        /// Creates links one after another, in list order. A failed item adds an empty string, so
        /// the results line up with the input.
        /// </summary>
        internal async Task<List<string>> CreateSharableLinksAsync(List<App> selectedFiles, bool readonlyLink = true)
        {
            List<string> resultList = new List<string>();

            foreach (App item in selectedFiles.ToArray())
            {
                resultList.Add(await CreateSharableLinkAsync(onedriveFilePath: item.PackageName, readonlyLink: readonlyLink));
            }

            return resultList;
        }

        private async Task<string> CreateSharableLinkAsync(string onedriveFilePath, bool readonlyLink)
        {
            try
            {
                await InitConnectorAsync();

                //Clean the path if needed
                string processedPath = ProcessAndCleanPath(onedriveFilePath);

                // Graph link type: "view" gives read-only access, "edit" allows changes.
                string requestType = readonlyLink ? "view" : "edit";

                // Anonymous scope makes the link usable by anyone who has the URL.
                return (await graphClient.Me.Drive.Root.ItemWithPath(processedPath).CreateLink(type: requestType, scope: "anonymous").Request(null).PostAsync()).Link.WebUrl;
            }
            catch
            {

            }
            return string.Empty;
        }

        /// <summary>
        /// Renames by updating only the item's Name; any failure is swallowed and nothing is
        /// returned.
        /// </summary>
        internal async Task RenameFileOrFolderAsync(string filePath, string newFileName)
        {
            try
            {
                await InitConnectorAsync();

                DriveItem newDriveItem = new DriveItem
                {
                    Name = newFileName
                };

                //Clean the path if needed
                string processedPath = ProcessAndCleanPath(filePath);

                await graphClient.Me.Drive.Root.ItemWithPath(processedPath).Request().UpdateAsync(newDriveItem);
            }
            catch { }
        }

        /// <summary>
        /// Copies or moves an item within the same OneDrive.
        /// </summary>
        internal async Task<FileActionState> CopyOrMoveFileOrFolderAsync(string sourceFilePath, string targetFolderPath, ClipboardExpectedAction expectedAction, string newFileName)
        {
            try
            {
                // NA when there is no clipboard action, before any network work.
                if (expectedAction == ClipboardExpectedAction.None)
                    return FileActionState.NA;

                await InitConnectorAsync();

                //Clean the path if needed
                targetFolderPath = ProcessAndCleanPath(targetFolderPath);

                // Graph's copy needs the destination as an ItemReference with both the drive ID
                // and the folder's item ID.
                DriveItem targetDriveItem = await graphClient.Me.Drive.Root.ItemWithPath(targetFolderPath).Request().GetAsync();
                // If this returns null, the next line throws and the catch reports Failed.
                Drive driveInfo = await GetOneDriveDetailsAsync();
                ItemReference destinationFolderReference = new ItemReference { DriveId = driveInfo.Id, Id = targetDriveItem.Id };

                //Clean the path if needed
                sourceFilePath = ProcessAndCleanPath(sourceFilePath);

                string[] sourceFileSplits = sourceFilePath.Split("/");

                // Without a new name, the last path segment is kept; for example "Docs/a.txt"
                // keeps "a.txt".
                newFileName = string.IsNullOrEmpty(newFileName) ? sourceFileSplits[sourceFileSplits.Length - 1] : newFileName;
                string newFilePath = targetFolderPath + "/" + newFileName;

                // An existing item at the destination makes the whole operation a NoOp, with
                // nothing copied or deleted.
                bool exists = await ExistsAsync(newFilePath);
                if (exists)
                    return FileActionState.NoOp;

                // Kick off copy request
                await graphClient.Me.Drive.Root.ItemWithPath(sourceFilePath).Copy(name: newFileName, driveItemDestination: destinationFolderReference).Request(null).PostAsync();

                // Cut is carried out as the copy followed by deleting the source path.
                if (expectedAction == ClipboardExpectedAction.Cut)
                {
                    await graphClient.Me.Drive.Root.ItemWithPath(sourceFilePath).Request().DeleteAsync();
                }
                return FileActionState.Succeeded;
            }
            catch
            {
                return FileActionState.Failed;
            }

        }

        /// <summary>
        /// Sends a local clipboard item to the folder or file upload path.
        /// </summary>
        internal async Task<FileActionState> UploadFileOrFolderAsync(string sourceFilePath, string targetFolderPath, ClipboardExpectedAction expectedAction, string newFileName, bool isClipboardItemsAFolder)
        {
            if (isClipboardItemsAFolder)
                return await UploadFolderAsync(sourceFilePath, targetFolderPath, expectedAction, newFileName);
            else
                return await UploadFileAsync(sourceFilePath, targetFolderPath, expectedAction, newFileName);
        }

        /// <summary>
        /// Uploads a local folder by creating it on OneDrive, then recursing through its local
        /// children.
        /// </summary>
        private async Task<FileActionState> UploadFolderAsync(string sourceFolderPath, string targetFolderPath, ClipboardExpectedAction expectedAction, string newFolderName)
        {
            try
            {
                if (expectedAction == ClipboardExpectedAction.None)
                    return FileActionState.NA;

                string[] sourceFolderSplits = sourceFolderPath.Split("/");
                // With no name given, the folder keeps the last segment of its local path.
                newFolderName = string.IsNullOrEmpty(newFolderName) ? sourceFolderSplits[sourceFolderSplits.Length - 1] : newFolderName;

                string newFolderPath = targetFolderPath + "/" + newFolderName;
                // The result of creating the top folder, or a failed child, decides the return
                // value and whether the local source is deleted. A NoOp from an existing folder
                // still uploads the contents into it, but the source is kept.
                FileActionState fileActionState = await CreateFileOrFolderAsync(targetFolderPath, newFolderName, true, raiseEvent: false);

                // Local children come from the explorer service's regular file listing.
                List<DesktopApp> sourceFoldersAndFiles = await mainActivity.FileExplorerService.GetListOfFoldersOrFilesAsync(StorageMediaType.Files, sourceFolderPath);

                bool noChildFailed = true;
                foreach (DesktopApp sourceFolderOrFile in sourceFoldersAndFiles)
                {
                    FileActionState childState;
                    if (sourceFolderOrFile.AppType == AppType.SystemFolder)
                        childState = await UploadFolderAsync(sourceFolderOrFile.PackageName, newFolderPath, ClipboardExpectedAction.Copy, string.Empty);
                    else
                        childState = await UploadFileAsync(sourceFolderOrFile.PackageName, newFolderPath, ClipboardExpectedAction.Copy, string.Empty);
                    // Only Failed or Canceled count as child failures; NoOp, NA and EmptyFile do
                    // not.
                    if (childState == FileActionState.Failed || childState == FileActionState.Canceled)
                        noChildFailed = false;
                }

                // The local source is deleted only when the folder was newly created, every child
                // succeeded and the action was Cut.
                if (fileActionState == FileActionState.Succeeded && noChildFailed && expectedAction == ClipboardExpectedAction.Cut)
                    mainActivity.FileExplorerService.DeleteConventionalFileOrFolder(sourceFolderPath);

                // Any child failure makes the folder's result Failed; otherwise the
                // folder-creation result is returned.
                return noChildFailed ? fileActionState : FileActionState.Failed;
            }
            catch
            {
                return FileActionState.Failed;
            }
        }

        /// <summary>
        /// Uploads one local file into a OneDrive folder, replacing an existing file of the same
        /// name.
        /// </summary>
        private async Task<FileActionState> UploadFileAsync(string sourceFilePath, string targetFolderPath, ClipboardExpectedAction expectedAction, string newFileName)
        {
            try
            {
                if (expectedAction == ClipboardExpectedAction.None)
                    return FileActionState.NA;

                //Get the new file name
                string[] sourceFileSplits = sourceFilePath.Split("/");
                // With no name given, the file keeps the last segment of its local path.
                newFileName = string.IsNullOrEmpty(newFileName) ? sourceFileSplits[sourceFileSplits.Length - 1] : newFileName;
                string newFilePath = targetFolderPath + "/" + newFileName;

                FileActionState upLoadResult = FileActionState.NA;
                using (FileStream fileStream = System.IO.File.OpenRead(sourceFilePath))
                {
                    // A zero-length file is not uploaded; it returns EmptyFile, and a Cut then
                    // leaves the local file in place.
                    if (fileStream.Length > 0)
                    {
                        upLoadResult = await UploadStreamAsync(stream: fileStream, targetFolderPath: targetFolderPath, newFileName: newFileName, replaceBehavior: "replace");
                        // A failed upload returns before the Cut deletion, so the local file is
                        // kept.
                        if (upLoadResult != FileActionState.Succeeded)
                            return upLoadResult;
                    }
                    else
                        return FileActionState.EmptyFile;
                }

                // The local source is removed only after a successful upload.
                if (expectedAction == ClipboardExpectedAction.Cut)
                    mainActivity.FileExplorerService.DeleteConventionalFileOrFolder(sourceFilePath);

                return FileActionState.Succeeded;
            }
            catch
            {
                return FileActionState.Failed;
            }
        }

        /// <summary>
        /// Uploads any stream to targetFolderPath/newFileName through a Graph upload session.
        /// replaceBehavior is passed on as the conflict behavior.
        /// </summary>
        private async Task<FileActionState> UploadStreamAsync(Stream stream, string targetFolderPath, string newFileName, string replaceBehavior)
        {
            try
            {
                await InitConnectorAsync();

                //Clean the path if needed
                targetFolderPath = ProcessAndCleanPath(targetFolderPath);

                // Built after the prefix has been stripped from the folder; for example "Docs" and
                // "a.txt" give "Docs/a.txt".
                string uploadPath = targetFolderPath + "/" + newFileName;

                DriveItemUploadableProperties driveItemProperties = new DriveItemUploadableProperties
                {
                    ODataType = null,
                    AdditionalData = new Dictionary<string, object>()
                    {
                      { "@microsoft.graph.conflictBehavior", replaceBehavior }
                  }
                };

                // The upload session is created for the full target path, so the file does not
                // need to exist beforehand.
                UploadSession uploadSession = await graphClient.Me.Drive.Root.ItemWithPath(uploadPath).CreateUploadSession(driveItemProperties).Request(null).PostAsync();

                // LargeFileUploadTask sends the stream in slices of MAX_SLICE_SIZE_BYTES and
                // handles the session requests.
                LargeFileUploadTask<DriveItem> fileUploadTask = new LargeFileUploadTask<DriveItem>(uploadSession, stream, MAX_SLICE_SIZE_BYTES);

                //Prepare upload progress
                IProgress<long> progress = new Progress<long>(prog =>
                {
       
                });

                // The progress callback is empty, so no progress is reported.
                UploadResult<DriveItem> uploadResult = await fileUploadTask.UploadAsync(progress);

                if (!uploadResult.UploadSucceeded)
                {
                    return FileActionState.Failed;
                }
                else
                    return FileActionState.Succeeded;
            }
            catch (Exception)
            {
                return FileActionState.Failed;
            }
        }

        /// <summary>
        /// Sends a OneDrive clipboard item to the folder or file download path.
        /// </summary>
        internal async Task<FileActionState> DownloadFileOrFolderAsync(string sourceFilePath, string targetFolderPath, ClipboardExpectedAction expectedAction, string newFileName, bool isClipboardItemsAFolder)
        {
            if (isClipboardItemsAFolder)
                return await DownloadFolderAsync(sourceFilePath, targetFolderPath, expectedAction, newFileName);
            else
                return await DownloadFileAsync(sourceFilePath, targetFolderPath, expectedAction, newFileName);
        }

        /// <summary>
        /// Downloads a OneDrive folder by creating a local folder, then recursing through its
        /// OneDrive children.
        /// </summary>
        private async Task<FileActionState> DownloadFolderAsync(string sourceFolderPath, string targetFolderPath, ClipboardExpectedAction expectedAction, string newFolderName)
        {
            try
            {
                if (expectedAction == ClipboardExpectedAction.None)
                    return FileActionState.NA;

                string[] sourceFolderSplits = sourceFolderPath.Split("/");
                newFolderName = string.IsNullOrEmpty(newFolderName) ? sourceFolderSplits[sourceFolderSplits.Length - 1] : newFolderName;

                string newFolderPath = targetFolderPath + "/" + newFolderName;
                // The out parameter replaces the computed path with the path the explorer service
                // actually created.
                FileActionState fileActionState = mainActivity.FileExplorerService.CreateNewConventionalFileOrFolder(targetFolderPath, newFolderName, true, raiseEvent: false, out newFolderPath);

                // Also runs InitConnectorAsync, so graphClient is ready for the delete below.
                // Child paths come back without the OneDrive prefix.
                List<DesktopApp> sourceFoldersAndFiles = await GetDriveContentsAsync(sourceFolderPath);

                bool noChildFailed = true;
                foreach (DesktopApp sourceFolderOrFile in sourceFoldersAndFiles)
                {
                    FileActionState childState;
                    if (sourceFolderOrFile.AppType == AppType.SystemFolder)
                        childState = await DownloadFolderAsync(sourceFolderOrFile.PackageName, newFolderPath, ClipboardExpectedAction.Copy, string.Empty);
                    else
                        childState = await DownloadFileAsync(sourceFolderOrFile.PackageName, newFolderPath, ClipboardExpectedAction.Copy, string.Empty);
                    if (childState == FileActionState.Failed || childState == FileActionState.Canceled)
                        noChildFailed = false;
                }

                // The OneDrive folder, with its contents, is deleted only if the local folder was
                // created and no child failed.
                if (fileActionState == FileActionState.Succeeded && noChildFailed && expectedAction == ClipboardExpectedAction.Cut)
                {
                    await graphClient.Me.Drive.Root.ItemWithPath(sourceFolderPath).Request().DeleteAsync();
                }

                return noChildFailed ? fileActionState : FileActionState.Failed;
            }
            catch
            {
                return FileActionState.Failed;
            }
        }

        /// <summary>
        /// Downloads one OneDrive file to a local folder, showing a cancellable progress dialog.
        /// </summary>
        private async Task<FileActionState> DownloadFileAsync(string sourceFilePath, string targetFolderPath, ClipboardExpectedAction expectedAction, string newFileName)
        {
            // Checked before any file is created, so no local file appears for None.
            if (expectedAction == ClipboardExpectedAction.None)
                return FileActionState.NA;

            string[] sourceFileSplits = sourceFilePath.Split("/");
            newFileName = string.IsNullOrEmpty(newFileName) ? sourceFileSplits[sourceFileSplits.Length - 1] : newFileName;

            string newFilePath = targetFolderPath + "/" + newFileName;
            try
            {
                // File.Create overwrites any local file with the same name.
                FileActionState downLoadResult = FileActionState.NA;
                using FileStream fileStream = System.IO.File.Create(newFilePath);
                downLoadResult = await DownloadIntoStreamAsync(sourceFilePath, fileStream, showProgressDialog: true);

                // The OneDrive source is deleted only after a successful download on Cut; a
                // Canceled or Failed download keeps it.
                if (expectedAction == ClipboardExpectedAction.Cut && downLoadResult == FileActionState.Succeeded)
                    await graphClient.Me.Drive.Root.ItemWithPath(sourceFilePath).Request().DeleteAsync();

                return downLoadResult;
            }
            catch (Exception)
            {
                return FileActionState.Failed;
            }
        }

        /// <summary>
        /// Reads the item's pre-authenticated download URL from the metadata's additional data.
        /// </summary>
        private async Task<string> GetDownloadUrlAsync(string sourceFilePath)
        {
            await InitConnectorAsync();
            //Clean the path if needed
            sourceFilePath = ProcessAndCleanPath(sourceFilePath);
            DriveItem file = await graphClient.Me.Drive.Root.ItemWithPath(sourceFilePath).Request().GetAsync();
            file.AdditionalData.TryGetValue("@microsoft.graph.downloadUrl", out object downloadUrl);
            return downloadUrl.ToString();
        }

        /// <summary>
        /// Copies a OneDrive file into the given stream using ranged GET requests against its
        /// download URL. The stream position is left at the end.
        /// </summary>
        internal async Task<FileActionState> DownloadIntoStreamAsync(string sourceFilePath, Stream stream, bool showProgressDialog)
        {
            ProgressDialog progressDialog = null;
            try
            {
                try
                {
                    await InitConnectorAsync();

                    //Clean the path if needed
                    sourceFilePath = ProcessAndCleanPath(sourceFilePath);

                    DriveItem file = await graphClient.Me.Drive.Root.ItemWithPath(sourceFilePath).Request().GetAsync();
                    // This URL is used directly with HttpClient and carries no bearer token.
                    file.AdditionalData.TryGetValue("@microsoft.graph.downloadUrl", out object downloadUrl);

                    long fileSize = (long)file.Size;
                    int chunkSize = MAX_SLICE_SIZE_BYTES;
                    long offset = 0;
                    byte[] bytesInStream = new byte[chunkSize];
                    // Ceiling division: 700,000 bytes gives 2 full chunks plus 44,640 bytes, so 3
                    // chunks. A 0-byte file gives 0 chunks and returns Succeeded with nothing
                    // written.
                    int numberOfChunks = (int)(fileSize / chunkSize);
                    int lastChunkSize = (int)(fileSize % chunkSize);
                    if (lastChunkSize > 0)
                        numberOfChunks++;

                    bool downloadCancelRequested = false;
                    string[] sourceFileSplits = sourceFilePath.Split("/");
                    string newFileName = sourceFileSplits[sourceFileSplits.Length - 1];

                    // Cancelling only sets a flag that is checked before each chunk starts, so a
                    // chunk already in progress finishes.
                    if (showProgressDialog)
                        progressDialog = mainActivity.ShowProgressDialog(new Action(() => downloadCancelRequested = true), newFileName, Resource.String.DownloadingTitle, numberOfChunks);

                    for (int chunk = 0; chunk < numberOfChunks; chunk++)
                    {
                        if (downloadCancelRequested)
                        {
                            return FileActionState.Canceled;
                        }

                        // The dialog's maximum is numberOfChunks, so progress counts chunks
                        // started.
                        progressDialog?.UpdateProgress(chunk);

                        // Only the final chunk is shortened, to the remainder.
                        if (chunk == numberOfChunks - 1 && lastChunkSize > 0)
                        {
                            chunkSize = lastChunkSize;
                        }

                        string uri = downloadUrl.ToString();
                        HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri);
                        // Range ends are inclusive: the second chunk of a large file asks for
                        // bytes 327,680 to 655,359.
                        httpRequest.Headers.Range = new RangeHeaderValue(offset, chunkSize + offset - 1);//you can also use only 'from'

                        //read the chunk from server-side
                        HttpResponseMessage tesponse = await new HttpClient().SendAsync(httpRequest);
                        int totalRead = 0;
                        using (Stream responseStream = await tesponse.Content.ReadAsStreamAsync())
                        {
                            int bytesImStreamRead;
                            // The buffer is reused; each read is written out before the next read
                            // overwrites it.
                            while ((bytesImStreamRead = await responseStream.ReadAsync(bytesInStream.AsMemory(start: 0, length: bytesInStream.Length))) > 0)
                            {
                                //write the chunk to the target stream
                                stream.Write(bytesInStream, 0, bytesImStreamRead);
                                // The next offset advances by the bytes actually received, not by
                                // chunkSize.
                                totalRead += bytesImStreamRead;
                            }
                        }
                        //for the next chunk to download
                        offset += totalRead;
                    }
                    return FileActionState.Succeeded;
                }
                catch
                {
                    return FileActionState.Failed;
                }
            }
            finally
            {
                // Dismisses the dialog on every exit: success, cancellation or error.
                progressDialog?.Dismiss();
            }
        }

        /// <summary>
        /// Returns a thumbnail for a OneDrive path, from the cache when possible.
        /// </summary>
        public async Task<Drawable> GetThumbnailDrawableStartThreadedAsync(string inputPath, AppControlBase appControl)
        {
            // Runs before the semaphore is taken; a failed subscription check throws to the caller
            // without holding a slot.
            await InitConnectorAsync();
            await semaphore.WaitAsync();

            if (appControl != null)//if thumbnail request is from an icon
            {
                // When the icon control now shows a different path, the request is stale and
                // returns null. Each early return releases its slot first.
                if (string.IsNullOrEmpty(inputPath) || inputPath != appControl.PackageName)
                {
                    semaphore.Release();
                    return null;
                }
            }

            // The cache key is the raw path, the same key used when the entry is stored.
            object thumbnailDrawable = memoryCache.Get(inputPath);
            if (thumbnailDrawable is not null)
            {
                semaphore.Release();
                return (Drawable)thumbnailDrawable;
            }

            // The fetch runs on the thread pool; Task.Run yields a Task<Task<Drawable>>, which is
            // why it is awaited twice.
            Task<Task<Drawable>> thumbnailTask = Task.Run(async () =>
            {
                TaskCompletionSource<Drawable> tcs = new TaskCompletionSource<Drawable>();
                Drawable drawable = await GetThumbnailDrawableAsync(inputPath, appControl);
                tcs.TrySetResult(drawable);
                return tcs.Task;
            });

            try
            {
                return await await thumbnailTask;
            }
            finally
            {
                // The slot is released even if the fetch throws.
                semaphore.Release();
            }
        }

        /// <summary>
        /// Fetches the first thumbnail set for an item, decodes it and caches it.
        /// </summary>
        private async Task<Drawable> GetThumbnailDrawableAsync(string inputPath, AppControlBase appControl)
        {
            //Clean the path if needed
            string processedPath = ProcessAndCleanPath(inputPath);

            try
            {
                // The control is checked again after each network wait, because the icon may have
                // been given another path in the meantime.
                IDriveItemThumbnailsCollectionPage thumbnails = await graphClient.Me.Drive.Root.ItemWithPath(processedPath).Thumbnails.Request().GetAsync();
                if (appControl != null)//if thumbnail request is from an icon
                {
                    if (string.IsNullOrEmpty(inputPath) || inputPath != appControl.PackageName)
                    {
                        return null;
                    }
                }

                if (thumbnails is not null && thumbnails.CurrentPage is not null && thumbnails.CurrentPage.Count > 0)
                {
                    ThumbnailSet thumbnail = thumbnails.CurrentPage.FirstOrDefault();
                    // Prefers the small size and falls back to medium; both may be missing.
                    var thumb_url = thumbnail?.Small?.Url ?? thumbnail?.Medium?.Url;
                    if (appControl != null)//if thumbnail request is from an icon
                    {
                        if (string.IsNullOrEmpty(inputPath) || inputPath != appControl.PackageName)
                        {
                            return null;
                        }
                    }
                    if (thumb_url is not null)
                    {
                        // Downloads and decodes the image through a Java URL stream on the current
                        // thread-pool thread.
                        Bitmap thumbnailBitmap = BitmapFactory.DecodeStream(new Java.Net.URL(thumb_url).OpenStream());
                        BitmapDrawable thumbnailDrawable = new BitmapDrawable(mainActivity.Resources, thumbnailBitmap);
                        DateTime expireDateTime = DateTime.UtcNow.AddMinutes(CACHE_ENTRY_EXPIRY_MIN);
                        // Each entry counts as 1 toward the size limit of 100 and expires two
                        // minutes after being stored.
                        memoryCache.Set(key: inputPath, thumbnailDrawable, new MemoryCacheEntryOptions
                        {
                            AbsoluteExpiration = expireDateTime,
                            Size = 1
                        });
                        return thumbnailDrawable;
                    }
                }
            }
            catch (Exception)
            { }
            // Missing thumbnails and any error both give null, which is not cached, so the next
            // request tries again.
            return null;
        }

        /// <summary>
        /// Removes the account from MSAL's cache and clears userAccount, so the next token request
        /// goes interactive. The Graph client itself is kept.
        /// </summary>
        public async Task SignOutUserAsync()
        {
            if (userAccount != null)
            {
                await msalClient.RemoveAsync(userAccount);
                userAccount = null;
            }
        }

        private IDriveItemRequestBuilder GetDriveItemRequestBuilder(string filePath)
        {
            filePath = ProcessAndCleanPath(filePath);

            // An empty path maps to the drive root, because ItemWithPath needs a non-empty path.
            return string.IsNullOrEmpty(filePath) ? graphClient.Me.Drive.Root : graphClient.Me.Drive.Root.ItemWithPath(filePath);
        }

        /// <summary>
        /// Strips the explorer's OneDrive folder name and the slash after it, then turns each "//"
        /// into "/". With a folder name of "OneDrive", "OneDrive/Docs/a.txt" becomes "Docs/a.txt";
        /// Math.Min keeps a bare "OneDrive" from indexing past its end, giving "".
        /// </summary>
        private string ProcessAndCleanPath(string inputPath)
        {
            //Clean the path if needed
            string OneDriveFolderName = this.OnedriveFolderName;
            if (inputPath.StartsWith(OneDriveFolderName))
                inputPath = inputPath.Substring(Math.Min(inputPath.Length, OneDriveFolderName.Length + 1));

            return inputPath.Replace("//", "/");
        }

        /// <summary>
        /// The path is not cleaned here, so callers pass an already-stripped path. Any failure,
        /// including a missing item, gives false.
        /// </summary>
        public async Task<bool> ExistsAsync(string itemPath)
        {
            try
            {
                await InitConnectorAsync();

                var item = await graphClient.Me.Drive.Root.ItemWithPath(itemPath).Request().GetAsync();

                if (item is not null)
                    return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Reflects only the cached account; it does not check whether a token can still be
        /// obtained.
        /// </summary>
        internal bool IsUserSignedIn() => userAccount is not null;
    }
}
