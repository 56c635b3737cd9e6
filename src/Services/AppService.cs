/*
 * Keeps the launcher's in-memory app model: launchable activities across the user's profiles plus
 * hidden, tiled, taskbar-pinned, recently used, freshly installed and desktop lists, all rebuilt
 * together by LoadApps from the package manager and LocalStorageService. Entries are keyed by
 * package name plus optional activity name and compared through FindUniqueItem, where an empty
 * name on either side matches any activity. Mutating methods edit a list, save it and raise an
 * event for views, and getters rerun LoadApps when their list is null. MainActivity's activity
 * results drive the widget and shortcut flows, and secure desktop folders hide their direct
 * children from the Unsecured getters through a cache.
 */
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Views;
using AndroidX.Core.Content;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Java.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Widgets;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    /// <summary>
    /// Lists are plain mutable fields and the getters hand out the live List objects, so a caller
    /// that edits a returned list changes the service's state without saving it or raising any
    /// event.
    /// </summary>
    public class AppService
    {
        #region Hidden app functions

        /// <summary>
        /// Starts the system uninstall screen for one package. The stored identity goes through
        /// ParsePackageNameForDualApps, with both out values discarded, before it forms the
        /// package: URI, and ExtraReturnResult asks the system to report the outcome back as an
        /// activity result.
        /// </summary>
        internal void UninstallApp(string packageName)
        {
            packageName = Utilities.ParsePackageNameForDualApps(packageName, out _, out _);
            Intent uninstallIntent = new Intent(Intent.ActionUninstallPackage);
            uninstallIntent.SetData(Android.Net.Uri.Parse("package:" + packageName));
            uninstallIntent.PutExtra(Intent.ExtraReturnResult, true);
            this.mainActivity.TryStartActivity(uninstallIntent, null, "AppService.UninstallApp: " + packageName, true);
        }

        /// <summary>
        /// Call this to remove uninstalled app from app lists and this is called from the UninstallReceiver
        /// </summary>
        /// <param name="package"></param>
        internal void AppUnstalled(string package)
        {
            // freshlyInstalledApps is created lazily here, in AppInstalled and in
            // GetFreshlyInstalledApps, so it stays null until one of them runs.
            if (this.freshlyInstalledApps == null)
            {
                this.freshlyInstalledApps = new List<App>();
            }

            // Only the first entry with that exact package string is removed, and activity names
            // play no part in the match.
            App match = this.freshlyInstalledApps.Find(item =>
                item.PackageName == package);

            if (match != null)
            {
                this.freshlyInstalledApps.Remove(match);
            }

            // The async event is fired without awaiting; OnAppUninstalled then prunes desktop
            // entries and raises AppUninstalled.
            this.AppsRemovedOrAddedAsync?.Invoke(this, new EventArgs());

            this.OnAppUninstalled(package);
        }
        #endregion // Hidden app functions

        /// <summary>
        /// Events with Async in their name use Task-returning delegates, but every raise in this
        /// class uses ?.Invoke without awaiting, so the raising method carries on before handlers
        /// complete.
        /// </summary>
        public event AppListEventHandlerAsync DesktopAppsAddedAsync;
        public event AppUniqueInfoListEventHandlerAsync DesktopAppsRemovedAsync;
        public event AppUniqueInfoEventHandler RequestToHighlightDesktopApp;
        public event AppListEventHandler AppsTiled;
        public event AppListEventHandler AppsPinned;
        public event DesktopAppListEventHandler DesktopFoldersOrShortcutsDeleted;
        public event EventHandlerAsync AppsRemovedOrAddedAsync;
        public event EventHandler HiddenAppsStatusChanged;
        public event AppPackageEventHandler AppUninstalled;
        public event EventHandler TiledAppsChanged;
        public event EventHandler PinnedAppsChanged;
        public event EventHandler RecentlyUsedAppsChanged;
        public event EventHandler AppLabelChanged;
        public event FolderSecurityEventHandler FolderSecurityChanged;
        public event AppUniqueInfoEventHandlerAsync DesktopAppChangedAsync;

        /// <summary>
        /// File-type entries whose PackageName is a web address. The constructor copies package,
        /// label and type from these three into new default entries under the Welcome folder, so
        /// changing these fields after construction does not alter the defaults.
        /// </summary>
        public DesktopApp IntroductionDesktopApp = new DesktopApp()
        {
            PackageName = "https://videos.example/introduction",
            Label = "Introduction",
            AppType = AppType.File
        };
        public DesktopApp FolderSecurityDesktopApp = new DesktopApp()
        {
            PackageName = "https://videos.example/folder-security",
            Label = "Folder security",
            AppType = AppType.File
        };
        public DesktopApp KeyboardMouseSupportDesktopApp = new DesktopApp()
        {
            PackageName = "https://videos.example/keyboard-mouse-support",
            Label = "Keyboard & Mouse support",
            AppType = AppType.File
        };
        /// <summary>
        /// Index-aligned with MicrosoftAppsToInstall: entry i of that array is built from element i
        /// here, and DesktopAppsProcessing pairs a placeholder with its real package by that same
        /// index. Reordering one array without the other breaks the pairing.
        /// </summary>
        public string[] MicrosoftAppPackages = new string[] {
            "com.microsoft.office.word",
            "com.microsoft.office.excel",
            "com.microsoft.office.powerpoint",
            "com.microsoft.office.outlook",
            "com.microsoft.office.onenote"};

        /// <summary>
        /// Maps each profile's serial number from UserManager.GetSerialNumberForUser to its
        /// UserHandle. LoadApps replaces the whole dictionary on every call.
        /// </summary>
        public Dictionary<long, UserHandle> UserHandleDictionary { get; private set; }

        private LocalStorageService LocalStorageService { get; set; }

        /// <summary>
        /// Identity of the This PC desktop entry; DesktopAppsProcessing also compares stored
        /// entries against it to see whether storage already holds that entry.
        /// </summary>
        public const string ThisPCPackageName = "{F67CAE96-D637-4048-819C-34C51DED1E9F}";

        /// <summary>
        /// Serves as the PackageName of a default folder and as the ParentId of its contents.
        /// MoveAppsToNewFolder accepts a folder id only when Guid.TryParse succeeds, which this
        /// braced form does.
        /// </summary>
        private const string WelcomeFolderPackageName = "{012DBD98-648F-446D-B4DE-2713FD3A0766}";

        private const string MicrosoftFolderPackageName = "{B0B9C0A8-EC51-459F-9BA3-38A1168C627F}";

        /// <summary>
        /// Request codes matched in MainActivity_ActivityResultCalled; each must stay distinct from
        /// the others and from ActivityRequestCodes.REQUEST_BIND_APPWIDGET, since they share one
        /// switch.
        /// </summary>
        private const int WidgetPickRequestCode = 600;

        private const int ShortcutPickRequestCode = 700;

        private const int ShortcutConfigureRequestCode = 800;

        private const int WidgetConfigureRequestCode = 900;

        /// <summary>
        /// Desktop layout used when storage has no saved desktop. LoadApps then hands this very
        /// list to DesktopAppsProcessing, and the matching loop writes labels and activity info
        /// into its App entries in place.
        /// </summary>
        private readonly List<DesktopApp> defaultDesktopApps;

        private readonly MainActivity mainActivity;

        public DesktopApp[] MicrosoftAppsToInstall { get; }

        /// <summary>
        /// Identities of hidden apps, including the ':serial' suffix for other profiles; reloaded
        /// from storage in LoadApps and written back on every hide or unhide.
        /// </summary>
        private HashSet<string> hiddenAppPackages;

        /// <summary>
        /// Resolved App objects for hidden identities. HideApp and UnhideApp don't edit it; it
        /// changes only when LoadApps next runs.
        /// </summary>
        private List<App> hiddenApps;

        private PackageManager packageManager;

        /// <summary>
        /// Every non-hidden launcher activity across profiles, sorted by label at the end of
        /// LoadApps. Setting it to null makes the next GetAllInstalledApps rebuild every list.
        /// </summary>
        private List<App> allInstalledApps;

        /// <summary>
        /// Flat list of desktop items of every type; folder contents stay in this list and are
        /// linked to their folder only through ParentId.
        /// </summary>
        private List<DesktopApp> desktopApps;

        /// <summary>
        /// Display order of tiles and pins is their list position: LoadApps sorts by SortRank, and
        /// later edits reorder the list itself before it is saved.
        /// </summary>
        private List<App> tiledApps;

        private List<App> pinnedApps;

        private List<App> recentlyUsedApps;

        /// <summary>
        /// Holds the same App objects as allInstalledApps, recorded by AppInstalled and emptied by
        /// ClearFreshlyInstalledApps; nothing in this class persists it.
        /// </summary>
        private List<App> freshlyInstalledApps;

        /// <summary>
        /// Cache of desktop items whose ParentId is a secure folder, built on first use by
        /// GetSecuredAppPackages and set back to null by ResetSecureAppsList.
        /// </summary>
        private IEnumerable<IAppUniqueInfo> securedAppPackages;

        public int DesktopCount { get; set; }

        /// <summary>
        /// Kept as fields so DesktopAppsProcessing can add these same instances for storage written
        /// before each shortcut existed.
        /// </summary>
        private readonly DesktopApp thisPCDesktopApp;

        private readonly DesktopApp recycleBinDesktopApp;

        /// <summary>
        /// Custom labels and icon packs, loaded from storage once and then shared; every edit saves
        /// the whole object back.
        /// </summary>
        private AppsCustomMetadata appsCustomMetadata;

        /// <summary>
        /// Records a just-installed package only when an App with exactly that identity already
        /// sits in allInstalledApps, so nothing is recorded for a package that list doesn't yet
        /// hold, and a package already recorded is not added twice. AppsRemovedOrAddedAsync is
        /// raised in every case.
        /// </summary>
        internal void AppInstalled(string package)
        {
            if (this.freshlyInstalledApps == null)
            {
                this.freshlyInstalledApps = new List<App>();
            }

            var matchedItemInAll = this.allInstalledApps.Find(t =>
                t.PackageName == package);
                
            var matchedItemInFresh = this.freshlyInstalledApps.Find(t =>
                t.PackageName == package);

            if (matchedItemInAll != null && matchedItemInFresh == null)
            {
                this.freshlyInstalledApps.Add(matchedItemInAll);
            }

            this.AppsRemovedOrAddedAsync?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Empties the list in place, so a list obtained earlier from GetFreshlyInstalledApps sees
        /// the change.
        /// </summary>
        internal void ClearFreshlyInstalledApps()
        {
            this.freshlyInstalledApps.Clear();
        }

        /// <summary>
        /// Fallback tile list when storage holds none. Several entries cover the same role under
        /// different vendors' package names; LoadApps keeps an App-type tile only when a matching
        /// activity is installed, so absent packages drop out.
        /// </summary>
        private readonly List<App> defaultTiledApps = new List<App>
        {
            new App() { PackageName = "com.android.vending", AppType = AppType.App },
            new App() { PackageName = "com.whatsapp", AppType = AppType.App },
            new App() { PackageName = "com.android.camera", AppType = AppType.App },
            new App() { PackageName = "com.android.camera2", AppType = AppType.App },
            new App() { PackageName = "com.sec.android.app.camera", AppType = AppType.App },
            new App() { PackageName = "com.android.dialer", AppType = AppType.App },
            new App() { PackageName = "com.google.android.dialer", AppType = AppType.App },
            new App() { PackageName = "com.samsung.android.dialer", AppType = AppType.App },
            new App() { PackageName = "com.android.mms", AppType = AppType.App },
            new App() { PackageName = "com.google.android.apps.messaging", AppType = AppType.App },
            new App() { PackageName = "com.samsung.android.messaging", AppType = AppType.App },
        };

        /// <summary>
        /// Desktop cleanup runs before AppUninstalled is raised, so handlers see the pruned desktop
        /// list.
        /// </summary>
        private void OnAppUninstalled(string packageName)
        {
            RemoveShortcutsFromDesktopFolder(new List<string> { packageName });
            this.AppUninstalled?.Invoke(this, new AppPackageEventArgs(packageName));
        }

        /// <summary>
        /// A null or empty identity counts as not hidden, so Contains never receives null.
        /// </summary>
        public bool IsCurrentAppHidden(string appPackage)
        {
            return !string.IsNullOrEmpty(appPackage) && this.hiddenAppPackages.Contains(appPackage);
        }

        public void HideApp(string appPackage)
        {
            // Adding an identity that is already hidden leaves the set unchanged, but the save and
            // every event in OnHiddenAppStatusChanged still run.
            this.hiddenAppPackages.Add(appPackage);
            this.OnHiddenAppStatusChanged(appPackage, true);
        }

        public void UnhideApp(string appPackage)
        {
            // Removing an identity that isn't hidden is a no-op on the set, yet the save and
            // events still run.
            this.hiddenAppPackages.Remove(appPackage);
            this.OnHiddenAppStatusChanged(appPackage, false);
        }

        /// <summary>
        /// Persists the whole set, then drops allInstalledApps so the next GetAllInstalledApps call
        /// reruns LoadApps and the change shows up in every list.
        /// </summary>
        private void OnHiddenAppStatusChanged(string package, bool hidden)
        {
            this.mainActivity.LocalStorageService.SaveHiddenAppsToStorage(this.hiddenAppPackages);
            //We need reinitialize this value
            this.allInstalledApps = null;
            this.HiddenAppsStatusChanged?.Invoke(this, new EventArgs());
            // Hiding reuses AppUninstalled, so handlers of that event treat a hidden app as gone;
            // unhiding raises only HiddenAppsStatusChanged.
            if (hidden)
            {
                this.AppUninstalled?.Invoke(this, new AppPackageEventArgs(package));
            }
            this.mainActivity.NotificationDataList.InvokeNotificationDataListChangedEvent(new List<string> { package });
        }

        /// <summary>
        /// Order matters here: the two system entries read FileExplorerService and MemoryService
        /// from mainActivity, so those must already exist, and defaultDesktopApps must be complete
        /// before LoadApps, which may fall back to it and whose DesktopAppsProcessing reads
        /// thisPCDesktopApp and recycleBinDesktopApp.
        /// </summary>
        public AppService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            this.LocalStorageService = this.mainActivity.LocalStorageService;
            // Created before LoadApps, which clears this list rather than replacing it.
            hiddenApps = new List<App>();

            // The icon is rendered to a bitmap once here, so the same Bitmap object goes with this
            // entry wherever it is placed.
            this.thisPCDesktopApp = new DesktopApp()
            {
                PackageName = ThisPCPackageName,
                Label = this.mainActivity.FileExplorerService.ThisPCFolderName,
                AppType = AppType.SystemFolderShortcut,
                ShortcutBitmap = Utilities.ConvertDrawableToBitmap(this.mainActivity, this.mainActivity.GetDrawable(Resource.Drawable.this_pc_thumb)),
                GridX = 0,
                GridY = 0
            };
            // PackageName is the recycle bin's folder path, and Name holds the Files storage media
            // type as text, which LoadIcon and GetTextIconAsync turn back into a StorageMediaType
            // to choose how to fetch an icon.
            this.recycleBinDesktopApp = new DesktopApp()
            {
                PackageName = this.mainActivity.MemoryService.RecycleBinFolderPath,
                Label = this.mainActivity.FileExplorerService.RecycleBinFolderName,
                AppType = AppType.SystemFolderShortcut,
                Name = StorageMediaType.Files.ToString(),
                GridX = 1,
                GridY = 0
            };
            // Placeholders that open the store details page for packages not yet installed;
            // element i embeds MicrosoftAppPackages[i] as the page's id parameter.
            this.MicrosoftAppsToInstall = new DesktopApp[]
            {
                new DesktopApp()
                {
                    PackageName = $"https://play.google.com/store/apps/details?id={MicrosoftAppPackages[0]}",
                    Label = "Install Word",
                    AppType = AppType.File
                },
                new DesktopApp()
                {
                    PackageName = $"https://play.google.com/store/apps/details?id={MicrosoftAppPackages[1]}",
                    Label = "Install Excel",
                    AppType = AppType.File
                },
                new DesktopApp()
                {
                    PackageName = $"https://play.google.com/store/apps/details?id={MicrosoftAppPackages[2]}",
                    Label = "Install PowerPoint",
                    AppType = AppType.File
                },
                new DesktopApp()
                {
                    PackageName = $"https://play.google.com/store/apps/details?id={MicrosoftAppPackages[3]}",
                    Label = "Install Outlook",
                    AppType = AppType.File
                },
                new DesktopApp()
                {
                    PackageName = $"https://play.google.com/store/apps/details?id={MicrosoftAppPackages[4]}",
                    Label = "Install OneNote",
                    AppType = AppType.File
                }
            };
            // Default desktop: row 0 holds This PC and Recycle Bin, row 1 three app entries, row 2
            // two folders. The three welcome entries have no grid position because ParentId places
            // them inside the Welcome folder.
            this.defaultDesktopApps = new List<DesktopApp>
            {
                this.thisPCDesktopApp,
                this.recycleBinDesktopApp,
                new DesktopApp() { PackageName = "com.android.chrome", AppType = AppType.App, GridX = 0, GridY = 1 },
                new DesktopApp() { PackageName = "com.android.settings", AppType = AppType.App, GridX = 1, GridY = 1 },
                new DesktopApp() { PackageName = "com.android.vending", AppType = AppType.App, GridX = 2, GridY = 1 },
                new DesktopApp() { ParentId = AppService.WelcomeFolderPackageName, PackageName = IntroductionDesktopApp.PackageName, Label = IntroductionDesktopApp.Label, AppType = IntroductionDesktopApp.AppType },
                new DesktopApp() { ParentId = AppService.WelcomeFolderPackageName, PackageName = FolderSecurityDesktopApp.PackageName, Label = FolderSecurityDesktopApp.Label, AppType = FolderSecurityDesktopApp.AppType },
                new DesktopApp() { ParentId = AppService.WelcomeFolderPackageName, PackageName = KeyboardMouseSupportDesktopApp.PackageName, Label = KeyboardMouseSupportDesktopApp.Label, AppType = KeyboardMouseSupportDesktopApp.AppType },
                new DesktopApp() { GridX = 0, GridY = 2, Label = "Microsoft Office", PackageName = AppService.MicrosoftFolderPackageName, AppType = AppType.Folder },
                new DesktopApp() { GridX = 1, GridY = 2, Label = "Welcome", PackageName = AppService.WelcomeFolderPackageName, AppType = AppType.Folder },
            };
            // The same DesktopApp instances held in MicrosoftAppsToInstall get their ParentId set
            // and join the defaults, so those placeholders sit inside the folder identified by
            // MicrosoftFolderPackageName.
            foreach (var microsoftApp in MicrosoftAppsToInstall)
            {
                microsoftApp.ParentId = AppService.MicrosoftFolderPackageName;
                this.defaultDesktopApps.Add(microsoftApp);
            }
            // Subscribed before LoadApps; neither handler is removed anywhere in this class.
            this.mainActivity.ActivityResultCalled += this.MainActivity_ActivityResultCalled;
            this.mainActivity.NotificationDataList.NotificationDataChangedAsync += UpdateCorrespondingFolderBadgeCountOnAppNotificationDataChangedAsync;
            this.LoadApps();
        }

        /// <summary>
        /// Replaces every list with a new empty one instead of clearing it, so lists handed out
        /// earlier by the getters keep their old contents and no longer track the service.
        /// hiddenApps is not replaced here.
        /// </summary>
        private void InitializeAppsList()
        {
            this.UserHandleDictionary = new Dictionary<long, UserHandle>();
            this.allInstalledApps = new List<App>();
            this.desktopApps = new List<DesktopApp>();
            this.tiledApps = new List<App>();
            this.pinnedApps = new List<App>();
            this.recentlyUsedApps = new List<App>();
        }

        /// <summary>
        /// Rebuilds every list from the package manager and storage. Stored tiles, pins, recents
        /// and desktop entries are matched against each installed activity and refreshed in place
        /// with the live label, identity, name and LauncherActivityInfo; App-type entries whose
        /// activity is missing or hidden are left out, while folders, shortcuts and widgets are
        /// carried over afterwards. Any in-memory change not yet saved is replaced by the stored
        /// version.
        /// </summary>
        public void LoadApps()
        {
            this.InitializeAppsList();
            this.packageManager = this.mainActivity.PackageManager;
            Intent intent = new Intent(Intent.ActionMain, null);
            intent.AddCategory(Intent.CategoryLauncher);
            this.packageManager.QueryIntentActivities(intent, default(PackageInfoFlags));

            //GET LOADED TILED APPS
            IEnumerable<App> loadedTiledApps = LocalStorageService.LoadTiledAppsFromStorage() ?? this.defaultTiledApps;

            // Loaded before the scan because each activity is routed to hiddenApps or the visible
            // lists by this set.
            this.hiddenAppPackages = this.LocalStorageService.GetHiddenAppsFromStorage();

            IEnumerable<App> loadedPinnedApps = this.LocalStorageService.LoadPinnedAppsFromStorage() ?? new List<App>();

            //GET LOADED DESKTOP APPS
            var initialDesktopApps = this.LocalStorageService.LoadDesktopAppsFromStorage();

            //GET LOADED RECENTLY USED APPS
            var loadedRecentlyUsedApps = this.LocalStorageService.LoadRecentlyUsedAppsFromStorage() ?? new List<App>();
            
            //FETCH ALL INSTALLED APPS
            AppsCustomMetadata appsCustomMetadata = this.GetAppsCustomMetadata();
            // Without a saved desktop the defaults are used, and the matching loop below then
            // edits those default entries themselves.
            if (initialDesktopApps == null)
            {
                initialDesktopApps = this.defaultDesktopApps;
            }

            // Cleared rather than replaced, so the list from GetAllHiddenApps stays the same
            // object across reloads.
            this.hiddenApps.Clear();

            // If either system service is unavailable the scan is skipped, and the lists hold only
            // non-App entries carried over from storage plus the desktop additions of
            // DesktopAppsProcessing.
            var userManager = (UserManager)this.mainActivity.GetSystemService(Context.UserService);
            var launcher = (LauncherApps)this.mainActivity.GetSystemService(Context.LauncherAppsService);
            
            #region get apps across workspaces
            
            if (userManager != null)
            {
                // The caller's own profile is recognised by comparing serial numbers, because its
                // apps keep a bare package name as identity.
                UserHandle primaryUser = Process.MyUserHandle();
                long primaryUserId = userManager.GetSerialNumberForUser(primaryUser);

                // Retrieve from all profiles(work)
                foreach (UserHandle user in userManager.UserProfiles)
                {
                    long userId = userManager.GetSerialNumberForUser(user);
                    bool isPrimaryUser = primaryUserId == userId;
                    // The dictionary starts empty on each LoadApps, so each profile serial is
                    // added once per reload.
                    UserHandleDictionary.Add(userId, user);

                    if (launcher != null)
                    {
                        foreach (LauncherActivityInfo appInfo in launcher.GetActivityList(null, user))
                        {
                            ApplicationInfo appInfoApp = appInfo.ApplicationInfo;

                            // Apps in other profiles carry the serial after a colon:
                            // com.example.mail in a profile with serial 10 becomes
                            // com.example.mail:10, so the same package in two profiles yields two
                            // distinct identities everywhere this value is compared.
                            var identity = isPrimaryUser ? appInfoApp.PackageName :  appInfoApp.PackageName + ':' + userId;

                            var activityName = appInfo.Name;
                            AppUniqueInfo appUniqueInfo = new AppUniqueInfo(identity, activityName);
                            // A stored custom label wins over the activity's own label, and the
                            // metadata is also handed this identity's LauncherActivityInfo.
                            string appLabel = appsCustomMetadata.GetLabel(appUniqueInfo, appInfo.Label);
                            appsCustomMetadata.SetLauncherActivityInfo(appUniqueInfo, appInfo);
                            App appItem = new App()
                            {
                                PackageName = identity,
                                Name = activityName,
                                Label = appLabel,
                                LauncherActivityInfo = appInfo
                            };

                            // Hidden identities go only to hiddenApps and are never matched
                            // against the stored desktop, tile, pin or recent lists, so for this
                            // load they are absent from all of them.
                            if (this.hiddenAppPackages.Contains(identity))
                            {
                                this.hiddenApps.Add(appItem);
                            }
                            else
                            {
                                this.allInstalledApps.Add(appItem);

                                // FindUniqueItem lets a stored entry with no activity name match
                                // the first activity of its package seen here; copying Name onto
                                // it then stops a second activity of that package from matching
                                // the same entry.
                                var currentMatchedDesktopApp = FindUniqueItem(initialDesktopApps, appUniqueInfo);
                                if (currentMatchedDesktopApp != null)
                                {
                                    currentMatchedDesktopApp.Label = appItem.Label;
                                    currentMatchedDesktopApp.PackageName = appItem.PackageName;
                                    currentMatchedDesktopApp.Name = appItem.Name;
                                    currentMatchedDesktopApp.LauncherActivityInfo = appItem.LauncherActivityInfo;
                                    this.desktopApps.Add(currentMatchedDesktopApp);
                                }

                                // Same in-place refresh for stored tiles; matched entries are
                                // appended in scan order, and the SortRank sort at the end
                                // restores the saved order.
                                var currentMatchedTileApp = FindUniqueItem(loadedTiledApps, appUniqueInfo);
                                if (currentMatchedTileApp != null)
                                {
                                    currentMatchedTileApp.Label = appItem.Label;
                                    currentMatchedTileApp.PackageName = appItem.PackageName;
                                    currentMatchedTileApp.Name = appItem.Name;
                                    currentMatchedTileApp.LauncherActivityInfo = appItem.LauncherActivityInfo;
                                    this.tiledApps.Add(currentMatchedTileApp);
                                }

                                var currentMatchedPinApp = FindUniqueItem(loadedPinnedApps, appUniqueInfo);
                                if (currentMatchedPinApp != null)
                                {
                                    currentMatchedPinApp.Label = appItem.Label;
                                    currentMatchedPinApp.PackageName = appItem.PackageName;
                                    currentMatchedPinApp.Name = appItem.Name;
                                    currentMatchedPinApp.LauncherActivityInfo = appItem.LauncherActivityInfo;
                                    this.pinnedApps.Add(currentMatchedPinApp);
                                }

                                // Recents are collected the same way, and their saved order also
                                // comes back through the SortRank sort below.
                                var currentMatchedRecentlyUsedApp = FindUniqueItem(loadedRecentlyUsedApps, appUniqueInfo);
                                if (currentMatchedRecentlyUsedApp != null)
                                {
                                    currentMatchedRecentlyUsedApp.Label = appItem.Label;
                                    currentMatchedRecentlyUsedApp.PackageName = appItem.PackageName;
                                    currentMatchedRecentlyUsedApp.Name = appItem.Name;
                                    currentMatchedRecentlyUsedApp.LauncherActivityInfo = appItem.LauncherActivityInfo;
                                    this.recentlyUsedApps.Add(currentMatchedRecentlyUsedApp);
                                }
                            }

                        }
                    }
                }
            }

            #endregion // get apps across workspaces
            
            // Runs after the scan because it checks install placeholders against the complete
            // allInstalledApps.
            DesktopAppsProcessing(initialDesktopApps);

            // Non-App tiles such as folders or shortcuts never match an installed activity, so
            // they are appended here unchanged, with nulls from storage dropped. OrderBy is a
            // stable sort, so items with equal SortRank keep this appended order.
            this.tiledApps.AddRange(loadedTiledApps.Where(app => app != null && app.AppType != AppType.App));
            this.tiledApps = this.tiledApps.OrderBy(t => t.SortRank).ToList();

            this.pinnedApps.AddRange(loadedPinnedApps.Where(app => app != null && app.AppType != AppType.App));
            this.pinnedApps = this.pinnedApps.OrderBy(t => t.SortRank).ToList();

            // Sorted with the default string comparer, so the all-apps list is alphabetical by the
            // current culture's rules.
            this.allInstalledApps = this.allInstalledApps.OrderBy(t => t.Label).ToList();
            this.recentlyUsedApps = this.recentlyUsedApps.OrderBy(t => t.SortRank).ToList();
        }

        /// <summary>
        /// Builds the final desktop from stored entries after the scan has already added the
        /// installed App entries. Stored App entries are skipped, since installed ones were added
        /// during the scan and the rest are uninstalled or hidden; every other type is kept, except
        /// an install placeholder whose package is now installed, which is swapped for a real App
        /// entry in the same folder.
        /// </summary>
        private void DesktopAppsProcessing(List<DesktopApp> initialDesktopApps)
        {
            // For storage written before the feature version that introduced each system shortcut,
            // This PC and Recycle Bin are added unless already stored; newer storage keeps
            // whatever the user left, so a deleted shortcut stays deleted.
            if (this.mainActivity.LocalStorageService.FeatureVersion < Constants.FeatureVersionForShowingThisPCShortcut)
            {
                if (!initialDesktopApps.Any(t => t.PackageName == AppService.ThisPCPackageName))
                {
                    this.desktopApps.Add(this.thisPCDesktopApp);
                }
            }
            if (this.mainActivity.LocalStorageService.FeatureVersion < Constants.FeatureVersionForShowingRecycleBinShortcut
                && !initialDesktopApps.Any(t => t.PackageName == this.mainActivity.MemoryService.RecycleBinFolderPath))
            {
                this.desktopApps.Add(this.recycleBinDesktopApp);
            }
            foreach (var app in initialDesktopApps)
            {
                var keepStoredEntry = true;
                if (app.AppType != AppType.App)
                {
                    if (app.ParentId == AppService.MicrosoftFolderPackageName && app.AppType == AppType.File)
                    {
                        // Both arrays are indexed with i, relying on their alignment. The
                        // installed lookup uses the exact identity, so only a primary-profile
                        // install, with no ':serial' suffix, replaces the placeholder: placeholder
                        // 1 with its package installed becomes an App entry with that package,
                        // label and activity info, and the stored placeholder itself is dropped.
                        for (int i = 0; i < this.MicrosoftAppPackages.Length; i++)
                        {
                            if (app.PackageName == this.MicrosoftAppsToInstall[i].PackageName)
                            {
                                var installedMicrosoftApp = this.allInstalledApps.FirstOrDefault(t => t.PackageName == this.MicrosoftAppPackages[i]);
                                if (installedMicrosoftApp != null)
                                {
                                    keepStoredEntry = false;
                                    // The new entry has no grid position and no activity Name, so
                                    // FindUniqueItem matches it against any activity of that
                                    // package.
                                    var currentMatchedMicrosoftApp = new DesktopApp()
                                    {
                                        PackageName = installedMicrosoftApp.PackageName,
                                        AppType = AppType.App,
                                        ParentId = AppService.MicrosoftFolderPackageName,
                                        Label = installedMicrosoftApp.Label,
                                        LauncherActivityInfo = installedMicrosoftApp.LauncherActivityInfo,
                                    };
                                    this.desktopApps.Add(currentMatchedMicrosoftApp);
                                }
                            }
                        }
                    }
                }
                else
                {
                    keepStoredEntry = false;
                }
                if (keepStoredEntry)
                {
                    this.desktopApps.Add(app);
                }
            }

            // Runs last so ParentIds pointing at folders that no longer exist are cleared.
            SanitizeDesktopAppsFolderIds(this.desktopApps);
        }

        /// <summary>
        /// Moves items whose folder no longer exists to the top level by clearing ParentId.
        /// Example: a shortcut with ParentId X, where no item has PackageName X, gets ParentId null
        /// and becomes a top-level item; grid positions are left as they were.
        /// </summary>
        private void SanitizeDesktopAppsFolderIds(List<DesktopApp> desktopApps)
        {
            // FindAll returns a separate list, so changing ParentId inside the loop does not
            // disturb the enumeration.
            using (var appsListInsideFolder = desktopApps.FindAll(t => !string.IsNullOrEmpty(t.ParentId)).GetEnumerator())
            {
                while (appsListInsideFolder.MoveNext())
                {
                    var appInsideFolder = appsListInsideFolder.Current;
                    var isMissing = !desktopApps.Any(t => t.PackageName == appInsideFolder.ParentId);
                    if (isMissing)
                    {
                        appInsideFolder.ParentId = null;
                    }
                }
            }
        }

        public List<App> GetAllInstalledApps()
        {
            // The list is null only after OnHiddenAppStatusChanged drops it; the reload then
            // rebuilds every other list as well, replacing the objects earlier callers hold.
            if (allInstalledApps == null)
            {
                LoadApps();
            }
            return allInstalledApps;
        }

        public List<App> GetAllHiddenApps()
        {
            // hiddenApps is created in the constructor and only ever cleared afterwards, so this
            // returns the list filled by the latest LoadApps.
            if (this.hiddenApps == null)
            {
                LoadApps();
            }
            return this.hiddenApps;
        }

        public List<App> GetFreshlyInstalledApps()
        {
            // Returns the live list, creating it empty on first call; edits to it change what
            // AppInstalled and AppUnstalled work on.
            if (this.freshlyInstalledApps == null)
            {
                this.freshlyInstalledApps = new List<App>();
            }
            return this.freshlyInstalledApps;
        }

        public List<App> GetTiledApps()
        {
            if (this.tiledApps == null)
            {
                LoadApps();
            }
            return this.tiledApps;
        }

        public List<App> GetPinnedApps()
        {
            if (this.pinnedApps == null)
            {
                LoadApps();
            }
            return this.pinnedApps;
        }

        internal List<DesktopApp> GetAppsInsideFolder(string currentFolderId)
        {
            // Direct children only. The comparison is exact, so null and empty are different ids:
            // SanitizeDesktopAppsFolderIds stores null for top-level items while
            // MoveAppsToNewFolder stores an empty string.
            return this.GetDesktopApps().FindAll(t => t.ParentId == currentFolderId);
        }

        internal List<App> GetUnsecuredAppPackages()
        {
            IEnumerable<IAppUniqueInfo> securedUniqueAppInfoList = this.GetSecuredAppPackages();
            // Goes through mainActivity.AppService instead of this, which gives the same list only
            // while MainActivity's AppService is this instance.
            return this.mainActivity.AppService.GetAllInstalledApps().FindAll((t) => 
            {
                return !securedUniqueAppInfoList.Any((s) =>
                {
                    // As in the filters below, the secured entry's empty Name widens the match to
                    // every activity of the package.
                    return s.PackageName == t.PackageName && (string.IsNullOrEmpty(s.Name) || t.Name == s.Name);
                });
            });
        }

        internal List<App> GetUnsecuredFreshApps()
        {
            // Secured entries come from the desktop, so a fresh app is filtered out here only once
            // a copy of it sits in a secure folder.
            IEnumerable<IAppUniqueInfo> securedAppPackages = this.GetSecuredAppPackages();
            return this.GetFreshlyInstalledApps().FindAll((t) =>
            {
                return !securedAppPackages.Any((s) =>
                {
                    return s.PackageName == t.PackageName
                           && (string.IsNullOrEmpty(s.Name) || s.Name == t.Name);
                });
            });
        }

        internal List<App> GetUnsecuredRecentlyUsedApps()
        {
            IEnumerable<IAppUniqueInfo> securedAppPackages = this.GetSecuredAppPackages();
            // Filtering happens before Take, so secured apps use up no slots: with
            // RecentViewAppsCount 5 and one of the first five secured, the sixth recent app fills
            // the gap.
            return this.GetRecentlyUsedApps().Where((t) =>
            {
                return !securedAppPackages.Any((s) =>
                {
                    return s.PackageName == t.PackageName
                           && (string.IsNullOrEmpty(s.Name) || s.Name == t.Name);
                });
            }).Take(this.mainActivity.LauncherSettings.RecentViewAppsCount).ToList();
        }

        internal List<App> GetUnsecuredTiledApps()
        {
            IEnumerable<IAppUniqueInfo> securedAppPackages = this.GetSecuredAppPackages();
            // An empty Name on the tile itself doesn't widen this match, unlike in FindUniqueItem;
            // only the secured entry's empty Name does.
            return this.GetTiledApps().FindAll((t) =>
            {
                return !securedAppPackages.Any((s) =>
                {
                    return s.PackageName == t.PackageName
                           && (string.IsNullOrEmpty(s.Name) || s.Name == t.Name);
                });
            });
        }

        internal List<App> GetUnsecuredPinnedApps()
        {
            IEnumerable<IAppUniqueInfo> securedAppPackages = this.GetSecuredAppPackages();
            // Same filter applied to taskbar pins.
            return this.mainActivity.AppService.GetPinnedApps().FindAll((t) =>
            {
                return !securedAppPackages.Any((s) =>
                {
                    return s.PackageName == t.PackageName && (string.IsNullOrEmpty(s.Name) || s.Name == t.Name);
                });
            });
        }

        /// <summary>
        /// Only direct children of secure folders count: items inside a normal folder that itself
        /// sits in a secure folder are not included. A rebuild reads the desktop list through
        /// GetDesktopApps, which runs LoadApps when that list is null.
        /// </summary>
        private IEnumerable<IAppUniqueInfo> GetSecuredAppPackages()
        {
            if (this.securedAppPackages == null)
            {
                var securedFolders = this.GetDesktopApps().FindAll((t) => t.AppType == AppType.Folder && t.IsSecure);
                this.securedAppPackages = this.GetDesktopApps().FindAll((t) => securedFolders.Any((r) => r.PackageName == t.ParentId));
                if (this.securedAppPackages == null)
                {
                    this.securedAppPackages = new List<AppUniqueInfo>();
                }
            }
            return this.securedAppPackages;
        }

        internal AppsCustomMetadata GetAppsCustomMetadata()
        {
            // Loaded once and then reused; LoadApps and every edit method share this object, and
            // nothing reloads it from storage afterwards.
            if (this.appsCustomMetadata == null)
            {
                this.appsCustomMetadata = this.LocalStorageService.GetAppsCustomMetadataFromStorage();
            }
            return this.appsCustomMetadata;
        }
        
        public void UpdateIconPackOfCustomMetadata(IAppUniqueInfo appUniqueInfo, string iconPackPackageName, Bitmap newBitmap)
        {
            // The icon pack choice is stored only for an identity found among installed apps; for
            // a hidden or unknown app the call does nothing, and no event is raised here.
            App app = AppService.FindUniqueItem(GetAllInstalledApps(), appUniqueInfo);
            if (app != null)
            {
                LauncherActivityInfo launcherActivityInfo = app.LauncherActivityInfo;
                AppsCustomMetadata appsCustomMetadata = this.GetAppsCustomMetadata();
                appsCustomMetadata.AddIconPack(appUniqueInfo, launcherActivityInfo, iconPackPackageName, newBitmap);
                this.LocalStorageService.SaveAppsCustomMetadataToStorage(appsCustomMetadata);
            }
        }

        public void SaveAppsCustomMetadataToStorage()
        {
            // Writes the shared cached object back to storage as it currently stands.
            AppsCustomMetadata appsCustomMetadata = this.GetAppsCustomMetadata();
            this.LocalStorageService.SaveAppsCustomMetadataToStorage(appsCustomMetadata);
        }

        public void UpdateLabelOfCustomMetadata(IAppUniqueInfo appUniqueInfo, string newLabel)
        {
            // A label equal to the activity's own label is neither stored nor raised, leaving any
            // existing custom label in place; otherwise the metadata is saved, the installed App
            // relabelled and the label pushed to tiles, desktop and recents. Example: ' Mail ' and
            // 'Mail' are treated as the same label.
            App app = AppService.FindUniqueItem(GetAllInstalledApps(), appUniqueInfo);
            
            //Make sure there is no spaces after the name
            newLabel = newLabel.Trim();
            
            if (app != null)
            {
                LauncherActivityInfo launcherActivityInfo = app.LauncherActivityInfo;
                if (launcherActivityInfo.Label != newLabel)
                {
                    AppsCustomMetadata appsCustomMetadata = this.GetAppsCustomMetadata();
                    appsCustomMetadata.AddLabel(appUniqueInfo, launcherActivityInfo, newLabel);
                    this.LocalStorageService.SaveAppsCustomMetadataToStorage(appsCustomMetadata);
                    app.Label = newLabel;
                    UpdateAppLabelForVariousViews(appUniqueInfo, newLabel);
                }
            }
        }

        public void RemoveLabelToCustomMetadata(IAppUniqueInfo appUniqueInfo)
        {
            // Unlike the update path this saves even when no installed app matches; a matched app
            // falls back to the label from its LauncherActivityInfo and views are updated with it.
            AppsCustomMetadata appsCustomMetadata = this.GetAppsCustomMetadata();

            appsCustomMetadata.RemoveLabel(appUniqueInfo);

            this.LocalStorageService.SaveAppsCustomMetadataToStorage(appsCustomMetadata);
            App app = AppService.FindUniqueItem(GetAllInstalledApps(), appUniqueInfo);
            if (app != null)
            {
                string originalLabel = app.LauncherActivityInfo.Label;
                app.Label = originalLabel;
                UpdateAppLabelForVariousViews(appUniqueInfo, originalLabel);
            }
        }

        public void RemoveIconPackToCustomMetadata(IAppUniqueInfo appUniqueInfo)
        {
            // Removes the icon pack choice and saves; no event is raised here.
            AppsCustomMetadata appsCustomMetadata = this.GetAppsCustomMetadata();

            appsCustomMetadata.RemoveIconPack(appUniqueInfo);

            this.LocalStorageService.SaveAppsCustomMetadataToStorage(appsCustomMetadata);
        }

        /// <summary>
        /// Tiles, desktop items and recents are separate objects from the installed App, so the
        /// label has to be written into each matching one. RecentlyUsedAppsChanged and
        /// AppLabelChanged fire even when no list held the app.
        /// </summary>
        private void UpdateAppLabelForVariousViews(IAppUniqueInfo appUniqueInfo, string newLabel)
        {
            App tileApp = AppService.FindUniqueItem(GetTiledApps(), appUniqueInfo);
            if (tileApp != null)
            {
                tileApp.Label = newLabel;
                this.OnTileAppChanged();
            }

            DesktopApp desktopApp = AppService.FindUniqueItem(GetDesktopApps(), appUniqueInfo);
            if (desktopApp != null)
            {
                desktopApp.Label = newLabel;
                OnDesktopAppChanged(appUniqueInfo);
            }

            App recentlyUsedApp = AppService.FindUniqueItem(GetRecentlyUsedApps(), appUniqueInfo);
            if (recentlyUsedApp != null)
            {
                recentlyUsedApp.Label = newLabel;
            }

            this.RecentlyUsedAppsChanged?.Invoke(this, new EventArgs());
            this.AppLabelChanged?.Invoke(this, new EventArgs());
        }

        internal List<App> GetRecentlyUsedApps()
        {
            if (this.recentlyUsedApps == null)
            {
                this.LoadApps();
            }
            return this.recentlyUsedApps;
        }

        public List<DesktopApp> GetDesktopApps()
        {
            // The desktop list is the shared source for folder contents, the secured cache and
            // badge updates; most desktop methods reach it through here.
            if (this.desktopApps == null)
            {
                this.LoadApps();
            }
            return this.desktopApps;
        }

        public void AddAppsToDesktopView(IEnumerable<IAppUniqueInfo> appUniqueInfoList)
        {
            List<App> apps = new List<App>();
            // The desktop list is searched first, so an item already there, possibly inside a
            // folder, is re-raised as that same object with its grid and folder data; otherwise
            // the installed app is used. Unknown identities are skipped, nothing is raised for an
            // empty result and nothing is saved.
            foreach (IAppUniqueInfo appUniqueInfo in appUniqueInfoList)
            {
                //Check DesktopApps in case the value is in a folder
                App app = AppService.FindUniqueItem(GetDesktopApps(), appUniqueInfo);
                //If null then check the installed apps list
                if (app == null)
                {
                    app = AppService.FindUniqueItem(GetAllInstalledApps(), appUniqueInfo);
                }
                if (app != null)
                {
                    apps.Add(app);
                }
            }
            if (apps.Count > 0)
            {
                this.DesktopAppsAddedAsync?.Invoke(this, new AppListEventArgs(apps));
            }
        }

        internal void AddAppsToDesktopView(List<App> apps)
        {
            // Raises the add event for ready-made App objects with no lookup, even for an empty
            // list.
            this.DesktopAppsAddedAsync?.Invoke(this, new AppListEventArgs(apps));
        }

        public void HighlightDesktopApp(IAppUniqueInfo appUniqueInfo)
        {
            // The desktop is shown before views are asked to highlight the item. An item inside a
            // folder is replaced by its folder's id with no activity name, so the folder is
            // highlighted instead; an identity not on the desktop raises nothing.
            this.mainActivity.WindowsManager.ShowDesktop(true, true);
            Utilities.UpdateDynamicViewsVisibility(this.mainActivity, null, out _, false);
            var desktopApp = AppService.FindUniqueItem(GetDesktopApps(), appUniqueInfo);
            if (desktopApp != null)
            {
                if (!string.IsNullOrEmpty(desktopApp.ParentId))
                {
                    appUniqueInfo = new AppUniqueInfo(desktopApp.ParentId, null);
                }
                RequestToHighlightDesktopApp?.Invoke(this, new AppUniqueInfoEventArgs(appUniqueInfo));
            }
        }

        /// <returns>True if is tiled</returns>
        internal bool IsAppTiled(IAppUniqueInfo appUniqueInfo)
        {
            // Matching goes through FindUniqueItem, so a query with no activity name is true when
            // any activity of the package is in the list.
            return AppService.FindUniqueItem(this.GetTiledApps(), appUniqueInfo) != null;
        }

        /// <returns>True if is pinned</returns>
        internal bool IsAppPinned(IAppUniqueInfo appUniqueInfo)
        {
            return AppService.FindUniqueItem(this.GetPinnedApps(), appUniqueInfo) != null;
        }

        /// <returns>True if is desktop</returns>
        internal bool IsAppOnDesktop(IAppUniqueInfo appUniqueInfo)
        {
            return AppService.FindUniqueItem(this.GetDesktopApps(), appUniqueInfo) != null;
        }

        /// <exception cref="ArgumentNullException" />
        internal void PinApps(IEnumerable<IAppUniqueInfo> appUniqueInfoList, bool pinToTaskBar = false)
        {
            // LockTiledApps blocks tile changes only; taskbar pins still go through.
            if (!pinToTaskBar && this.mainActivity.LauncherSettings.LockTiledApps)
            {
                return;
            }

            // Identities already in the target list are removed from the request, so pinning the
            // same app twice adds nothing.
            List<App> apps = pinToTaskBar ? this.GetPinnedApps() : this.GetTiledApps();
            IEnumerable<IAppUniqueInfo> filteredAppPackageNameList = appUniqueInfoList.Where((appUniqueInfo) =>
                AppService.FindUniqueItem(apps, appUniqueInfo) == null);

            // Check if any apps were removed
            IEnumerable<IAppUniqueInfo> totalListOfSecuredAppPackages = this.GetSecuredAppPackages();
            // Requested identities found in the secured list are dropped, and one toast reports
            // that some were held back. The comparison relies on Contains and the default equality
            // of these objects.
            IEnumerable<IAppUniqueInfo> removedPackagesFilter = filteredAppPackageNameList.Where((t) => !totalListOfSecuredAppPackages.Contains(t));
            if (removedPackagesFilter.Count() < filteredAppPackageNameList.Count())
            {
                Utilities.ShowToast(this.mainActivity, Resource.String.AppsInSecureFolder);
            }

            List<App> appsMatchedFilter = new List<App>();
            // The desktop copy is preferred over the installed app, so a desktop folder or
            // shortcut is pinned with its own label and type. If neither list has the identity,
            // null is added; FindUniqueItem, UnpinApps and LoadApps skip null entries.
            foreach (IAppUniqueInfo appUniqueInfo in removedPackagesFilter)
            {
                App matchedApp = AppService.FindUniqueItem(this.GetDesktopApps(), appUniqueInfo);
                if (matchedApp == null)
                {
                    matchedApp = AppService.FindUniqueItem(this.GetAllInstalledApps(), appUniqueInfo);
                }
                appsMatchedFilter.Add(matchedApp);
            }
            // The toast counts items actually added: tiling three apps of which one is already
            // tiled and none secured shows 2.
            apps.AddRange(appsMatchedFilter);
            if (pinToTaskBar)
            {
                this.AppsPinned?.Invoke(this,  new AppListEventArgs(appsMatchedFilter));
                this.SavePinnedAppsToStorage();
            }
            else
            {
                this.AppsTiled?.Invoke(this, new AppListEventArgs(appsMatchedFilter));
                this.SaveTiledAppsToStorage();
                string message = string.Format(this.mainActivity.GetString(Resource.String.AppsTiledShortFormat), appsMatchedFilter.Count);
                Utilities.ShowToast(this.mainActivity, message);
            }
        }

        internal void RemoveRecentApp(IAppUniqueInfo appUniqueInfo)
        {
            List<App> apps = this.GetRecentlyUsedApps();
            // An identity with no activity name removes every recent entry of that package. Unlike
            // UpdateRecentlyUsedAppsList, this saves and raises even when nothing matched.
            apps.RemoveAll(t => t.PackageName == appUniqueInfo.PackageName && (string.IsNullOrEmpty(appUniqueInfo.Name) || t.Name == appUniqueInfo.Name));
            this.LocalStorageService.SaveRecentlyUsedAppsToStorage(apps);
            this.RecentlyUsedAppsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Moves the launched app to the front of the recents, trimmed to RecentViewAppsCount. With
        /// a limit of 3 and recents [A, B, C], launching D removes nothing, trims to [A, B], then
        /// gives [D, A, B]; launching B removes it, leaving [A, C], then gives [B, A, C]. A limit
        /// of 0 or less empties the list.
        /// </summary>
        internal void UpdateRecentlyUsedAppsList(AppUniqueInfo recentlyUsedAppInfo)
        {
            // The entry inserted is the installed App object itself; apps missing from the
            // installed list, hidden ones included, are ignored without saving.
            var recentlyUsedApp = AppService.FindUniqueItem(GetAllInstalledApps(), recentlyUsedAppInfo);
            
            if (recentlyUsedApp == null)
            {
                return;
            }
            var apps = this.GetRecentlyUsedApps();

            if (apps.Count > 0)
            {
                // An app already at the front needs no change, so the save and event are skipped.
                if (apps[0].PackageName == recentlyUsedApp.PackageName)
                {
                    if (string.IsNullOrEmpty(recentlyUsedApp.Name) || apps[0].Name == recentlyUsedApp.Name)
                    {
                        return;
                    }
                }
            }
            // Removal uses the installed app's Name, set from its activity, so only that exact
            // activity's old entry is removed.
            apps.RemoveAll(t => t.PackageName == recentlyUsedApp.PackageName && (string.IsNullOrEmpty(recentlyUsedApp.Name) || t.Name == recentlyUsedApp.Name));

            if (this.mainActivity.LauncherSettings.RecentViewAppsCount > 0)
            {
                // The >= comparison leaves exactly one free slot for the insert below.
                while (apps.Count >= this.mainActivity.LauncherSettings.RecentViewAppsCount)
                {
                    apps.RemoveAt(apps.Count - 1);
                }
                apps.Insert(0, recentlyUsedApp);
            }
            else
            {
                apps.Clear();
            }

            this.LocalStorageService.SaveRecentlyUsedAppsToStorage(apps);
            this.RecentlyUsedAppsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Removes the given items and, through the ParentId test, everything inside any folder
        /// among them. Folders and shortcuts in the match are announced, then untiled (unless
        /// LockTiledApps is set) and unpinned; a secure folder also resets the secured cache.
        /// OnDesktopAppsRemoved then raises with the original identities and saves, even when
        /// nothing matched.
        /// </summary>
        public void RemoveAppsFromDesktopView(IEnumerable<IAppUniqueInfo> appUniqueInfoList)
        {
            // Materialized once because the identities are scanned for every desktop item and then
            // passed on in the event.
            appUniqueInfoList = appUniqueInfoList.ToArray();
            List<DesktopApp> desktopApps = this.GetDesktopApps();
            List<DesktopApp> matchedApps = desktopApps.FindAll((t) => appUniqueInfoList.Any(r => t.PackageName == r.PackageName && (string.IsNullOrEmpty(t.Name) || string.IsNullOrEmpty(r.Name) || t.Name == r.Name)) || appUniqueInfoList.Any(r => r.PackageName == t.ParentId));
            if (matchedApps.Count > 0)
            {
                List<DesktopApp> folders = matchedApps.FindAll((app) => app.AppType == AppType.Folder || app.AppType == AppType.Shortcut);
                DesktopFoldersOrShortcutsDeleted?.Invoke(this, new DesktopAppListEventArgs(folders));
                this.UnpinApps(folders, false);
                this.UnpinApps(folders, true);
                if (folders.Any(t => t.IsSecure))
                {
                    ResetSecureAppsList();
                }
                // Removal reuses the wildcard name match, so an entry with no activity name also
                // takes out every other desktop entry of the same package.
                desktopApps.RemoveAll(t => matchedApps.Any(s => s.PackageName == t.PackageName && (string.IsNullOrEmpty(t.Name) || string.IsNullOrEmpty(s.Name) || t.Name == s.Name)));
            }

            this.OnDesktopAppsRemoved(appUniqueInfoList);
        }

        /// <summary>
        /// Sets ParentId on every matching item; any target that isn't a GUID, null included, means
        /// the top level and is stored as an empty string. Only the first match's current folder is
        /// compared with the target, so a mixed selection is judged by its first item.
        /// </summary>
        internal void MoveAppsToNewFolder(IEnumerable<IAppUniqueInfo> appUniqueInfoList, string newFolderId = null)
        {
            List<DesktopApp> desktopApps = this.GetDesktopApps();
            string originalFolderId = string.Empty;
            List<DesktopApp> appsMatch = desktopApps
                .FindAll((t) =>
                        appUniqueInfoList.Any((r) => t.PackageName == r.PackageName
                                                     && (string.IsNullOrEmpty(t.Name)
                                                     || string.IsNullOrEmpty(r.Name)
                                                     || t.Name == r.Name)
                                             )
                 );
            if (appsMatch != null && appsMatch.Count > 0)
            {
                if (!Guid.TryParse(newFolderId, out _))
                {
                    newFolderId = string.Empty;
                }
                originalFolderId = appsMatch[0].ParentId;
                // Moving items into the folder they are already in shows a toast and changes
                // nothing; null and empty both count as the top level here.
                if (originalFolderId == newFolderId || (string.IsNullOrEmpty(originalFolderId) && string.IsNullOrEmpty(newFolderId)))
                {
                    Utilities.ShowToast(this.mainActivity, Resource.String.AlreadyInFolder);
                    return;
                }
                appsMatch.ForEach(t => t.ParentId = newFolderId);
                // Leaving the top level raises the removal event, which also saves; returning to
                // it re-raises the items through AddAppsToDesktopView, which doesn't save; a move
                // between two folders raises neither and saves nothing here.
                if (string.IsNullOrEmpty(originalFolderId) && !string.IsNullOrEmpty(newFolderId))
                {
                    this.OnDesktopAppsRemoved(appUniqueInfoList);
                }
                else if (!string.IsNullOrEmpty(originalFolderId) && string.IsNullOrEmpty(newFolderId))
                {
                    this.AddAppsToDesktopView(appUniqueInfoList);
                }
                this.ResetSecureAppsList();

                // Badge counts are refreshed for both the source and the target; a top-level side
                // is passed as an empty or null id.
                this.mainActivity.NotificationDataList.UpdateFolderBadgeCount(originalFolderId);
                this.mainActivity.NotificationDataList.UpdateFolderBadgeCount(newFolderId);
            }
        }

        /// <summary>
        /// Task.Delay(0) returns an already completed task, so the rest runs synchronously inside
        /// the event raise. For each changed package, every desktop entry of that package sitting
        /// in a folder has its folder's badge recomputed; top-level entries are skipped.
        /// </summary>
        private async Task UpdateCorrespondingFolderBadgeCountOnAppNotificationDataChangedAsync(object sender, AppPackageListEventArgs e)
        {
            await Task.Delay(0);

            e.PackageNames.ForEach(t =>
            {
                foreach (var app in GetDesktopApps().FindAll(r => r.PackageName == t))
                {
                    if (!string.IsNullOrEmpty(app.ParentId))
                    {
                        this.mainActivity.NotificationDataList.UpdateFolderBadgeCount(app.ParentId);
                    }
                }
            });
        }

        public void DisplayAppDetails(string packageName)
        {
            Intent appDetailIntent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
            appDetailIntent.SetData(Android.Net.Uri.Parse("package:" + packageName));
            // If the per-package details screen can't be started, the list of all applications is
            // opened instead, with a resource string passed along for that second attempt.
            if (!this.mainActivity.TryStartActivity(appDetailIntent, null, null, false))
            {
                appDetailIntent = new Intent(Android.Provider.Settings.ActionManageApplicationsSettings);
                this.mainActivity.TryStartActivity(appDetailIntent, Resource.String.SettingsNotFoundContacting, null, false);
            }
        }

        /// <summary>
        /// Does nothing while any of the packages still appears in the installed list. Otherwise
        /// every desktop entry whose PackageName equals one of them is removed and saved, with
        /// shortcuts announced first; matching is by exact string, so other-profile entries with a
        /// ':serial' suffix and shortcuts keyed by an intent URI stay unless that exact string is
        /// given.
        /// </summary>
        internal void RemoveShortcutsFromDesktopFolder(IList<string> packageNames)
        {
            if (this.GetAllInstalledApps().Any((t) => packageNames.Contains(t.PackageName)))
            {
                return;
            }
            List<DesktopApp> desktopApps = this.GetDesktopApps();
            List<DesktopApp> matchedApps = desktopApps.FindAll((t) => packageNames.Contains(t.PackageName));
            if (matchedApps.Count > 0)
            {
                List<DesktopApp> shortcuts = matchedApps.FindAll((app) => app.AppType == AppType.Shortcut);
                DesktopFoldersOrShortcutsDeleted?.Invoke(this, new DesktopAppListEventArgs(shortcuts));
                desktopApps.RemoveAll(t => matchedApps.Any(s => s.PackageName == t.PackageName));
                this.SaveDesktopAppsToStorage();
            }
        }

        private void SaveDesktopAppsToStorage()
        {
            // Each save helper writes the whole current list through its getter, which runs
            // LoadApps first if the list is null.
            List<DesktopApp> desktopApps = this.GetDesktopApps();
            this.LocalStorageService.SaveDesktopAppsToStorage(desktopApps);
        }

        private void SaveTiledAppsToStorage()
        {
            List<App> tiledApps = this.GetTiledApps();
            this.LocalStorageService.SaveTiledAppsToStorage(tiledApps);
        }

        private void SavePinnedAppsToStorage()
        {
            List<App> pinnedApps = this.GetPinnedApps();
            this.LocalStorageService.SavePinnedAppsToStorage(pinnedApps);
        }

        /// <exception cref="ArgumentNullException" />
        public void UnpinApps(IEnumerable<IAppUniqueInfo> appUniqueInfoList, bool fromTaskBar = false)
        {
            // As in PinApps, LockTiledApps blocks tile changes only.
            if (!fromTaskBar && this.mainActivity.LauncherSettings.LockTiledApps)
            {
                return;
            }

            List<App> apps = fromTaskBar ? this.GetPinnedApps() : this.GetTiledApps();
            // The number removed comes from the size change; save, event and toast happen only
            // when at least one entry went. Example: unpinning two identities of which one is
            // tiled shows a toast with 1.
            int originalCount = apps.Count;
            // An identity with no activity name removes every entry of its package; null entries
            // in the list are skipped.
            apps.RemoveAll(t => appUniqueInfoList.Any(s => t != null
                && s.PackageName == t.PackageName && (string.IsNullOrEmpty(s.Name) || s.Name == t.Name)));
            int difference = originalCount - apps.Count;
            if (difference > 0)
            {
                if (fromTaskBar)
                {
                    OnAppUnpinned();
                }
                else
                {
                    this.OnAppUnTiled();
                    string message = string.Format(this.mainActivity.GetString(Resource.String.AppsTiledOrUnpinnedShortFormat), difference);
                    Utilities.ShowToast(this.mainActivity, message);
                }
            }
        }

        /// <summary>
        /// Dropping the cache makes the next Unsecured call rebuild it from the current desktop;
        /// the four events are raised because every Unsecured getter depends on that cache.
        /// </summary>
        private void ResetSecureAppsList()
        {
            this.securedAppPackages = null;
            this.AppsRemovedOrAddedAsync?.Invoke(this, new EventArgs());
            this.TiledAppsChanged?.Invoke(this, new EventArgs());
            this.PinnedAppsChanged?.Invoke(this, new EventArgs());
            this.RecentlyUsedAppsChanged?.Invoke(this, new EventArgs());
        }

        public void UpdateAppLocationToLocalStorage(string newLabel, IAppUniqueInfo appUniqueInfo, string parentId, bool newIsSecure)
        {
            // Stores grid 1,1, span 1,1 and desktop 1 for callers that have no grid position of
            // their own.
            this.UpdateDesktopAppLocationToLocalStorage(newLabel, appUniqueInfo, 1, 1, 1, 1, 1, parentId, newIsSecure);
        }

        /// <summary>
        /// Writes label, grid, span, folder, desktop and security for one desktop item, copies
        /// label or security changes to its tile and security changes to its pin, then saves
        /// desktop, tiles and pins and raises DesktopAppChangedAsync.
        /// </summary>
        public void UpdateDesktopAppLocationToLocalStorage(string newLabel, IAppUniqueInfo appUniqueInfo, int newGridX, int newGridY, int newSpanX, int newSpanY, int? desktopId, string parentId, bool newIsSecure)
        {
            DesktopApp desktopApp = AppService.FindUniqueItem(GetDesktopApps(), appUniqueInfo);
            if (desktopApp != null)
            {
                bool hasChangedLabel = desktopApp.Label != newLabel;
                desktopApp.Label = newLabel;
                desktopApp.GridX = newGridX;
                desktopApp.GridY = newGridY;
                desktopApp.SpanX = newSpanX;
                desktopApp.SpanY = newSpanY;
                // A null parentId never counts as a folder change, yet it is still written, so the
                // item becomes top level with no badge update and no secured-cache reset.
                bool hasChangedFolderContents = parentId != null && desktopApp.ParentId != parentId;
                desktopApp.ParentId = parentId;
                bool hasChangedFolderSecurity = desktopApp.IsSecure != newIsSecure;
                desktopApp.IsSecure = newIsSecure;
                if (hasChangedFolderContents)
                {
                    // Only the new folder's badge is refreshed, not the one the item left.
                    this.mainActivity.NotificationDataList.UpdateFolderBadgeCount(desktopApp.ParentId);
                    ResetSecureAppsList();
                }
                // A null desktopId keeps the current desktop.
                if (desktopId.HasValue && desktopApp.DesktopId != desktopId)
                {
                    desktopApp.DesktopId = desktopId.Value;
                }
                if (hasChangedLabel || hasChangedFolderSecurity)
                {
                    App tiledApp = AppService.FindUniqueItem(this.GetTiledApps(), appUniqueInfo);
                    if (tiledApp != null)
                    {
                        tiledApp.Label = newLabel;
                        tiledApp.IsSecure = newIsSecure;
                        this.OnTileAppChanged();
                    }
                }
                // On a security change appUniqueInfo.PackageName is used as the folder id for the
                // event and the badge; the secured cache is reset here even if the folder-contents
                // branch already reset it.
                if (hasChangedFolderSecurity)
                {
                    App pinnedApp = AppService.FindUniqueItem(this.GetPinnedApps(), appUniqueInfo);
                    if (pinnedApp != null)
                    {
                        pinnedApp.Label = newLabel;
                        pinnedApp.IsSecure = newIsSecure;
                        this.OnPinnedAppChanged();
                    }
                    ResetSecureAppsList();
                    this.FolderSecurityChanged?.Invoke(this, new FolderSecurityEventArgs(appUniqueInfo.PackageName, newIsSecure));
                    this.mainActivity.NotificationDataList.UpdateFolderBadgeCount(appUniqueInfo.PackageName);
                }
                // All three lists are saved on every call, even when only the grid position
                // changed.
                SaveDesktopAppsToStorage();
                SaveTiledAppsToStorage();
                SavePinnedAppsToStorage();

                OnDesktopAppChanged(appUniqueInfo);
            }
        }

        /// <summary>
        /// Returns the first item with the same PackageName whose Name matches, where an empty Name
        /// on either side matches any activity. Example: an item (com.a, Main) matches queries
        /// (com.a, null) and (com.a, Main) but not (com.a, Settings). A null list gives default and
        /// null items are skipped, while a null appUniqueInfo throws.
        /// </summary>
        public static T FindUniqueItem<T>(IEnumerable<T> listOfItems, IAppUniqueInfo appUniqueInfo) where T : IAppUniqueInfo
        {
            if (listOfItems == null)
            {
                return default;
            }
            return listOfItems.FirstOrDefault(t => t != null
                && t.PackageName == appUniqueInfo.PackageName
                && (string.IsNullOrEmpty(t.Name) || string.IsNullOrEmpty(appUniqueInfo.Name) || t.Name == appUniqueInfo.Name));
        }

        /// <summary>
        /// Matches package name only, ignoring activity names. The result is a lazy query over the
        /// given list, so later changes to that list show up when it is enumerated.
        /// </summary>
        public static IEnumerable<T> FindAllItems<T>(IEnumerable<T> listOfItems, string packageName) where T : IAppUniqueInfo
        {
            if (listOfItems == null)
            {
                return new List<T>();
            }
            return listOfItems.Where(t => t != null && t.PackageName == packageName);
        }

        /// <exception cref="ArgumentNullException" />
        private void OnDesktopAppChanged(IAppUniqueInfo appUniqueInfo)
        {
            this.DesktopAppChangedAsync?.Invoke(this, new AppUniqueInfoEventArgs(appUniqueInfo));
        }

        /// <summary>
        /// Moves an item one place toward the front: at index 2 it is removed and reinserted at 1.
        /// An item already first or not found leaves the list untouched, unsaved and unannounced.
        /// </summary>
        internal void MovePinnedAppUp(IAppUniqueInfo appUniqueInfo, bool fromTaskBar = false)
        {
            List<App> apps = fromTaskBar ? this.GetPinnedApps() : this.GetTiledApps();
            App match = AppService.FindUniqueItem(apps, appUniqueInfo);
            if (match != null)
            {
                int originalIndex = apps.IndexOf(match);
                if (originalIndex != 0)
                {
                    apps.RemoveAt(originalIndex);
                    apps.Insert(originalIndex - 1, match);
                    if (fromTaskBar)
                    {
                        this.LocalStorageService.SavePinnedAppsToStorage(apps);
                        this.OnPinnedAppChanged();
                    }
                    else
                    {
                        this.LocalStorageService.SaveTiledAppsToStorage(apps);
                        this.OnTileAppChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Call this for every time apps are requested to update or change grid and span sizes before intending to save to local storage
        /// </summary>
        public void AddDesktopAppsToLocalStorage(IList<DesktopApp> newApps)
        {
            // Existing entries matching any new one are dropped before the new ones are appended,
            // so a replaced item moves to the end of the list. Through the wildcard match, a new
            // entry without an activity name replaces every entry of its package.
            List<DesktopApp> desktopApps = this.GetDesktopApps();
            desktopApps.RemoveAll(t => AppService.FindUniqueItem(newApps, t) != null);
            desktopApps.AddRange(newApps);
            SaveDesktopAppsToStorage();
        }

        private void OnTileAppChanged()
        {
            this.TiledAppsChanged?.Invoke(this, new EventArgs());
        }

        private void OnPinnedAppChanged()
        {
            this.PinnedAppsChanged?.Invoke(this, new EventArgs());
        }

        private void OnDesktopAppsRemoved(IEnumerable<IAppUniqueInfo> appUniqueInfoList)
        {
            // Raises first and then saves, without waiting for the async handlers.
            this.DesktopAppsRemovedAsync?.Invoke(this, new AppUniqueInfoListEventArgs(appUniqueInfoList));
            SaveDesktopAppsToStorage();
        }

        private void OnAppUnTiled()
        {
            // Saves before raising, in both this and OnAppUnpinned.
            this.SaveTiledAppsToStorage();
            this.OnTileAppChanged();
        }

        private void OnAppUnpinned()
        {
            this.SavePinnedAppsToStorage();
            this.OnPinnedAppChanged();
        }

        /// <summary>
        /// Routes activity results by request code. On success a picked or bound widget goes to
        /// AddWidget, a configured widget is created, a picked shortcut provider is launched for
        /// configuration and a configured shortcut is created; other codes are ignored.
        /// </summary>
        private void MainActivity_ActivityResultCalled(object sender, ActivityResultEventArgs e)
        {
            if (e.ResultCode == Android.App.Result.Ok)
            {
                switch (e.RequestCode)
                {
                    case ActivityRequestCodes.REQUEST_BIND_APPWIDGET:
                    case WidgetPickRequestCode://Add widget
                        AddWidget(e.Data);
                        break;
                    case WidgetConfigureRequestCode:
                        CreateAppWidgetAfterConfiguring(e.Data);
                        break;
                    case ShortcutPickRequestCode:
                        //Receiving shortcut requested app info to hook up with
                        this.ConfigureShortcut(e.Data);
                        break;
                    case ShortcutConfigureRequestCode://Shortcut created after hooked up with requested app and just completed its configurations
                        // CreateShortcut returns a Task that is not awaited here; it catches its
                        // own exceptions.
                        this.CreateShortcut(e.Data);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // On a non-OK result a widget id found in the returned intent is released so the
                // host keeps no unused allocation; -1 is the default for an absent extra.
                switch (e.RequestCode)
                {
                    case ActivityRequestCodes.REQUEST_BIND_APPWIDGET:
                    case WidgetPickRequestCode:
                        if (e.Data != null)
                        {
                            int appWidgetId = e.Data.GetIntExtra(AppWidgetManager.ExtraAppwidgetId, -1);
                            if (appWidgetId != -1)
                            {
                                this.mainActivity.AppWidgetHost.DeleteAppWidgetId(appWidgetId);
                            }
                        }
                        break;

                    case ShortcutConfigureRequestCode:
                    case ShortcutPickRequestCode:
                        // Both shortcut steps show the same error toast when they don't return OK.
                        Utilities.ShowToast(this.mainActivity, Resource.String.NeedShortcutAppError);
                        break;
                }
            }
        }
        
        /// <summary>
        /// A new GUID string becomes the folder's PackageName, which keeps it unique and passes
        /// MoveAppsToNewFolder's Guid.TryParse check. Nothing is added to the desktop list or saved
        /// here; only the event is raised.
        /// </summary>
        public void CreateNewFolder()
        {
            App currentApp = new App
            {
                PackageName = System.Guid.NewGuid().ToString(),
                AppType = AppType.Folder,
                Label = mainActivity.GetString(Resource.String.NewFolder)
            };
            DesktopAppsAddedAsync?.Invoke(this, new AppListEventArgs(new List<App> { currentApp }));
        }

        /// <summary>
        /// Intent info: {@link AppWidgetManager#EXTRA_APPWIDGET_ID} The integer extra field used to identify the appWidgetId
        /// </summary>
        private void CreateAppWidgetAfterConfiguring(Intent data)
        {
            // Missing data or extras shows an error; a missing id extra still passes -1 on to
            // CreateAppWidget.
            if (data != null && data.Extras != null)
            {
                int appWidgetId = data.Extras.GetInt(AppWidgetManager.ExtraAppwidgetId, -1);
                this.CreateAppWidget(appWidgetId);
            }
            else
            {
                Utilities.ShowToast(mainActivity, Resource.String.AddWidgetError);
            }
        }

        /// <summary>
        /// A new app widget on a user's desktop has been created.
        /// </summary>
        public void CreateAppWidget(int widgetId)
        {
            // The widget id is carried as the entry's PackageName in decimal text, so id 42
            // becomes "42". Only DesktopAppsAddedAsync is raised; nothing is stored here.
            App app = new App
            {
                PackageName = widgetId.ToString(),
                AppType = AppType.Widget
            };
            DesktopAppsAddedAsync?.Invoke(this, new AppListEventArgs(new List<App> { app }));
        }

        /// <summary>
        /// Adds a widget by widget's id from intent data (must include EXTRA.appWidgetId with a valid widget id) after successful configuration
        /// </summary>
        /// <param name="data">an intent containing widget id to add to widget list</param>
        public void AddWidget(Intent data)
        {
            // The id in the result is used only as a key into WidgetMap to get the provider info;
            // AddWidget(LauncherAppWidgetInfo) then allocates a fresh id.
            int appWidgetId = data.Extras.GetInt(AppWidgetManager.ExtraAppwidgetId, -1);
            LauncherAppWidgetInfo appWidgetInfo = this.mainActivity.AppWidgetHost.WidgetMap[appWidgetId];
            this.AddWidget(appWidgetInfo);
        }

        /// <summary>
        /// Adds a widget by widget provider info, determines if user can add widgets dynamically, requests bind if allowed or defers it to widget host to enable dynamic widget binding
        /// </summary>
        /// <param name="widgetProviderInfo">used to determine if app widget host can add widgets dynamically</param>
        public void AddWidget(LauncherAppWidgetInfo widgetProviderInfo)
        {
            // When binding is allowed the widget is added at once; otherwise
            // CheckWidgetBindPermission takes over with the same newly allocated id.
            int appWidgetId = this.mainActivity.AppWidgetHost.AllocateAppWidgetId();
            if (this.mainActivity.AppWidgetHost.BindAppWidgetIdIfAllowed(appWidgetId, widgetProviderInfo))
            {
                this.mainActivity.AppWidgetHost.AddAppWidget(appWidgetId, widgetProviderInfo);
            }
            else
            {
                this.mainActivity.AppWidgetHost.CheckWidgetBindPermission(appWidgetId, widgetProviderInfo);
            }
        }

        /// <summary>
        /// First step of the shortcut flow: the user picks an activity that handles
        /// ACTION_CREATE_SHORTCUT. That result returns under ShortcutPickRequestCode,
        /// ConfigureShortcut starts the chosen activity under ShortcutConfigureRequestCode, and the
        /// second result reaches CreateShortcut.
        /// </summary>
        public void AddShortcut()
        {
            Intent shortcutIntent = new Intent(Intent.ActionPickActivity);
            var intent = new Intent(Intent.ActionCreateShortcut);

            shortcutIntent.PutExtra(Intent.ExtraIntent, intent);
            this.mainActivity.TryStartActivityForResult(shortcutIntent, ShortcutPickRequestCode, Resource.String.ShortcutNotFound, "Method:AppService.AddShortcut", true);
        }

        private void ConfigureShortcut(Android.Content.Intent data)
        {
            // The picked result intent is started as it came back, so it targets the chosen
            // shortcut provider.
            mainActivity.TryStartActivityForResult(data, ShortcutConfigureRequestCode, Resource.String.ShortcutNotFound, "Method:AppService.ConfigureShortcut", true);
        }

        /// <summary>
        /// Builds a Shortcut desktop item from a create-shortcut result. The icon is taken in order
        /// from the bitmap extra, then the named icon resource in the sender's package, then the
        /// icon of an installed app whose identity equals the component's package; the label falls
        /// back to a generic resource string. Any exception shows the error toast and is reported.
        /// </summary>
        private async Task CreateShortcut(Android.Content.Intent intent)
        {
            try
            {
                Intent.ShortcutIconResource iconResource = (Intent.ShortcutIconResource)intent.GetParcelableExtra(Intent.ExtraShortcutIconResource);
                Bitmap shortCutbitmap = (Bitmap)intent.GetParcelableExtra(Intent.ExtraShortcutIcon);
                Intent shortIntent = (Intent)intent.GetParcelableExtra(Intent.ExtraShortcutIntent);
                if (shortIntent == null)
                {
                    shortIntent = intent; // Well someone did not check this scenario
                }
                string shortcutLabel = intent.GetStringExtra(Intent.ExtraShortcutName);

                if (string.IsNullOrEmpty(shortcutLabel))
                {
                    shortcutLabel = mainActivity.GetString(Resource.String.Shortcut);
                }
                if (shortCutbitmap == null && iconResource != null)
                {
                    Resources resources = null;
                    //Get the resource of the app that sent the request
                    try
                    {
                        // Failing to load the sender's resources is reported but not fatal; the
                        // next icon fallback still runs.
                        resources = packageManager.GetResourcesForApplication(iconResource.PackageName);
                    }
                    catch (System.Exception ex)
                    {
                        Utilities.SendEmailForBenignException(this.mainActivity, ex, "Method:AppService.CreateShortcut");
                    }
                    if (resources != null)
                    {
                        // With null type and package, GetIdentifier parses all three parts from
                        // the full resource name.
                        int id = resources.GetIdentifier(iconResource.ResourceName, null, null);

                        // Fetch icon bitmap
                        Drawable drawableIcon = resources.GetDrawable(id);
                        shortCutbitmap = Utilities.ConvertDrawableToBitmap(mainActivity, drawableIcon);
                    }
                }
                if (shortCutbitmap == null && intent.Component != null && !string.IsNullOrEmpty(intent.Component.PackageName))
                {
                    string packageName = intent.Component.PackageName;
                    App matchedApp = GetAllInstalledApps().FirstOrDefault(t => t.PackageName == packageName);
                    if (matchedApp != null)
                    {
                        shortCutbitmap = Utilities.ConvertDrawableToBitmap(this.mainActivity, await LoadIcon(matchedApp));
                    }
                }
                if (shortcutLabel != null && shortIntent != null)
                {
                    // The target intent serialized with ToUri becomes the PackageName, so two
                    // shortcuts to the same target get the same identity.
                    string packageName = shortIntent.ToUri(IntentUriType.None);
                    if (!string.IsNullOrEmpty(packageName))
                    {
                        var app = new App()
                        {
                            Label = shortcutLabel,
                            PackageName = packageName,
                            AppType = AppType.Shortcut,
                            ShortcutBitmap = shortCutbitmap
                        };
                        DesktopAppsAddedAsync?.Invoke(this, new AppListEventArgs(new List<App> { app }));
                    }
                    else
                    {
                        Utilities.ShowToast(mainActivity, Resource.String.FockShortcutErrorMessage);
                    }
                }
                else
                {
                    Utilities.ShowToast(mainActivity, Resource.String.FockShortcutErrorMessage);
                }
            }
            catch (System.Exception ex)
            {
                Utilities.ShowToast(mainActivity, Resource.String.FockShortcutErrorMessage);
                Utilities.SendEmailForBenignException(this.mainActivity, ex, "AppService.CreateShortcut");
            }
        }

        /// <summary>
        /// Copies a file-explorer control into a new desktop item: a SystemFile becomes a
        /// SystemFileShortcut and every other type a SystemFolderShortcut. Name keeps the control's
        /// Name, which LoadIcon and GetTextIconAsync read as the storage media type.
        /// </summary>
        internal void CreateDesktopShortcut(DesktopAppControlBase feControl)
        {
            var appType = feControl.AppType == AppType.SystemFile ? AppType.SystemFileShortcut : AppType.SystemFolderShortcut;

            App app = new App()
            {
                Label = feControl.Label,
                PackageName = feControl.PackageName, 
                AppType = appType,
                Name = feControl.Name,
                ShortcutBitmap = feControl.ShortcutBitmap
            };
            DesktopAppsAddedAsync?.Invoke(this, new AppListEventArgs(new List<App> { app }));
            Utilities.ShowToast(this.mainActivity, Resource.String.SuccessfulCreateShortcut);
        }

        /// <summary>
        /// Only system file and folder shortcuts have a text icon, taken from file explorer
        /// metadata for the item's media type and path. A null app, any other type or a None media
        /// type gives an empty string.
        /// </summary>
        internal async Task<string> GetTextIconAsync(App app)
        {
            if (app == null)
            {
                return string.Empty;
            }
            if (app.AppType == AppType.SystemFileShortcut || app.AppType == AppType.SystemFolderShortcut)
            {
                var mediaType = Utilities.GetStorageMediaType(app.Name);
                if (mediaType == StorageMediaType.None)
                {
                    return string.Empty;
                }
                FileMetadata fileOrFolderMetaData = await mainActivity.FileExplorerService.GetFileOrFolderMetaDataAsync(mediaType, app.AppType, app.PackageName, null, false, 0);
                return fileOrFolderMetaData.Icon;
            }
            return string.Empty;
        }

        /// <summary>
        /// Picks the icon source by what the App carries: any App with LauncherActivityInfo uses
        /// the icon pack when it is operational, otherwise the badged activity icon; system
        /// shortcuts get a thumbnail by media type. A null app, any other case and any exception
        /// give null.
        /// </summary>
        public async Task<Drawable> LoadIcon(App app)
        {
            try
            {
                if (app == null)
                {
                    return null;
                }
                //Check LauncherActivityInfo first for Microsoft Office Apps because they are unable to retrieve in BITMAP format
                if (app.LauncherActivityInfo != null)
                {
                    var iconPackService = this.mainActivity.IconPackService;
                    if (iconPackService.IsOperational)
                    {
                        return iconPackService.FetchIconBitmap(app, app.LauncherActivityInfo);
                    }
                    // Density 0 requests the default density; the badged icon carries the profile
                    // badge for apps of other profiles.
                    return app.LauncherActivityInfo.GetBadgedIcon(0);
                }
                else if (app.AppType == AppType.SystemFileShortcut || app.AppType == AppType.SystemFolderShortcut)
                {
                    var mediaType = Utilities.GetStorageMediaType(app.Name);
                    if (mediaType == StorageMediaType.None || string.IsNullOrEmpty(app.PackageName))
                    {
                        return null;
                    }
                    if (mediaType == StorageMediaType.Files)
                    {
                        return await FileExplorerService.GetThumbnailDrawableFromFilesAsync(mainActivity, app.PackageName);
                    }
                    else if (mediaType == StorageMediaType.OneDrive && app.AppType == AppType.SystemFileShortcut)
                    {
                        return await mainActivity.OneDriveService.GetThumbnailDrawableStartThreadedAsync(app.PackageName, null);
                    }
                    else if (FileExplorerService.IsMediaRelatedFoldersOrFiles(mediaType))
                    {
                        // The media id is the last path segment: a PackageName ending in /57 gives
                        // 57. Split always yields at least one element, and a segment that isn't a
                        // number leaves the id at 0.
                        string[] packageNameParts = app.PackageName.Split(System.IO.Path.AltDirectorySeparatorChar);
                        long.TryParse(packageNameParts.Length > 0 ? packageNameParts[packageNameParts.Length - 1] : app.PackageName, out long idToUse);
                        return FileExplorerService.GetThumbnailDrawableFromMedia(mainActivity, mediaType, app.PackageName, idToUse);
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Delegate types for the events above; the Task-returning ones back the events named
        /// Async.
        /// </summary>
        public delegate void AppEventHandler(object sender, AppEventArgs e);

        public delegate Task AppEventHandlerAsync(object sender, AppEventArgs e);

        public delegate void AppListEventHandler(object sender, AppListEventArgs e);

        public delegate Task AppListEventHandlerAsync(object sender, AppListEventArgs e);

        public delegate void AppPackageEventHandler(object sender, AppPackageEventArgs e);

        public delegate Task AppPackageEventHandlerAsync(object sender, AppPackageEventArgs e);

        public delegate void AppUniqueInfoEventHandler(object sender, AppUniqueInfoEventArgs e);

        public delegate Task AppUniqueInfoEventHandlerAsync(object sender, AppUniqueInfoEventArgs e);

        public delegate Task AppUniqueInfoListEventHandlerAsync(object sender, AppUniqueInfoListEventArgs e);

        public delegate void DesktopAppEventHandler(object sender, DesktopAppEventArgs e);

        public delegate void DesktopAppListEventHandler(object sender, DesktopAppListEventArgs e);

        public delegate Task EventHandlerAsync(object sender, EventArgs e);

        public delegate void FolderSecurityEventHandler(object sender, FolderSecurityEventArgs e);
    }
}
