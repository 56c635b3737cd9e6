/*
 * Builds and drives a Windows-style start panel: a ribbon of buttons, an expandable list of apps
 * grouped by letter with a touchable letter index and a letter grid, a search box that filters
 * that list, and rows of app tiles. Initialize must run once before anything else, because it
 * looks up the child views, creates the list adapter and subscribes to app-service, settings,
 * notification and recycle-bin events, and every later handler assumes those fields are set.
 * Settings changes flow into handlers that rewrite layout parameters or rebuild the tile rows,
 * while app-service changes push fresh lists into the adapter, whose data-changed event then
 * rebuilds the letter index. Most ribbon handlers are static and receive the main activity, and
 * the panel expand and contract step finds this view through that activity by resource id. Tile
 * controls are kept both inside the row layouts and in a list used for lookups, and the two are
 * cleared and refilled together.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Util;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Adapters;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using JoanZapata.XamarinIconify;
using JoanZapata.XamarinIconify.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Acts as its own touch listener for the vertical letter index and as the query listener for
    /// the search box, so both kinds of callback land in this class.
    /// </summary>
    public class WindowsStartViewLayout : DynamicViewLayoutBase, View.IOnTouchListener, SearchView.IOnQueryTextListener
    {
        /// <summary>
        /// Taken from the main activity in Initialize, which is why every handler that reads app
        /// lists runs only after initialization.
        /// </summary>
        private AppService appService;

        /// <summary>
        /// Height of one letter cell in the side index, and also the divisor OnTouch uses to turn a
        /// touch position into a group index, so the two must stay equal.
        /// </summary>
        private int indexLetterHeight;
        /// <summary>
        /// Width of the side index column, subtracted from the list width whenever the index is
        /// shown.
        /// </summary>
        private int indexLetterWidth;

        private LinearLayout leftLayout;
        private ScrollView alphabetGridScrollView;
        private ScrollView alphabetRowScrollView;
        private GridLayout alphabetGridLayout;
        private GridLayout alphabetRowLayout;
        private LinearLayout middleListViewLayout;
        private ExpandableListView expandableListView;
        private AppExpandableListAdapter expandableListViewAdapter;
        private LinearLayout tiledAppsLayout;
        private LinearLayout tilesRootContainer;
        private SearchView startViewAppsSearchBox;
        /// <summary>
        /// Holds the same tile controls that sit in the rows of tilesRootContainer, and is used to
        /// find a tile by app, to recolor tiles and to set badges. InitializeTiledAppsView clears
        /// both at once so they stay in step.
        /// </summary>
        private List<TiledAppControl> tiledAppControlList;
        private IconizedButton hiddenApps;
        private LinearLayout searchStartViewAppsLayout;

        // this is used in case the user is long-pressing
        // to quickly go through the letters
        private int earlierGroupIndex = -1;

        public WindowsStartViewLayout(Context context) : base(context)
        {
        }

        public WindowsStartViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WindowsStartViewLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        /// <summary>
        /// Used by the Android runtime when it wraps an existing Java view object, not by app code.
        /// </summary>
        protected WindowsStartViewLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        /// <summary>
        /// Runs only once: later calls return at once because initialized is checked first. The
        /// order matters, since views are looked up before handlers that use them are subscribed or
        /// called.
        /// </summary>
        public override void Initialize()
        {
            if (initialized)
            {
                return;
            }

            base.Initialize();

            tiledAppControlList = new List<TiledAppControl>();
            // Read before any event subscription below, because the handlers call into it.
            appService = mainActivity.AppService;

            // Device margins are reused as the letter cell size of the side index.
            indexLetterHeight = mainActivity.DeviceConstants.WideMargin;
            indexLetterWidth = mainActivity.DeviceConstants.XXWideMargin;

            leftLayout = FindViewById<LinearLayout>(Resource.Id.windows10StyleStartView_leftLinearLayout);
            // Subscribed before the tiles are built, so an uninstall that arrives during setup is
            // still reconciled against the tile list.
            appService.AppUninstalled += AppService_AppUninstalled;

            tiledAppsLayout = FindViewById<LinearLayout>(Resource.Id.tilesLayout);
            tilesRootContainer = FindViewById<LinearLayout>(Resource.Id.tilesRootContainer);
            startViewAppsSearchBox = FindViewById<SearchView>(Resource.Id.windows10StyleStartView_searchView);
            // Routes typing and submitting in the search box to OnQueryTextChange and
            // OnQueryTextSubmit, which both filter the app list.
            startViewAppsSearchBox.SetOnQueryTextListener(this);

            // setup all item handlers
            // first the main ribbon buttons
            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonPayment)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnPaymentButtonClickAsync);
            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonNotifications)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnImagesButtonClickAsync);
            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonAbout)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnAboutButtonClickAsync);
            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonPower)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnPowerButtonClickAsync);
            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonPersonalize)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnPersonalizeButtonClickAsync);
            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonSettings)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnSettingsButtonClick);
            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonHamburger)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnHamburgerButtonClickAsync);

            hiddenApps = FindViewById<IconizedButton>(Resource.Id.hiddenApps);
            var iconColor = ThemeUtilities.TileColor;
            // Opens the Personalize window on its apps page, where hidden apps are managed.
            hiddenApps.Click += HiddenApps_Click;

            FindViewById<RibbonHorizontalButtonControl>(Resource.Id.ribbonResize)
                .ConfigureAsyncButtonHandlers((MainActivity) Context, null, OnResizeButtonClickAsync);
            searchStartViewAppsLayout = FindViewById<LinearLayout>(Resource.Id.windows10StyleStartView_search_layout);

            // Builds the tile rows from the current tiled apps before any tile events are
            // subscribed, so the first AppsTiled event adds to a populated list instead of
            // duplicating it.
            InitializeTiledAppsView();

            mainActivity.LauncherSettings.ShowTilesInThemeColorSettingChanged += LauncherSettings_TilesColorChanged;
            // A launcher style change reaches two handlers: this one recolors the tiles and the
            // one subscribed further down redraws the search box corners.
            mainActivity.LauncherSettings.LauncherStyleChanged += LauncherSettings_TilesColorChanged;
            mainActivity.LauncherSettings.TilesColorChanged += LauncherSettings_TilesColorChanged;
            mainActivity.LauncherSettings.FolderColorChanged += LauncherSettings_FolderColorChanged;
            appService.AppsTiled += (sender, e) =>
            {
                // Newly tiled apps are added one by one without a full rebuild, and the
                // recycle-bin flag refreshes its icon in case the recycle bin itself was tiled.
                e.Apps.ForEach(t => InflateNewTiledApp(t, checkRecycleBinIcon: true));
            };
            mainActivity.NotificationDataList.NotificationDataChangedAsync += NotificationDataList_NotificationDataChangedAsync;
            appService.AppsRemovedOrAddedAsync += AppService_AppsRemovedOrAddedAsync;
            appService.HiddenAppsStatusChanged += AppService_HiddenAppsStatusChanged;
            appService.TiledAppsChanged += AppService_TiledAppsChanged;
            mainActivity.LauncherSettings.PinnedAppsColumnsCountChanged += LauncherSettings_TiledAppsSettingsChanged;
            mainActivity.LauncherSettings.PinnedAppsLabelHideSettingChanged +=
                LauncherSettings_TiledAppsSettingsChanged;
            mainActivity.LauncherSettings.StartViewHeightChanged += LauncherSettings_StartViewHeightChanged;
            mainActivity.LauncherSettings.HideAppSearchViewSettingChanged +=
                LauncherSettings_HideAppSearchViewSettingChanged;
            mainActivity.LauncherSettings.StartViewWidthChanged += LauncherSettings_StartViewWidthChanged;
            mainActivity.LauncherSettings.HideAppIndexSettingChanged += LauncherSettings_HideAppIndexSettingChanged;
            mainActivity.LauncherSettings.TileWidthChanged += LauncherSettings_TileWidthChanged;
            mainActivity.LauncherSettings.LauncherStyleChanged += LauncherSettings_LauncherStyleChanged;
            mainActivity.RecycleBinMappingData.RecycleBinFillStateChanged += RecycleBinMappingData_RecycleBinFillStateChanged;
            mainActivity.AppService.RecentlyUsedAppsChanged += AppService_RecentlyUsedAppsChanged;
            mainActivity.LauncherSettings.DoNotShowHiddenAppsButtonSettingChanged += LauncherSettings_DoNotShowHiddenAppsButtonSettingChanged;
            mainActivity.AppService.AppLabelChanged += AppService_AppLabelChanged;

            // Calls each settings handler once with null arguments so the current settings are
            // applied at startup, the same way a later change would apply them.
            LauncherSettings_LauncherStyleChanged(null, null);
            // Must come before UpdateExpandableListViewData, which needs the adapter created here,
            // and before the search-view handler, whose height update uses the list view found
            // here.
            InitializeExpandableListView();
            UpdateExpandableListViewData();
            LauncherSettings_HideAppSearchViewSettingChanged(null, null);
            LauncherSettings_DoNotShowHiddenAppsButtonSettingChanged(null, null);
        }

        /// <summary>
        /// Only the corner radius of the search box background changes between styles: 0 gives
        /// square corners in legacy mode, otherwise the device's narrow radius is used.
        /// </summary>
        private void LauncherSettings_LauncherStyleChanged(object sender, EventArgs e)
        {
            // windows 10 style colors are different
            int radius = mainActivity.LauncherSettings.IsLegacyWindows10Mode
                ? 0
                : mainActivity.DeviceConstants.NarrowRadius;
            searchStartViewAppsLayout.SetRoundedViewColorAndRadius(ThemeUtilities.SearchViewBackgroundColor,
                cornerRadius: radius);
        }

        /// <summary>
        /// The index row is shown only while the app list itself is showing and the index is not
        /// hidden. Widths are then recomputed because the list width depends on whether the index
        /// column takes space.
        /// </summary>
        private void LauncherSettings_HideAppIndexSettingChanged(object sender, EventArgs e)
        {
            SetAlphabetRowScrollViewVisibility(middleListViewLayout.Visibility == ViewStates.Visible);
            LauncherSettings_StartViewWidthChanged(null, null);
        }

        private void SetAlphabetRowScrollViewVisibility(bool visible)
        {
            SetAlphabetRowScrollViewVisibility(mainActivity, alphabetRowScrollView, visible);
        }

        /// <summary>
        /// Static so the static ExpandOrContractLeftPanel can use it on a view it looked up itself.
        /// The HideAppIndex setting always wins: with it set, the row stays gone even when visible
        /// is true.
        /// </summary>
        private static void SetAlphabetRowScrollViewVisibility(MainActivity mainActivity, ScrollView scrollView, bool visible)
        {
            scrollView.Visibility = visible && !mainActivity.LauncherSettings.HideAppIndex
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        private void AppService_AppLabelChanged(object sender, EventArgs e)
        {
            // A renamed app can change its letter group and sort order, so all lists are reloaded
            // into the adapter.
            UpdateExpandableListViewData();
        }

        private void LauncherSettings_HideAppSearchViewSettingChanged(object sender, EventArgs e)
        {
            // Hiding the search box changes the panel height, so the height handler is run again
            // to drop or add the search row's height.
            searchStartViewAppsLayout.Visibility = mainActivity.LauncherSettings.HideAppSearchView
                ? ViewStates.Gone
                : ViewStates.Visible;
            LauncherSettings_StartViewHeightChanged(null, null);
        }

        private void HiddenApps_Click(object sender, EventArgs e)
        {
            _ = mainActivity.WindowsManager.CreateNewWindowAsync("Personalize",
                "HelpPage", PersonalizeView.RibbonButtonId_Apps);
        }

        /// <summary>
        /// Only the recently used group is refreshed; the full app list and the fresh apps list
        /// stay as they are.
        /// </summary>
        private void AppService_RecentlyUsedAppsChanged(object sender, EventArgs e)
        {
            expandableListViewAdapter.UpdateRecentlyUsedApps(appService.GetUnsecuredRecentlyUsedApps());
        }

        /// <summary>
        /// Sizes the list, the letter grid and the index row from the StartViewWidth setting.
        /// Example: a width of 400 with an index column 40 wide gives the list 360, while with the
        /// index hidden the list takes all 400.
        /// </summary>
        private void LauncherSettings_StartViewWidthChanged(object sender, EventArgs e)
        {
            var startViewAppWidth = mainActivity.LauncherSettings.StartViewWidth;

            // set layout width without go-to-index column
            var expandableListViewParams = expandableListView.LayoutParameters;
            expandableListViewParams.Width = startViewAppWidth - (mainActivity.LauncherSettings.HideAppIndex ? 0 : indexLetterWidth);
            expandableListView.LayoutParameters = expandableListViewParams;

            // set grid width to be same width as all apps column
            var alphabetGridScrollViewParams = alphabetGridScrollView.LayoutParameters;
            alphabetGridScrollViewParams.Width = startViewAppWidth;
            alphabetGridScrollView.LayoutParameters = alphabetGridScrollViewParams;
            if (!mainActivity.LauncherSettings.HideAppIndex)
            {
                // always fit to window content according to window width
                var alphabetRowScrollViewParams = alphabetRowScrollView.LayoutParameters;
                alphabetRowScrollViewParams.Width = ViewGroup.LayoutParams.WrapContent;
                alphabetRowScrollView.LayoutParameters = alphabetRowScrollViewParams;
            }
        }

        /// <summary>
        /// The list takes exactly StartViewHeight, and the outer left layout adds room for the
        /// search row only while it is shown. Example: height 600, window thickness 40 and control
        /// margin 8 give 648 with search visible and 600 with it hidden.
        /// </summary>
        private void LauncherSettings_StartViewHeightChanged(object sender, EventArgs e)
        {
            var startViewHeight = mainActivity.LauncherSettings.StartViewHeight;

            // set list height
            var expandableListViewParams = expandableListView.LayoutParameters;
            expandableListViewParams.Height = startViewHeight;
            expandableListView.LayoutParameters = expandableListViewParams;

            var windowLayoutParams = leftLayout.LayoutParameters;
            windowLayoutParams.Height = startViewHeight + (mainActivity.LauncherSettings.HideAppSearchView ? 0 : mainActivity.DeviceConstants.WindowThickness + mainActivity.DeviceConstants.ControlMargin);
            leftLayout.LayoutParameters = windowLayoutParams;
        }

        /// <summary>
        /// Applies a new tile size to every tile in every row without rebuilding them. Children
        /// that are not tile controls are skipped, and each row is assumed to be a LinearLayout as
        /// GetOrCreateLayoutToDrawNewTile creates them.
        /// </summary>
        private void LauncherSettings_TileWidthChanged(object sender, EventArgs e)
        {
            var tileSize = TiledAppControl.GetSizeOfTile(mainActivity);
            var tileRowsCount = tilesRootContainer.ChildCount;
            for (int i = 0; i < tileRowsCount; i++)
            {
                var tileRow = (LinearLayout) tilesRootContainer.GetChildAt(i);
                var childCount = tileRow.ChildCount;
                for (int j = 0; j < childCount; j++)
                {
                    var child = tileRow.GetChildAt(j);
                    if (child is TiledAppControl tiledAppControl)
                    {
                        var tileParams = tiledAppControl.LayoutParameters;
                        tileParams.Width = tileSize.X;
                        tileParams.Height = tileSize.Y;
                        tiledAppControl.LayoutParameters = tileParams;
                    }
                }
            }
        }

        /// <summary>
        /// Walks all rows and gives the recycle-bin tile, recognized by its package name matching
        /// the recycle bin folder path, the bitmap for the current fill state. Other tiles are left
        /// alone, and nothing happens when the recycle bin is not tiled.
        /// </summary>
        private void RecycleBinMappingData_RecycleBinFillStateChanged(object sender, EventArgs e)
        {
            var tileRowsCount = tilesRootContainer.ChildCount;
            for (int i = 0; i < tileRowsCount; i++)
            {
                var tileRow = (LinearLayout) tilesRootContainer.GetChildAt(i);
                var childCount = tileRow.ChildCount;
                for (int j = 0; j < childCount; j++)
                {
                    var child = tileRow.GetChildAt(j);
                    if (child is TiledAppControl tiledAppControl &&
                        tiledAppControl.PackageName == mainActivity.MemoryService.RecycleBinFolderPath)
                    {
                        tiledAppControl.SetShortcutBitmap(
                            mainActivity.RecycleBinMappingData.RecycleBinBitmap);
                    }
                }
            }
        }

        /// <summary>
        /// Column count and label visibility both affect how tiles are built and packed into rows,
        /// so the whole tile area is rebuilt.
        /// </summary>
        private void LauncherSettings_TiledAppsSettingsChanged(object sender, EventArgs e)
        {
            InitializeTiledAppsView();
        }

        private void LauncherSettings_FolderColorChanged(object sender, EventArgs e)
        {
            InitializeTiledAppsView();
        }

        /// <summary>
        /// Rebuilds the tile area from the app service: both the views and the lookup list are
        /// emptied first, then each tiled app is inflated again in order. The area is hidden when
        /// there are no tiled apps, and InflateNewTiledApp makes it visible again once a tile is
        /// added.
        /// </summary>
        private void InitializeTiledAppsView()
        {
            // tended to get duplicates when the user navigates to this window
            tilesRootContainer.RemoveAllViews();
            tiledAppControlList.Clear();

            var tiledApps = appService.GetUnsecuredTiledApps();
            if (tiledApps.Count() == 0)
            {
                tiledAppsLayout.Visibility = ViewStates.Gone;
            }

            foreach (var app in tiledApps)
            {
                InflateNewTiledApp(app);
            }

            // Run once after the rebuild instead of per tile, so the recycle-bin tile gets the
            // correct icon.
            RecycleBinMappingData_RecycleBinFillStateChanged(null, null);
        }

        private void AppService_TiledAppsChanged(object sender, EventArgs e)
        {
            InitializeTiledAppsView();
        }

        /// <summary>
        /// The hidden-apps button appears only when the setting does not suppress it and at least
        /// one app is actually hidden.
        /// </summary>
        private void LauncherSettings_DoNotShowHiddenAppsButtonSettingChanged(object sender, EventArgs e)
        {
            bool doShowView = !mainActivity.LauncherSettings.DoNotShowHiddenAppsButton && mainActivity.AppService.GetAllHiddenApps().Count > 0;
            hiddenApps.Visibility = doShowView ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Hiding or unhiding changes which apps the list shows and may change whether any hidden
        /// app exists, so both the list and the button are updated.
        /// </summary>
        private void AppService_HiddenAppsStatusChanged(object sender, EventArgs e)
        {
            UpdateExpandableListViewData();
            LauncherSettings_DoNotShowHiddenAppsButtonSettingChanged(null, null);
        }

        /// <summary>
        /// Awaits an already finished delay, so the method runs straight through while still
        /// matching the async event signature.
        /// </summary>
        private async Task AppService_AppsRemovedOrAddedAsync(object sender, EventArgs e)
        {
            await Task.Delay(0);
            UpdateExpandableListViewData();
        }

        private void AppService_AppUninstalled(object sender, AppPackageEventArgs e)
        {
            ReconcileTiledAppsOnPotentialUninstall(e.PackageName);
        }

        /// <summary>
        /// Only acts when tiles exist and the package is no longer among the installed apps. Tiles
        /// whose package name contains the given name are removed from the desktop view, and the
        /// tile area is rebuilt when at least one matched.
        /// </summary>
        private void ReconcileTiledAppsOnPotentialUninstall(string packageName)
        {
            if (tiledAppControlList.Count > 0)
            {
                // there is nothing in the installed apps that is in the tiled app... this must have been uninstalled
                if (!appService.GetAllInstalledApps().Any(t => t.PackageName == packageName))
                {
                    var matchingApps = tiledAppControlList.Where(t => t.PackageName.Contains(packageName));
                    mainActivity.AppService.RemoveAppsFromDesktopView(matchingApps);
                    if (matchingApps.Count() > 0) // that means there was a change
                    {
                        InitializeTiledAppsView();
                    }
                }
            }
        }

        /// <summary>
        /// Recolors existing tiles in place with the current theme tile color instead of rebuilding
        /// them.
        /// </summary>
        private void LauncherSettings_TilesColorChanged(object sender, EventArgs e)
        {
            var tileColor = ThemeUtilities.TileColor;
            foreach (var tiledAppControl in tiledAppControlList)
            {
                tiledAppControl.SetTileBackgroundColor(tileColor);
            }
        }

        /// <summary>
        /// Ribbon handlers share one signature, the main activity, the pressed view and an optional
        /// view id, so they can all be passed to ConfigureAsyncButtonHandlers; this one just opens
        /// the payment dialog.
        /// </summary>
        public static async Task OnPaymentButtonClickAsync(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            mainActivity.BillingService.ShowPaymentDialog();
        }

        /// <summary>
        /// Opens a folder window on the images root: the window id is built from the localized
        /// header, the media type name and an empty path, and the same id goes into the first
        /// navigation step.
        /// </summary>
        public static async Task OnImagesButtonClickAsync(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            var defaultStorageMediaType = StorageMediaType.Images;
            var folderHeader = mainActivity.GetString(Resource.String.Images);
            var path = string.Empty;
            var defaultWindowId = FolderView.GetWindowViewId(folderHeader, defaultStorageMediaType.ToString(), path);
            Utilities.UpdateDynamicViewsVisibility(mainActivity, ViewToOpen, out var hasAddedMainPanelView);
            var navigationStep = new NavigationStep(defaultStorageMediaType, defaultWindowId, folderHeader, path);
            await mainActivity.WindowsManager.CreateNewWindowAsync(nameof(FolderView), defaultWindowId, navigationStep);
        }

        /// <summary>
        /// Ignores the passed view id and always shows the app info layout.
        /// </summary>
        public static async Task OnAboutButtonClickAsync(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            Utilities.UpdateDynamicViewsVisibility(mainActivity, Resource.Id.appInfoLayout, out bool hasAddedMainPanelView);
        }

        /// <summary>
        /// Builds the power menu anchored to the pressed button; each item runs its own action when
        /// clicked.
        /// </summary>
        public static async Task OnPowerButtonClickAsync(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            var menu = new IconizedMenu(mainActivity, button);
            menu.MenuItemClicked += async (sender, e) =>
            {
                var menuControl = ((PopupMenuItemControl) sender);
                switch (menuControl.ItemId)
                {
                    // wireless
                    case Resource.Id.wirelessMenuItem:
                        mainActivity.LauncherWifiService.LaunchAirplanModeSettings();
                        break;
                    // kill the app and relaunch so that we clear all data
                    case Resource.Id.restart_menuItem:
                        mainActivity.Recreate();
                        break;
                    // change launcher
                    case Resource.Id.changeLauncher_menuItem:
                        mainActivity.TryStartActivityForResult(
                            mainActivity.PermissionsManager.ChangeLauncherIntent,
                            RequestCode.StartActivityForResult,
                            Resource.String.changeLauncher_toast,
                            "OnPowerButtonClick.menu_changeLauncher");
                        break;
                    // set do not disturb on
                    case Resource.Id.dnd_menuItem:
                        // The device is silenced only when the do-not-disturb permission check
                        // succeeds.
                        if (mainActivity.PermissionsManager.CheckDontDisurbPermission(
                            PermissionsManager.DoNotDisturbPermissionRequestId))
                        {
                            await mainActivity.LauncherAudioService.MakeDeviceSilentAsync();
                        }

                        break;
                    // lock the device
                    case Resource.Id.lockDevice_menuItem:
                        mainActivity.DeviceAdminService.LockDevice();
                        break;
                }
            };
            menu.Inflate(Resource.Menu.ribbon_power);
            // do not show change launcher if no other launcher exists
            if (!mainActivity.PermissionsManager.DoesChangeLauncherIntentExistOnDevice())
            {
                menu.HideMenuItem(Resource.Id.changeLauncher_menuItem);
            }
            // do not show wireless if device does not have the wireless feature
            if (!mainActivity.PermissionsManager.DoesWirelessIntentExistOnDevice())
            {
                menu.HideMenuItem(Resource.Id.wirelessMenuItem);
            }
            // do not show DND if device does not have the do not disturb feature
            if (!mainActivity.PermissionsManager.DoesDoNotDisturbIntentExistOnDevice())
            {
                menu.HideMenuItem(Resource.Id.dnd_menuItem);
            }
            menu.Show();
        }

        /// <summary>
        /// Defaults allow calling this without a button or view id; it opens the Personalize window
        /// on its help page.
        /// </summary>
        public static async Task OnPersonalizeButtonClickAsync(MainActivity mainActivity, View button = null, int? ViewToOpen = null)
        {
            Utilities.UpdateDynamicViewsVisibility(mainActivity, ViewToOpen, out bool hasAddedMainPanelView);
            await mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", "HelpPage", null);
        }

        /// <summary>
        /// Instance method, unlike the other ribbon handlers, because it reads this view's list
        /// layout. A visible app list means the expand branch runs, which hides the list; otherwise
        /// the contract branch shows it again.
        /// </summary>
        public async Task OnHamburgerButtonClickAsync(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            bool shouldExpandPanel = middleListViewLayout.Visibility == ViewStates.Visible;
            ExpandOrContractLeftPanel(mainActivity, shouldExpandPanel);
        }

        /// <summary>
        /// The panel is contracted before the resize dialog opens. Any failure while building or
        /// showing the dialog becomes a toast plus a reported exception instead of a crash.
        /// </summary>
        public static async Task OnResizeButtonClickAsync(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            try
            {
                // make it not expanded since we need to resize
                ExpandOrContractLeftPanel(mainActivity, false);
                var tag = "startViewResize_fragment";
                var control = new StartViewResizeControl(mainActivity);
                var resizeLayout = new TransparentDialogFragment(control);
                // The control gets a reference to the dialog that hosts it, so it must be
                // initialized after the dialog is created and before Show.
                control.Initialize(mainActivity, resizeLayout);
                resizeLayout.Show(mainActivity.SupportFragmentManager, tag);
            }
            catch (Exception e)
            {
                mainActivity.ShowToast(Resource.String.startViewResizeError);
                mainActivity.SendEmailForBenignException(e, "Error during OnResizeButtonClick");
            }
        }

        /// <summary>
        /// Finds this view through the activity by resource id and toggles it. With expand true,
        /// the app list and tiles are gone and the width is button size plus app list width, for
        /// example 48 + 300 = 348; with expand false, the list and tiles are visible and the width
        /// is just the button size. The letter grid is hidden in both cases.
        /// </summary>
        static void ExpandOrContractLeftPanel(MainActivity mainActivity, bool expand)
        {
            var winx10Layout = mainActivity.FindViewById<WindowsStartViewLayout>(Resource.Id.windowsStartView);
            var middleListView = winx10Layout.FindViewById<LinearLayout>(Resource.Id.middleListViewLayout);
            var alphabetGridView = winx10Layout.FindViewById<ScrollView>(Resource.Id.windows10StyleStartView_alphabetGridScrollView);
            var alphabetTableView = winx10Layout.FindViewById<ScrollView>(Resource.Id.windows10StyleStartView_alphabetRowScrollView);
            var tilesLayout = winx10Layout.FindViewById<LinearLayout>(Resource.Id.appTilesLayout);

            middleListView.Visibility = expand ? ViewStates.Gone : ViewStates.Visible;
            alphabetGridView.Visibility = ViewStates.Gone;
            // Goes through the shared helper so the HideAppIndex setting is still respected.
            SetAlphabetRowScrollViewVisibility(mainActivity, alphabetTableView, !expand);
            tilesLayout.Visibility = expand ? ViewStates.Gone : ViewStates.Visible;

            // change width of view
            var windowLayoutParams = winx10Layout.leftLayout.LayoutParameters;
            // Reads the field of the view that was found, since this method is static and has no
            // instance of its own.
            var buttonSize = winx10Layout.mainActivity.DeviceConstants.ButtonSize;
            var appListWidth = mainActivity.DeviceConstants.StartViewAppListWidth;
            windowLayoutParams.Width = expand ? buttonSize + appListWidth : buttonSize;
            winx10Layout.leftLayout.LayoutParameters = windowLayoutParams;
        }

        /// <summary>
        /// Awaits a finished delay before launching the system settings activity; the toast
        /// resource is passed for the case where the activity cannot be started.
        /// </summary>
        public static async Task OnSettingsButtonClick(MainActivity mainActivity, View button = null, int? ViewToOpen = null)
        {
            Utilities.UpdateDynamicViewsVisibility(mainActivity, ViewToOpen, out bool hasAddedMainPanelView);

            // don't let this blank screen stare us in the face
            await Task.Delay(0);
            mainActivity.TryStartActivityForResult(
                new Intent(Settings.ActionSettings),
                RequestCode.StartActivityForResult,
                Resource.String.changeLauncher_toast,
                "OnSettingsButtonClick");
        }

        /// <summary>
        /// Updates the badge count of each tile whose app is among the changed packages; packages
        /// with no tile are skipped.
        /// </summary>
        private async Task NotificationDataList_NotificationDataChangedAsync(object sender, AppPackageListEventArgs e)
        {
            await Task.Delay(0);
            e.PackageNames.ForEach(t =>
            {
                var tiledAppControl =
                    AppService.FindUniqueItem(tiledAppControlList, new AppUniqueInfo(t));
                if (tiledAppControl != null)
                {
                    tiledAppControl.BadgeCount =
                        mainActivity.NotificationDataList.GetBadgeCount(t);
                }
            });
        }

        /// <summary>
        /// Adds a tile for one app unless the app is null or already has a tile in the lookup list,
        /// so repeated events for the same app add nothing. The new tile goes into the first row
        /// with room and makes the tile area visible.
        /// </summary>
        private void InflateNewTiledApp(App app, bool checkRecycleBinIcon = false)
        {
            if (app == null)
            {
                return;
            }

            var existingTiledAppControl =
                AppService.FindUniqueItem(tiledAppControlList, app);
            if (existingTiledAppControl != null)
            {
                return;
            }

            var control = new TiledAppControl(mainActivity);
            control.Initialize(app, isTile: true);
            GetOrCreateLayoutToDrawNewTile().AddView(control);
            tiledAppControlList.Add(control);
            tiledAppsLayout.Visibility = ViewStates.Visible;
            if (checkRecycleBinIcon)
            {
                RecycleBinMappingData_RecycleBinFillStateChanged(null, null);
            }
        }

        /// <summary>
        /// Returns the first row holding fewer tiles than the column setting, or appends a new
        /// horizontal row. Example: with 4 columns and rows holding 4, 4 and 2 tiles, the third row
        /// is returned; with rows of 4 and 4, a third row is created.
        /// </summary>
        private LinearLayout GetOrCreateLayoutToDrawNewTile()
        {
            var childCount = tilesRootContainer.ChildCount;
            for (int i = 0; i < childCount; i++)
            {
                var child = (LinearLayout) tilesRootContainer.GetChildAt(i);
                if (child.ChildCount < mainActivity.LauncherSettings.TiledAppsColumnsCount)
                {
                    return child;
                }
            }

            // there is no more space, add a new layout
            var tilesLayout = new LinearLayout(mainActivity) {Orientation = Orientation.Horizontal};
            tilesRootContainer.AddView(tilesLayout);
            return tilesLayout;
        }

        /// <summary>
        /// Finds the list and index views, sizes them from the settings, then attaches the adapter
        /// that handles group and child clicks. The index row gets this class as its touch
        /// listener, so its letters need no click handlers of their own.
        /// </summary>
        private void InitializeExpandableListView()
        {
            alphabetGridScrollView = FindViewById<ScrollView>(Resource.Id.windows10StyleStartView_alphabetGridScrollView);
            alphabetRowScrollView = FindViewById<ScrollView>(Resource.Id.windows10StyleStartView_alphabetRowScrollView);
            alphabetGridLayout = FindViewById<GridLayout>(Resource.Id.windows10StyleStartView_alphabetGridLayout);
            alphabetRowLayout = FindViewById<GridLayout>(Resource.Id.windows10StyleStartView_alphabetRowLayout);
            alphabetRowLayout.SetOnTouchListener(this);
            middleListViewLayout = FindViewById<LinearLayout>(Resource.Id.middleListViewLayout);
            expandableListView = FindViewById<ExpandableListView>(Resource.Id.expandableListView);
            LauncherSettings_StartViewHeightChanged(null, null);
            LauncherSettings_StartViewWidthChanged(null, null);

            expandableListViewAdapter = new AppExpandableListAdapter(mainActivity, expandableListView);
            expandableListView.SetAdapter(expandableListViewAdapter);
            expandableListView.SetOnGroupClickListener(expandableListViewAdapter);
            expandableListView.SetOnChildClickListener(expandableListViewAdapter);
            expandableListViewAdapter.OnFreshAppsClearButtonPressed +=
                Adapter_OnFreshAppsClearButtonPressed;
            expandableListViewAdapter.OnLabelButtonPressed +=
                ExpandableListViewAdapter_OnLabelButtonPressed;
            // Every data change rebuilds the side index, so the letters always match the groups
            // currently in the list.
            expandableListViewAdapter.DatSetChanged += ExpandableListViewAdapter_DatSetChanged;
        }

        private void ExpandableListViewAdapter_DatSetChanged(object sender, EventArgs e)
        {
            // list data changed... re-populate the side-bar index based on the new list
            PopulateAlphabetLayout(alphabetRowLayout, false);
        }

        /// <summary>
        /// Loads all apps, recently used apps and fresh apps from the app service and hands them to
        /// the adapter together.
        /// </summary>
        private void UpdateExpandableListViewData()
        {
            var appPackages = appService.GetUnsecuredAppPackages();
            var recentlyUsedAppsList = appService.GetUnsecuredRecentlyUsedApps();
            var freshAppsList = appService.GetUnsecuredFreshApps();
            expandableListViewAdapter.UpdateAllLists(appPackages, recentlyUsedAppsList, freshAppsList);
        }


        /// <summary>
        /// Showing the panel scrolls the list back to its first item when it is not already there,
        /// so it always reopens at the top.
        /// </summary>
        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                // reset to top (if not already there) when start view is shown
                // every time it is not shown and shown again,
                // the user would have to scroll to the top
                if (value == ViewStates.Visible && expandableListView.FirstVisiblePosition > 0)
                {
                    expandableListView.SetSelectionFromTop(0, 0);
                }

                base.Visibility = value;
            }
        }

        /// <summary>
        /// A group label press swaps the list and the side index for the full letter grid, built
        /// with clickable buttons that are sized and placed in columns.
        /// </summary>
        private void ExpandableListViewAdapter_OnLabelButtonPressed(object sender, EventArgs e)
        {
            middleListViewLayout.Visibility = ViewStates.Gone;
            SetAlphabetRowScrollViewVisibility(false);
            alphabetGridScrollView.Visibility = ViewStates.Visible;
            PopulateAlphabetLayout(alphabetGridLayout, organizeColumns: true);
        }

        /// <summary>
        /// Builds one cell per group for either the side index row or the letter grid.
        /// Single-character names are used as they are, the recently used and fresh groups get icon
        /// text, and any other longer name is left out. Each cell's Tag is its group position, and
        /// only grid cells get click handlers, so a grid cell jumps to group i.
        /// </summary>
        private void PopulateAlphabetLayout(GridLayout gridLayout, bool organizeColumns)
        {
            gridLayout.RemoveAllViews();
            var filteredGroupNames = expandableListViewAdapter.FilteredGroupNames;
            var itemCount = filteredGroupNames.Count;
            var tinyMargin = mainActivity.DeviceConstants.TinyMargin;
            var width = organizeColumns ? mainActivity.DeviceConstants.ButtonSize : indexLetterWidth;
            var height = organizeColumns ? mainActivity.DeviceConstants.ButtonSize : indexLetterHeight;
            var textSize = organizeColumns
                ? mainActivity.DeviceConstants.MediumTextSize
                : mainActivity.DeviceConstants.TinyTextSize;
            var recentlyUsedString = mainActivity.GetString(Resource.String.menu_recentlyUsed);
            var freshString = mainActivity.GetString(Resource.String.freshly_installed_apps);

            for (var i = 0; i < itemCount; i++)
            {
                var groupName = filteredGroupNames[i];
                if (groupName.Length > 1)
                {
                    if (groupName == recentlyUsedString)
                    {
                        groupName = ((Context)mainActivity).GetString(Resource.String.star_icon);
                    }
                    else if (groupName == freshString)
                    {
                        groupName = ((Context)mainActivity).GetString(Resource.String.iconic_refresh);
                    }
                    else
                    {
                        continue;
                    }
                }

                var letterButton = new IconTextView(mainActivity) { Text = groupName , TextSize = textSize, Tag = i};
                gridLayout.AddView(letterButton);

                // cfr: https://stackoverflow.com/questions/26589162/gridlayout-distributing-elements-evenly-in-a-weighted-way
                var param = letterButton.LayoutParameters;
                param.Width = width;
                param.Height = height;
                letterButton.Gravity = GravityFlags.Center;
                letterButton.LayoutParameters = param;

                // notice: for the letter row on the end of the view, we don't assign the handler (we use ontouch for that),
                // only for the buttons in the organizational column, we use the item click handler
                if (organizeColumns)
                {
                    letterButton.ConfigureAsyncButtonHandlers((MainActivity) Context, i, OnLetterButtonClickAsync);
                }
            }

            // only calibrate the column width if this is the all apps column
            if (organizeColumns)
            {
                // Fits the grid columns to the panel width plus a tiny margin on each side.
                // Example: width 400 and margin 2 give 404 to share among cells of button width.
                var optimalWidth = mainActivity.LauncherSettings.StartViewWidth + 2 * tinyMargin;
                gridLayout.OrganizeGridLayoutColumns(optimalWidth, width);
            }
        }

        /// <summary>
        /// Maps the touch position on the index row to a group index by dividing Y by the cell
        /// height. Example: with cells 30 high, Y 95 gives group 3. The list moves only when the
        /// index changes while sliding, and lifting the finger resets the remembered index.
        /// Returning true keeps the rest of the gesture coming to this listener.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                    int groupIndex = (int) e.GetY() / indexLetterHeight;
                    if (groupIndex != earlierGroupIndex)
                    {
                        _ = OnLetterButtonClickAsync(mainActivity, null, groupIndex);
                    }

                    earlierGroupIndex = groupIndex;
                    break;
                case MotionEventActions.Up:
                    earlierGroupIndex = -1;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns from the letter grid to the list with its side index and selects the given
        /// group. The index must not be null, because it is cast to int.
        /// </summary>
        private async Task OnLetterButtonClickAsync(MainActivity mainActivity, View button, int? selectedGroupIndex)
        {
            await Task.Delay(0);
            alphabetGridScrollView.Visibility = ViewStates.Gone;
            middleListViewLayout.Visibility = ViewStates.Visible;
            SetAlphabetRowScrollViewVisibility(true);
            expandableListView.SetSelectedGroup((int) selectedGroupIndex);
        }

        /// <summary>
        /// Clears the fresh apps in the service first so they do not come back at the next reload,
        /// then drops the group from the adapter.
        /// </summary>
        private void Adapter_OnFreshAppsClearButtonPressed(object sender, EventArgs e)
        {
            // remove it from our service so it does not show any more
            appService.ClearFreshlyInstalledApps();
            expandableListViewAdapter.RemoveFreshApps();
        }

        protected override int RecurringIntervalInMilliSeconds => 0;

        /// <summary>
        /// Resets the panel to its plain state: the search text is cleared without submitting, and
        /// the app list and tiles are shown at the narrow width.
        /// </summary>
        protected override async Task OneTimePopulationWorkAsync()
        {
            await Task.Delay(0);
            startViewAppsSearchBox.SetQuery(string.Empty, false);
            ExpandOrContractLeftPanel(mainActivity, false);
        }

        protected override async Task<bool> RecurringPopulationWorkAsync()
        {
            await Task.Delay(0);
            return false;
        }

        #region search related

        public bool OnQueryTextChange(string newText)
        {
            return ExecuteSearch(newText);
        }

        public bool OnQueryTextSubmit(string query)
        {
            return ExecuteSearch(query);
        }

        /// <summary>
        /// Both typing and submitting filter the list with the query. A failing filter shows an
        /// invalid-search toast instead of throwing, and returning false leaves the SearchView's
        /// own default handling in place.
        /// </summary>
        private bool ExecuteSearch(string query)
        {
            try
            {
                expandableListViewAdapter.Filter.InvokeFilter(query);
            } catch
            {
                mainActivity.ShowToast(Resource.String.invalidSearch);
            }

            return false;
        }

        #endregion
    }
}
