/*
 * Hosts the launcher desktop as a pager of grid pages, each holding app, folder and widget
 * controls placed on a cell grid sized by launcher settings. Setup waits for the first
 * DispatchDraw. It then wires handlers to the activity's services and settings, starts a
 * self-rescheduling wallpaper timer, and inflates stored desktop apps page by page through
 * GetOrCreatePage. Each placement goes through ValidateFreeGridSpaceForGivenApp and
 * IsRectangularSpaceAvailable, which scan appViewList for overlaps. appViewList, viewPages and
 * TotalDesktopCount form the shared state that the nested pager adapter reads, and removals and
 * moves end by trimming empty trailing desktops.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Com.TalmeRex.Launcher.WinX.Widgets;
using JoanZapata.XamarinIconify.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Orientation = Android.Widget.Orientation;
using View = Android.Views.View;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    /// <summary>
    /// Acts as its own page-change listener, so the static ActiveDesktopId follows the pager's
    /// selected page.
    /// </summary>
    public class DesktopView : RelativeLayout, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Set at the end of Initialize; DispatchDraw checks it so setup runs on the first draw
        /// pass and not again.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Plus-sign markers added directly to this layout at interior cell corners; null means
        /// they are not drawn yet, and ChangeGridMarksVisibility builds them on demand.
        /// </summary>
        private List<IconTextView> gridMarksViewList;
        /// <summary>
        /// Number of pages the adapter reports; it can be lower than viewPages.Count because
        /// trimmed pages stay cached in viewPages for reuse.
        /// </summary>
        private int totalDesktopCount = 0;
        private int TotalDesktopCount
        {
            get
            {
                return totalDesktopCount;
            }
            // Every write tells the adapter to re-query Count, so a loop of decrements notifies
            // once per step; before InflateAllApps creates the adapter, a write only stores the
            // value.
            set
            {
                totalDesktopCount = value;
                if (pagerAdapter != null)
                {
                    pagerAdapter.NotifyDataSetChanged();
                }
            }
        }
        /// <summary>
        /// Static so the visible page can be read without a reference to this view; OnPageSelected
        /// keeps it in step with the pager and Initialize resets it to 0.
        /// </summary>
        public static int ActiveDesktopId { get; private set; }
        private AppService appService;
        private PagerTabStrip pagerTabStrip;
        private MainActivity mainActivity;
        /// <summary>
        /// Top-level controls currently shown on any page; every grid occupancy check and every
        /// per-control settings update walks this list.
        /// </summary>
        private List<DesktopAppControl> appViewList;
        /// <summary>
        /// Last non-zero size seen by the unforced rotation check; both values must differ from the
        /// current size before a reorient runs.
        /// </summary>
        private int lastHeight;
        private int lastWidth;
        /// <summary>
        /// Time of the most recent OnPageScrolled callback, read by IsInScrollMode.
        /// </summary>
        private DateTime pageScrollTime;
        /// <summary>
        /// Starts at -1 so the first slideshow advance lands on wallpaper index 0.
        /// </summary>
        private int currentWallpaperIndex = -1;
        private LauncherViewPager viewPager;
        private WindowsTaskBarLayout taskbarView;
        public DesktopAppControl MovingAppControl { get; internal set; }
        private DesktopPagerAdapter pagerAdapter;
        /// <summary>
        /// Page layouts indexed by desktop id; the list only grows, through GetOrCreatePage, and
        /// the adapter returns these pages by position.
        /// </summary>
        private List<DesktopPageLayout> viewPages;
        /// <summary>
        /// Timer pair for RecurringCallback: runnable calls RecurringCallback, which schedules
        /// runnable again, giving a repeating wallpaper check.
        /// </summary>
        private Handler handler;
        private Action runnable;

        /// <summary>
        /// Each inflating constructor only loads the layout; the rest of setup waits for the first
        /// draw.
        /// </summary>
        public DesktopView(Context context) : base(context)
        {
            DrawViews(context);
        }

        public DesktopView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public DesktopView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        /// <summary>
        /// Used by the Java interop layer to wrap an existing native view; it neither inflates the
        /// layout nor creates viewPages.
        /// </summary>
        protected DesktopView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Runs once from DispatchDraw, and its order matters: mainActivity and appService are set
        /// before RegisterEvents subscribes to them, handler and runnable before the first
        /// RecurringCallback schedules itself, and taskbarView before any size query subtracts the
        /// taskbar height. The cast of Context throws InvalidCastException if the view is hosted by
        /// any other context type.
        /// </summary>
        private void Initialize()
        {
            ActiveDesktopId = 0;
            mainActivity = (MainActivity)Context;
            appService = mainActivity.AppService;
            RegisterEvents();
            handler = new Handler(Looper.MainLooper);
            runnable = () =>
            {
                RecurringCallback();
            };
            // Runs one wallpaper check now; that call schedules the next one itself.
            RecurringCallback();

            taskbarView = mainActivity.FindViewById<WindowsTaskBarLayout>(Resource.Id.taskbar_layout);
            // The background is applied at startup only when the launcher-change question has not
            // been asked yet or the background type is a plain color.
            if (!mainActivity.LocalStorageService.AskedQuestionAboutLauncherChange ||
                mainActivity.LauncherSettings.DesktopBackgroundType == DesktopBackgroundType.Color)
            {
                // Started without awaiting, so Initialize continues while the background loads.
                SetDesktopBackgroundAsync();
            }
            DoThingsOnStartupOfApp();

            pagerTabStrip = FindViewById<PagerTabStrip>(Resource.Id.desktop_page_strip);
            SetPagerTabStripVisibility();

            // Creates the adapter and fills appViewList; initialized is set only after this
            // returns.
            InflateAllApps();
            initialized = true;
        }

        /// <summary>
        /// Requests default-launcher status, starts an update check without awaiting it, and
        /// triggers the review flow.
        /// </summary>
        private void DoThingsOnStartupOfApp()
        {
            var defaultLauncherManager = new DefaultLauncherManager(mainActivity);
            defaultLauncherManager.MakeThisLauncherDefault();
            mainActivity.GooglePlayCoreService.CheckIfLauncherRequiresUpdateAsync();
            mainActivity.GooglePlayCoreService.LaunchReview();
        }

        /// <summary>
        /// Rebuilds the pager adapter and control list from storage; runs at startup and from
        /// RefreshDesktopView. Apps are visited from the highest desktop id down, so the first
        /// GetOrCreatePage call grows viewPages and TotalDesktopCount to the highest stored id at
        /// once. Entries with a ParentId belong to a folder and get no desktop control.
        /// </summary>
        private void InflateAllApps()
        {
            viewPager = (LauncherViewPager)FindViewById(Resource.Id.desktopPager);
            viewPager.AddOnPageChangeListener(this);
            // A new adapter on each rebuild, so its record of already-attached positions starts
            // empty.
            pagerAdapter = new DesktopPagerAdapter(mainActivity, this);
            viewPager.Adapter = pagerAdapter;
            appViewList = new List<DesktopAppControl>();

            foreach (var desktopApp in appService.GetDesktopApps().OrderByDescending(t => t.DesktopId))
            {
                if (string.IsNullOrEmpty(desktopApp.ParentId))
                {
                    // false: apps read from storage are written back only if their stored cell
                    // turns out to be taken.
                    InflateNewDesktopApp(desktopApp, false);
                }
            }
        }

        /// <summary>
        /// Subscribes to service, settings, keyboard and recycle-bin events; the null check passes
        /// only after Initialize has assigned mainActivity, which it does before calling here.
        /// </summary>
        private void RegisterEvents()
        {
            if (mainActivity != null)
            {
                appService.DesktopAppsAddedAsync += OnDesktopAppsAddedAsync;
                appService.DesktopAppChangedAsync += AppService_DesktopAppChangedAsync;
                mainActivity.NotificationDataList.NotificationDataChangedAsync += NotificationDataList_NotificationDataChangedAsync;
                appService.RequestToHighlightDesktopApp += AppService_RequestToHighlightDesktopApp;
                appService.AppUninstalled += AppService_AppUninstalled;
                appService.FolderSecurityChanged += AppService_FolderSecurityChanged;
                appService.DesktopAppsRemovedAsync += OnDesktopAppsRemovedAsync;
                mainActivity.LauncherSettings.DesktopBackgroundChanged += OnDesktopBackgroundChanged;
                mainActivity.LauncherSettings.HideTaskBarSettingChanged += OnHideTaskBarSettingChanged;
                mainActivity.LauncherSettings.CellsCountChanged += LauncherSettings_CellsCountChanged;
                mainActivity.LauncherSettings.DesktopAppSizeChanged += LauncherSettings_DesktopAppSizeChanged;
                mainActivity.LauncherSettings.DesktopAppLabelSizeChanged += LauncherSettings_DesktopAppLabelSizeChanged;
                mainActivity.LauncherSettings.HideDesktopAppsLabelSettingChanged += LauncherSettings_HideDesktopAppsLabelSettingChanged;
                mainActivity.LauncherSettings.HideDesktopFoldersLabelSettingChanged += LauncherSettings_HideDesktopFoldersLabelSettingChanged;
                mainActivity.LauncherSettings.DarkAppLabelsSettingChanged += LauncherSettings_DarkAppLabelsSettingChanged;
                mainActivity.LauncherSettings.FolderColorChanged += LauncherSettings_FolderColorChanged;
                mainActivity.DoubleClickOnHomeButton += MainActivity_DoubleClickOnHomeButton;
                mainActivity.KeyboardService.DesktopLeftShiftRequested += KeyboardService_DesktopLeftShiftRequested;
                mainActivity.KeyboardService.DesktopRightShiftRequested += KeyboardService_DesktopRightShiftRequested;
                mainActivity.RecycleBinMappingData.RecycleBinFillStateChanged += RecycleBinMappingData_RecycleBinFillStateChanged;
            }
        }

        /// <summary>
        /// Recolors every label and the grid markers together so both stay readable on the same
        /// background: black markers for dark labels, white otherwise.
        /// </summary>
        private void LauncherSettings_DarkAppLabelsSettingChanged(object sender, EventArgs e)
        {
            var darkLabels = mainActivity.LauncherSettings.DarkAppLabels;
            foreach (var appView in appViewList)
            {
                appView.ChangeLabelColor(darkLabels);
            }
            ChangeMarksViewColor(darkLabels ? Color.Black : Color.White);
        }

        /// <summary>
        /// Looks up the control whose unique info matches the recycle-bin folder path and gives it
        /// the current bin bitmap; nothing happens when the bin has no desktop control.
        /// </summary>
        private void RecycleBinMappingData_RecycleBinFillStateChanged(object sender, EventArgs e)
        {
            var recycleBinControl = AppService.FindUniqueItem(appViewList, new AppUniqueInfo(mainActivity.MemoryService.RecycleBinFolderPath));
            if (recycleBinControl != null)
            {
                recycleBinControl.SetShortcutBitmap(mainActivity.RecycleBinMappingData.RecycleBinBitmap);
            }
        }

        /// <summary>
        /// Copies a folder's secure flag onto its desktop control; folders without a desktop
        /// control are ignored.
        /// </summary>
        private void AppService_FolderSecurityChanged(object sender, FolderSecurityEventArgs e)
        {
            var folderView = FindDesktopAppControl(new AppUniqueInfo(e.PackageName));
            if (folderView != null)
            {
                folderView.IsSecure = e.IsSecure;
            }
        }

        private void AppService_AppUninstalled(object sender, AppPackageEventArgs e)
        {
            ReconcileAppsOnPotentialUninstall(e.PackageName);            
        }

        /// <summary>
        /// In android R, there is no AppUninstalled event.
        /// So we need to check if the apps exist, based on a specific package removed
        /// </summary>
        /// <param name="packageName"></param>
        private void ReconcileAppsOnPotentialUninstall(string packageName)
        {
            // Acts only when the package no longer appears among installed apps; a package that is
            // still present leaves the desktop untouched. Any exception is swallowed, leaving the
            // desktop as it was at that point.
            try
            {
                // With no controls there is nothing to reconcile, so the installed-app query is
                // skipped.
                if (appViewList.Count > 0)
                {
                    if (!appService.GetAllInstalledApps().Any(t => t.PackageName == packageName))
                    {
                        var appsToRemove = appViewList.Where(t => t.PackageName.Contains(packageName)); //folders could contain that package
                        mainActivity.AppService.RemoveAppsFromDesktopView(appsToRemove); //May need to remove folder too
                        OnDesktopAppsRemovedAsync(null, new AppUniqueInfoListEventArgs(appsToRemove)); //For this version, we send apps without storage removal.
                    }
                }
            }
            catch
            {
                //its benign
            }
        }

        /// <summary>
        /// Moves the pager one page to the right of the active desktop.
        /// </summary>
        private void KeyboardService_DesktopRightShiftRequested(object sender, EventArgs e)
        {
            viewPager.SetCurrentItem(ActiveDesktopId + 1, true);
        }

        /// <summary>
        /// Moves one page to the left; skipped on the first desktop so the target never goes below
        /// 0.
        /// </summary>
        private void KeyboardService_DesktopLeftShiftRequested(object sender, EventArgs e)
        {
            if (ActiveDesktopId > 0)
            {
                viewPager.SetCurrentItem(ActiveDesktopId - 1, true);
            }
        }

        /// <summary>
        /// Switches to the page holding the control, then plays the shake animation on it; entries
        /// with no desktop control are ignored.
        /// </summary>
        private void AppService_RequestToHighlightDesktopApp(object sender, AppUniqueInfoEventArgs e)
        {
            var desktopAppView = FindDesktopAppControl(e.AppUniqueInfo);
            if (desktopAppView != null)
            {
                viewPager.SetCurrentItem(desktopAppView.DesktopId, true);
                desktopAppView.StartAnimation(mainActivity.ShakeAnimation);
            }
        }

        /// <summary>
        /// Only folder-type controls change; app label visibility follows a separate setting
        /// handled below.
        /// </summary>
        private void LauncherSettings_HideDesktopFoldersLabelSettingChanged(object sender, EventArgs e)
        {
            var showLabel = !mainActivity.LauncherSettings.HideDesktopFoldersLabel;
            foreach (var appView in appViewList)
            {
                if (FileExplorerService.IsFolder(appView.AppType))
                {
                    appView.UpdateLabelVisibility(showLabel);
                }
            }
        }

        /// <summary>
        /// Counterpart of the folder handler: each control that is not a folder follows the app
        /// label setting.
        /// </summary>
        private void LauncherSettings_HideDesktopAppsLabelSettingChanged(object sender, EventArgs e)
        {
            var showLabel = !mainActivity.LauncherSettings.HideDesktopAppsLabel;
            foreach (var appView in appViewList)
            {
                if (!FileExplorerService.IsFolder(appView.AppType))
                {
                    appView.UpdateLabelVisibility(showLabel);
                }
            }
        }

        /// <summary>
        /// Pushes the new label size to each control unchanged.
        /// </summary>
        private void LauncherSettings_DesktopAppLabelSizeChanged(object sender, EventArgs e)
        {
            var size = mainActivity.LauncherSettings.DesktopAppLabelSize;
            foreach (var appView in appViewList)
            {
                appView.SetAppLabelSize(size);
            }
        }

        /// <summary>
        /// Handled by a full rebuild of every page rather than a per-control update.
        /// </summary>
        private void LauncherSettings_FolderColorChanged(object sender, EventArgs e)
        {
            RefreshDesktopView();
        }

        /// <summary>
        /// Remembers the visible page, empties every page and the control list, reloads all apps
        /// from storage, and then restores the page. InflateAllApps moves the pager while placing
        /// each app, so the restore is posted to run after that work and after the pager has
        /// processed the new adapter.
        /// </summary>
        private void RefreshDesktopView()
        {
            int currentDesktopId = ActiveDesktopId;
            RemoveAllViewsVisuallyFromDesktop();
            appViewList?.Clear();
            InflateAllApps();
            pagerAdapter.NotifyDataSetChanged();            
            viewPager.Post(() =>
            {
                viewPager.SetCurrentItem(currentDesktopId, true);
            });
        }

        /// <summary>
        /// Applies the new icon size setting to each control.
        /// </summary>
        private void LauncherSettings_DesktopAppSizeChanged(object sender, EventArgs e)
        {
            var size = mainActivity.LauncherSettings.DesktopAppSize;
            foreach (var appView in appViewList)
            {
                appView.SetAppSize(size);
            }
        }

        /// <summary>
        /// A home double-tap returns to the first desktop.
        /// </summary>
        private void MainActivity_DoubleClickOnHomeButton(object sender, EventArgs e)
        {
            viewPager.SetCurrentItem(0, true);
        }

        /// <summary>
        /// A delay of zero is already complete, so the rest runs synchronously on the caller's
        /// thread. Each listed package gets its current badge count from the notification list;
        /// packages without a desktop control are skipped.
        /// </summary>
        private async Task NotificationDataList_NotificationDataChangedAsync(object sender, AppPackageListEventArgs e)
        {
            await Task.Delay(0);
            e.PackageNames.ForEach(t =>
            {
                var desktopAppView = FindDesktopAppControl(new AppUniqueInfo(t));
                if (desktopAppView != null)
                {
                    desktopAppView.BadgeCount = mainActivity.NotificationDataList.GetBadgeCount(t);
                }
            });
        }

        /// <summary>
        /// Searches appViewList only, so entries that have no top-level desktop control return
        /// null.
        /// </summary>
        private DesktopAppControl FindDesktopAppControl(IAppUniqueInfo appUniqueInfo)
        {
            return AppService.FindUniqueItem(appViewList, appUniqueInfo);
        }

        /// <summary>
        /// Detaches each listed entry from its page, releasing widget ids, and drops it from
        /// appViewList. RemoveAll matches by package and also by name when the info carries one, so
        /// an empty name removes every control of that package. After the delay, trailing empty
        /// desktops are trimmed: with four desktops and the only app of desktop 3 removed, the
        /// count drops to 3, or lower if desktop 2 is empty too.
        /// </summary>
        private async Task OnDesktopAppsRemovedAsync(object sender, AppUniqueInfoListEventArgs e)
        {
            foreach (var appUniqueInfo in e.AppUniqueInfoList)
            {                
                var desktopAppView = FindDesktopAppControl(appUniqueInfo);                              
                RemoveAppControlVisuallyFromDesktop(desktopAppView, true);
                appViewList.RemoveAll(t => t.PackageName == appUniqueInfo.PackageName && (string.IsNullOrEmpty(appUniqueInfo.Name) || t.Name == appUniqueInfo.Name));
            }
            //let the user see the flicker animation first
            await Task.Delay(Constants.DESKTOPVIEW_DESKTOP_DELETE_DELAY_MS);
            DeleteAllEmptyDesktopsFromTheEnd();
        }

        /// <summary>
        /// Walks the first TotalDesktopCount pages; relies on viewPages holding at least that many,
        /// which GetOrCreatePage ensures before it raises the count.
        /// </summary>
        private void RemoveAllViewsVisuallyFromDesktop()
        {
            for (int ic = 0; ic < totalDesktopCount; ic++)
            {
                viewPages[ic].RemoveAllViews();
            }
        }

        /// <summary>
        /// Widgets first release their id from the widget host when deleteWidgetId is true, and
        /// detach their host view from the control. The control is then removed from the page given
        /// by its DesktopId. A null control is ignored, and appViewList is left for the caller to
        /// update.
        /// </summary>
        private void RemoveAppControlVisuallyFromDesktop(DesktopAppControl desktopAppView, bool deleteWidgetId)
        {
            if (desktopAppView != null)
            {
                if (desktopAppView.AppType == AppType.Widget)
                {
                    var launcherAppWidgetHostView = (LauncherAppWidgetHostView)desktopAppView.WidgetHostView;
                    if (deleteWidgetId)
                    {
                        int appWidgetId = mainActivity.AppWidgetHost.GetWidgetIdFromPackageName(desktopAppView.PackageName);
                        launcherAppWidgetHostView.AppWidgetHost.DeleteAppWidgetId(appWidgetId);
                    }
                    desktopAppView.RemoveView(desktopAppView.WidgetHostView);
                }
                viewPages[desktopAppView.DesktopId].RemoveView(desktopAppView);                                                                
            }
        }

        /// <summary>
        /// Re-reads the stored DesktopApp for the changed entry and applies it through
        /// InitializeLight; nothing happens unless both the control and the stored entry exist.
        /// </summary>
        private async Task AppService_DesktopAppChangedAsync(object sender, AppUniqueInfoEventArgs e)
        {
            await Task.Delay(0);
            var appView = FindDesktopAppControl(e.AppUniqueInfo);
            if (appView != null)
            {
                var desktopApp = AppService.FindUniqueItem(appService.GetDesktopApps(), e.AppUniqueInfo);
                if (desktopApp != null)
                {
                    appView.InitializeLight(desktopApp);
                }
            }
        }

        /// <summary>
        /// Each added app becomes a DesktopApp on the active desktop with zero spans, which the
        /// grid checks treat as one cell. Controls are inflated without individual persistence, and
        /// the whole batch is stored in one call afterwards. Placement may have rewritten an
        /// entry's cell or desktop id, and those updated values are what get stored.
        /// </summary>
        private async Task OnDesktopAppsAddedAsync(object sender, AppListEventArgs e)
        {
            await Task.Delay(0);
            var appsToUpdateWithoutId = new List<DesktopApp>();
            foreach (var app in e.Apps)
            {
                var desktopAppMetaApp = new DesktopApp
                {
                    DesktopId = ActiveDesktopId,
                    PackageName = app.PackageName,
                    Label = app.Label,
                    Name = app.Name,
                    AppType = app.AppType,
                    SpanX = 0,
                    SpanY = 0,
                    ShortcutBitmap = app.ShortcutBitmap,
                    LauncherActivityInfo = app.LauncherActivityInfo
                };
                InflateNewDesktopApp(desktopAppMetaApp, false);
                appsToUpdateWithoutId.Add(desktopAppMetaApp);
            }
            mainActivity.AppService.AddDesktopAppsToLocalStorage(appsToUpdateWithoutId);
        }

        /// <summary>
        /// A new cell count forces the reorient pass so controls are laid out on the new grid.
        /// </summary>
        private void LauncherSettings_CellsCountChanged(object sender, EventArgs e)
        {
            CheckAppsRotation(true);
        }

        /// <summary>
        /// The page title strip is always hidden.
        /// </summary>
        private void SetPagerTabStripVisibility()
        {
            pagerTabStrip.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Forces the reorient pass right away; hiding the taskbar also shows a restart notice.
        /// </summary>
        private void OnHideTaskBarSettingChanged(object sender, EventArgs e)
        {
            CheckAppsRotation();
            if (mainActivity.LauncherSettings.HideTaskBar)
            {
                Utilities.ShowToast(mainActivity, Resource.String.restartappToTakeEffect);
            }
        }
        
        /// <summary>
        /// Any background setting change reapplies the background without awaiting it.
        /// </summary>
        private void OnDesktopBackgroundChanged(object sender, EventArgs e)
        {
            SetDesktopBackgroundAsync();
        }

        /// <summary>
        /// One tick of the repeating timer: check the wallpaper, then schedule the next tick after
        /// DESKTOPVIEW_REFRESH_DURATION_MS through the shared handler.
        /// </summary>
        private void RecurringCallback()
        {
            RefreshWallPaperIfItIsTime();
            Utilities.TriggerRunnableAfterDelay(ref handler, runnable, Constants.DESKTOPVIEW_REFRESH_DURATION_MS);
        }

        /// <summary>
        /// Only the two self-changing backgrounds are checked. A WinX slideshow refreshes once its
        /// last refresh time falls outside a window of SlideshowTimerHours × ONEHOUR_IN_MS, so a
        /// value of 3 gives a three-hour window. A daily Bing wallpaper compares its change time
        /// against BINGWALLPAPER_REFRESH_AFTER_MS. A refresh returns early; otherwise a pending
        /// theme-color update from the wallpaper is applied.
        /// </summary>
        private void RefreshWallPaperIfItIsTime()
        {
            var launcherSettings = mainActivity.LauncherSettings;
            if (launcherSettings.DesktopBackgroundType == DesktopBackgroundType.WinXWallpaper && launcherSettings.StartSlideshow)
            {
                if (!Utilities.IsTimeWithinThreshold(launcherSettings.WinXWallpaperLastRefreshDateTimeInUtc, 
                    mainActivity.LauncherSettings.SlideshowTimerHours * Constants.ONEHOUR_IN_MS, true))
                {
                    SetDesktopBackgroundAsync();
                    return;
                }
                if (launcherSettings.TakeWallpaperTheme && launcherSettings.ThemeColorToChange)
                {
                    launcherSettings.UpdateTakeWallpaperThemeSetting(true);
                    return;
                }
            }
            else if (launcherSettings.DesktopBackgroundType == DesktopBackgroundType.BingWallPaper && launcherSettings.ChangeBingWallpaperDaily)
            {
                if (!Utilities.IsTimeWithinThreshold(launcherSettings.BingWallpaperToChangeAtDateTimeUtc, Constants.BINGWALLPAPER_REFRESH_AFTER_MS, true))
                {
                    SetDesktopBackgroundAsync();
                    return;
                }
                if (launcherSettings.TakeWallpaperTheme && launcherSettings.ThemeColorToChange)
                {
                    launcherSettings.UpdateTakeWallpaperThemeSetting(true);
                }
            }
        }

        /// <summary>
        /// Dispatches on the background type. Wallpaper types first clear any solid color
        /// (resetColorToTransparent true) and then load the image, while the Color type keeps the
        /// configured color. A failure to set a wallpaper is reported by a toast only.
        /// </summary>
        private async Task SetDesktopBackgroundAsync()
        {
            var launcherSettings = mainActivity.LauncherSettings;
            switch (launcherSettings.DesktopBackgroundType)
            {
                case DesktopBackgroundType.WinXWallpaper:
                    SetBackgroundAsColor(true);
                    int selectedWallPaperIndex = 0;
                    // The slideshow ignores the chosen index and advances the cycle: with 5
                    // wallpapers, -1 becomes 0 on the first call and 4 wraps back to 0.
                    if (launcherSettings.StartSlideshow)
                    {
                        currentWallpaperIndex = (currentWallpaperIndex + 1) % PersonalizeSettingsData.WallPaperDrawables.Count;
                        selectedWallPaperIndex = currentWallpaperIndex;
                    }
                    else
                    {
                        selectedWallPaperIndex = launcherSettings.WinXWallpaperIndex;
                    }
                    if (!await mainActivity.WinXWallpaperService.SetWinXWallpaperAsync(selectedWallPaperIndex))
                    {
                        Utilities.ShowToast(mainActivity, Resource.String.error_selecting_wallpaper_storage);
                    }
                    break;

                case DesktopBackgroundType.SystemWallpaper:
                    SetBackgroundAsColor(true);
                    // The system wallpaper stays in place; only the theme color is derived from
                    // it.
                    await mainActivity.WinXWallpaperService.SetThemeColorAsPrimaryColorOfWallpaperAsync();
                    break;

                case DesktopBackgroundType.BingWallPaper:
                    SetBackgroundAsColor(true);
                    if (!await mainActivity.WinXWallpaperService.SetWallpaperFromBingAsync())
                    {
                        Utilities.ShowToast(mainActivity, Resource.String.error_selecting_wallpaper);
                    }
                    break;

                case DesktopBackgroundType.Color:
                    SetBackgroundAsColor(resetColorToTransparent: false);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Delegates to the wallpaper service with this view as the target.
        /// </summary>
        private void SetBackgroundAsColor(bool resetColorToTransparent = false)
        {
            mainActivity.WinXWallpaperService.SetBackgroundAsColor(this, resetColorToTransparent);
        }

        /// <summary>
        /// Inflates the layout into this view, the root argument making it the parent, and starts
        /// an empty page list; everything else waits for Initialize.
        /// </summary>
        private void DrawViews(Context context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.layout_desktopview, this);
            viewPages = new List<DesktopPageLayout>();
        }

        /// <summary>
        /// Exceptions thrown while drawing children are reported and swallowed, so one failing
        /// control does not abort the frame. Setup runs here on the first pass. Every draw then
        /// schedules an unforced rotation check, which acts only when both dimensions have changed.
        /// </summary>
        protected override void DispatchDraw(Canvas canvas)
        {
            try
            {
                base.DispatchDraw(canvas);
            }
            catch (Exception ex)
            {
                Utilities.SendEmailForBenignException(mainActivity, ex, "DesktopView.DispatchDraw");
            }
            if (!initialized)
            {
                Initialize();
            }
            CheckAppsRotation(false);
        }

        /// <summary>
        /// Creates and places one control, refusing a duplicate of an existing control with a
        /// toast. Labels, sizes and orientation come from the current settings. If the stored cell
        /// is free the control keeps it; otherwise ValidateFreeGridSpaceForGivenApp rewrites
        /// desktopApp's cell and desktop id, which GetOrCreatePage then uses. The control joins
        /// appViewList last, so a failure at any earlier step leaves it out of the list.
        /// </summary>
        private void InflateNewDesktopApp(DesktopApp desktopApp, bool persistToLocalStorage)
        {
            if (desktopApp == null)
            {
                return;
            }

            try
            {
                if (FindDesktopAppControl(desktopApp) != null) //Concurrency issues can add this app twice. Avoid that
                {
                    Utilities.ShowToast(mainActivity, Resource.String.app_dropped_twice);
                    return;
                }

                // Landscape sets the control's layout orientation to horizontal and portrait to
                // vertical.
                var orientation = Utilities.GetCurrentScreenOrientation(mainActivity) == Android.Content.Res.Orientation.Landscape ? Orientation.Horizontal : Orientation.Vertical;
                var appView = new DesktopAppControl(mainActivity)
                {
                    Orientation = orientation,
                    DesktopViewReference = this
                };

                appView.Initialize(desktopApp);
                appView.ChangeLabelColor(mainActivity.LauncherSettings.DarkAppLabels);
                if (FileExplorerService.IsFolder(appView.AppType))
                {
                    appView.UpdateLabelVisibility(!mainActivity.LauncherSettings.HideDesktopFoldersLabel);
                }
                else
                {
                    appView.UpdateLabelVisibility(!mainActivity.LauncherSettings.HideDesktopAppsLabel);
                }
                appView.SetAppSize(mainActivity.LauncherSettings.DesktopAppSize);
                appView.SetAppLabelSize(mainActivity.LauncherSettings.DesktopAppLabelSize);

                // Can rewrite desktopApp's cell and desktop id when the stored spot is taken.
                if (ValidateFreeGridSpaceForGivenApp(desktopApp))
                {
                    appView.GridX = desktopApp.GridX;
                    appView.GridY = desktopApp.GridY;
                    appView.DesktopId = desktopApp.DesktopId;
                }
                else
                {
                    // A false result forces storage, so the stored location is rewritten.
                    persistToLocalStorage = true;
                }

                if (persistToLocalStorage)
                {
                    mainActivity.AppService.AddDesktopAppsToLocalStorage(new List<DesktopApp> { desktopApp });
                }
                GetOrCreatePage(desktopApp.DesktopId).AddView(appView);
                viewPager.SetCurrentItem(desktopApp.DesktopId, true);
                appViewList.Add(appView);
            }
            catch
            {
                Utilities.ShowToast(mainActivity, Context.GetString(Resource.String.error_message));
            }
        }

        /// <summary>
        /// Returns the viewGroup which contains the desktop controls, if not found -> it is created
        /// </summary>
        /// <param name="desktopId"></param>
        /// <returns></returns>
        private ViewGroup GetOrCreatePage(int desktopId)
        {
            // Pages are inflated with no parent because the adapter attaches them to the pager.
            // Example: with 1 page cached and desktopId 2, pages 1 and 2 are inflated and
            // TotalDesktopCount goes from 1 to 3, with one adapter notification. A cached page
            // beyond the count is reused without inflating.
            var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            while (viewPages.Count <= desktopId)
            {
                var page = (DesktopPageLayout)inflater.Inflate(Resource.Layout.layout_desktop_page, null, false);
                viewPages.Add(page);
            }
            if (desktopId >= TotalDesktopCount)
            {
                TotalDesktopCount = desktopId + 1;
            }
            return viewPages[desktopId];
        }

        /// <summary>
        /// Updates the viewpager of the desktopAppView with newDesktopId
        /// </summary>
        /// <param name="baseDesktopAppView"></param>
        /// <param name="oldDesktopId"></param>
        /// <param name="newDesktopId"></param>
        /// <param name="persistToStorage"></param>
        /// <param name="incrementDesktopIdIfNeeded"></param>
        public bool TryUpdateAppDesktopId(DesktopAppControl baseDesktopAppView, int oldDesktopId, int newDesktopId, bool persistToStorage, bool incrementDesktopIdIfNeeded)
        {
            // Returns false without doing anything when the ids are equal. Otherwise a minimal
            // DesktopApp carrying the control's identity, cell and spans is tested on the new
            // desktop; the identity lets the grid check skip the control itself.
            var appFound = false;
            if (newDesktopId != oldDesktopId)
            {
                var desktopApp = new DesktopApp
                {
                    PackageName = baseDesktopAppView.PackageName,
                    Name = baseDesktopAppView.Name,
                    GridX = baseDesktopAppView.GridX,
                    GridY = baseDesktopAppView.GridY,
                    SpanX = baseDesktopAppView.SpanX,
                    SpanY = baseDesktopAppView.SpanY,
                    DesktopId = newDesktopId
                };
                // Keeps the cell if it is free on newDesktopId, else takes the first free cell
                // there; with incrementDesktopIdIfNeeded the search continues on later desktops,
                // so the final desktop can differ from newDesktopId.
                appFound = ValidateFreeGridSpaceForGivenApp(desktopApp, incrementDesktopIdIfNeeded);

                if (appFound)
                {
                    // The old page may not be cached, in which case there is nothing to detach.
                    if (viewPages.Count > oldDesktopId)
                    {
                        try
                        {
                            viewPages[oldDesktopId].RemoveView(baseDesktopAppView);
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    newDesktopId = desktopApp.DesktopId;
                    try
                    {
                        GetOrCreatePage(newDesktopId).AddView(baseDesktopAppView);
                    }
                    catch
                    {
                        return false;
                    }
                    baseDesktopAppView.DesktopId = desktopApp.DesktopId;
                    baseDesktopAppView.GridX = desktopApp.GridX;
                    baseDesktopAppView.GridY = desktopApp.GridY;
                    // Storage receives the control's full location, including its ParentId and
                    // secure flag.
                    if (persistToStorage)
                    {
                        mainActivity.AppService.UpdateDesktopAppLocationToLocalStorage(baseDesktopAppView.Label, baseDesktopAppView, baseDesktopAppView.GridX, 
                            baseDesktopAppView.GridY, baseDesktopAppView.SpanX, baseDesktopAppView.SpanY, baseDesktopAppView.DesktopId, baseDesktopAppView.ParentId,
                            baseDesktopAppView.IsSecure);
                    }
                    mainActivity.AppService.HighlightDesktopApp(baseDesktopAppView);
                }
                // Runs whether or not the move succeeded, so trailing desktops that are empty are
                // trimmed either way.
                DeleteAllEmptyDesktopsFromTheEnd();
            }
            return appFound;
        }

        /// <summary>
        /// Trims empty desktops from the end until the last one holds a control, never removing
        /// desktop 0. Example: count 4 with controls only on 0 and 1 drops desktop 3 and then 2,
        /// leaving 2. If the visible page is dropped, the pager first moves one page left. The
        /// trimmed layouts stay cached in viewPages.
        /// </summary>
        private void DeleteAllEmptyDesktopsFromTheEnd()
        {
            var flag = true;
            while (flag)
            {
                flag = false;
                var lastDesktopId = this.TotalDesktopCount - 1;
                if (lastDesktopId > 0 && !appViewList.Any(t => t.DesktopId == lastDesktopId))
                {
                    if (DesktopView.ActiveDesktopId == lastDesktopId)
                    {
                        viewPager.SetCurrentItem(lastDesktopId - 1, true);
                    }
                    TotalDesktopCount--;
                    flag = true;
                }
            }            
        }

        /// <summary>
        /// Posts CheckAppsRotationCallback after APP_ROTATION_DELAY_MS using a fresh local handler,
        /// so rapid calls each schedule their own run; the default forces the reorient.
        /// </summary>
        private void CheckAppsRotation(bool forceRotate = true)
        {
            var handler = new Handler(Looper.MainLooper);
            Action runnable = () =>
            {
                CheckAppsRotationCallback(forceRotate);
            };
            Utilities.TriggerRunnableAfterDelay(ref handler, runnable, Constants.APP_ROTATION_DELAY_MS);
        }

        /// <summary>
        /// Unforced calls act only when width and height are both non-zero and both differ from the
        /// recorded values, which are then updated; a change in just one dimension is skipped. The
        /// reorient updates the windows, drops the grid markers so they are redrawn at the new cell
        /// size, and gives each control the current orientation.
        /// </summary>
        private void CheckAppsRotationCallback(bool forceRotate)
        {
            if (!forceRotate)
            {
                if (Height != 0 && Height != lastHeight &&
                    Width != 0 && Width != lastWidth)
                {
                    lastHeight = Height;
                    lastWidth = Width;
                }
                else
                {
                    return;
                }
            }
            if (mainActivity != null)
            {
                mainActivity.WindowsManager.ReorientWindows();
                var orientation = Utilities.GetCurrentScreenOrientation(mainActivity);

                ClearMarksViewList();

                if (appViewList != null)
                {
                    foreach (var app in appViewList)
                    {
                        app.ChangeOrientation(orientation);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the markers from this layout and nulls the list, so the next
        /// ChangeGridMarksVisibility rebuilds them.
        /// </summary>
        private void ClearMarksViewList()
        {
            if (gridMarksViewList != null)
            {
                foreach (var token in gridMarksViewList)
                {
                    RemoveView(token);
                }
                gridMarksViewList = null;
            }
        }

        private void ChangeMarksViewColor(Color color)
        {
            if (gridMarksViewList != null)
            {
                foreach (var token in gridMarksViewList)
                {
                    token.SetTextColor(color);
                }
            }
        }

        public int GetDesktopWidth()
        {
            return Width;
        }

        /// <summary>
        /// The usable height excludes the taskbar unless the taskbar is hidden.
        /// </summary>
        public int GetDesktopHeight()
        {
            return Height - GetScreenBottomOffsets();
        }

        /// <summary>
        /// Reads taskbarView, which Initialize sets, so this must not run before setup.
        /// </summary>
        public int GetScreenBottomOffsets()
        {
            if (!mainActivity.LauncherSettings.HideTaskBar)
            {
                return taskbarView.Height;
            }
            return 0;
        }

        /// <summary>
        /// Integer division per cell: a width of 1080 with 4 columns gives 270 px.
        /// </summary>
        public int GetCellWidth()
        {
            return GetDesktopWidth() / mainActivity.LauncherSettings.CellsCountX;
        }

        /// <summary>
        /// A height of 1920 with a 144 px taskbar and 5 rows gives 1776 / 5 = 355 px, with the
        /// remainder dropped.
        /// </summary>
        public int GetCellHeight()
        {
            return GetDesktopHeight() / mainActivity.LauncherSettings.CellsCountY;
        }

        /// <summary>
        /// Builds the markers on first use, then shows or hides all of them at once.
        /// </summary>
        public void ChangeGridMarksVisibility(bool visible)
        {
            if (gridMarksViewList == null)
            {
                gridMarksViewList = DrawGridMarks();
            }
            if (gridMarksViewList != null)
            {
                foreach (var token in gridMarksViewList)
                {
                    token.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Free means no top-level control on that desktop claims a cell of the rectangle and the
        /// rectangle fits the grid. appView receives the first blocking control, or null. When the
        /// rectangle runs past the grid edge, any control on that desktop counts as blocking; on an
        /// empty desktop appView is null and only the bounds check fails.
        /// </summary>
        public bool IsRectangularSpaceAvailable(int x, int y, int spanX, int spanY, int desktopId, IAppUniqueInfo appUniqueInfoToIgnore, out DesktopAppControl appView)
        {
            var takenByApp = appViewList.FirstOrDefault(t => IsCellTakenByApp(t, x, y, spanX, spanY, desktopId, appUniqueInfoToIgnore));
            appView = takenByApp;
            return takenByApp == null && IsAppToMoveInsideDesktop(x, y, spanX, spanY);
        }

        /// <summary>
        /// This function sets the grid values of app if it finds one that is free
        /// It searches the app in all the pages, it searches for the first space available to insert it and returns true
        /// If no space is available, it returns false and does not modify the app
        /// </summary>
        /// <param name="app"></param>
        /// <param name="incrementDesktopIfNeeded"></param>
        /// <returns></returns>
        private bool ValidateFreeGridSpaceForGivenApp(DesktopApp app, bool incrementDesktopIfNeeded = true)
        {
            // The stored position wins if it is still free. Otherwise cells are scanned row by row
            // from the top-left of the app's current desktop: in a 4-column grid with (0,0) and
            // (1,0) taken, a 1×1 app lands on (2,0). When incrementDesktopIfNeeded is true, a full
            // desktop moves the scan to the next one. With false, the scan stops after one desktop
            // and returns false, leaving the app unchanged.
            if (IsRectangularSpaceAvailable(app.GridX, app.GridY, app.SpanX, app.SpanY, app.DesktopId, app, out _))
            {
                return true;
            }
            // Here spanX and spanY hold the grid size, not the app's span.
            var spanX = mainActivity.LauncherSettings.CellsCountX;
            var spanY = mainActivity.LauncherSettings.CellsCountY;
            var page = app.DesktopId;
            while (true)
            {
                for (int j = 0; j < spanY; j++)
                {
                    for (int i = 0; i < spanX; i++)
                    {
                        if (IsRectangularSpaceAvailable(i, j, app.SpanX, app.SpanY, page, app, out _))
                        {
                            app.GridX = i;
                            app.GridY = j;
                            app.DesktopId = page;
                            return true;
                        }
                    }
                }
                if (incrementDesktopIfNeeded)
                {
                    page++;
                }
                else
                {
                    break;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Controls on another desktop, controls with a ParentId, and the app being placed (same
        /// package, and same name when one is given) never block. Each cell of the requested
        /// rectangle, with spans of at least 1, is then checked: leaving the grid counts as taken,
        /// and otherwise a cell is taken if it lies inside the existing control's span. Example: in
        /// a 4-column grid, a request at column 3 with span 2 reaches column 4 and counts as taken
        /// even without overlap.
        /// </summary>
        private bool IsCellTakenByApp(DesktopAppControl existingApp, int cellX, int cellY, int spanX, int spanY, int desktopId, IAppUniqueInfo appUniqueInfoToIgnore)
        {
            if (desktopId != existingApp.DesktopId ||
                !string.IsNullOrEmpty(existingApp.ParentId) ||
                (existingApp.PackageName == appUniqueInfoToIgnore.PackageName && 
                (string.IsNullOrEmpty(appUniqueInfoToIgnore.Name) || existingApp.Name == appUniqueInfoToIgnore.Name))) //doesn't matter if app is on a different desktop or it is a folder app
            {
                return false;
            }
            var spanXMax = mainActivity.LauncherSettings.CellsCountX;
            var spanYMax = mainActivity.LauncherSettings.CellsCountY;
            var spanXAppToMove = Math.Max(1, spanX);
            var spanYAppToMove = Math.Max(1, spanY);
            for (int i = cellX; i < cellX + spanXAppToMove; i++)
            {
                if (i >= spanXMax)
                {
                    return true;
                }
                for (int j = cellY; j < cellY + spanYAppToMove; j++)
                {
                    if (j >= spanYMax)
                    {
                        return true;
                    }
                    if (existingApp.GridX <= i && existingApp.GridX + existingApp.SpanX > i &&
                        existingApp.GridY <= j && existingApp.GridY + existingApp.SpanY > j &&
                        existingApp.DesktopId == desktopId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Bounds check: in a 4-column grid, x 3 with span 1 ends at 4 and fits, while span 2 ends
        /// at 5 and does not.
        /// </summary>
        private bool IsAppToMoveInsideDesktop(int x, int y, int spanX, int spanY)
        {
            var spanXAppToMove = Math.Max(1, spanX);
            var spanYAppToMove = Math.Max(1, spanY);
            var spanXMax = mainActivity.LauncherSettings.CellsCountX;
            var spanYMax = mainActivity.LauncherSettings.CellsCountY;

            if (x + spanXAppToMove > spanXMax || y + spanYAppToMove > spanYMax)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Search for an empty space around the given desktop app control
        /// If no space found by grid gravity, try to collide it with a folder
        /// </summary>
        /// <param name="desktopAppControl"></param>
        /// <returns></returns>
        public bool ValidateSurrpoundingLocationsForEmptySpaceAndSetIt(DesktopAppControl desktopAppControl, int newGridX, int newGridY)
        {
            // Candidates are the drop cell and then its eight neighbours, keeping only those
            // inside the grid, tried in order. The first candidate that is free on the control's
            // desktop is taken. Only the first candidate may instead drop the control into a
            // folder that blocks it, if the control's type may go in a folder. The control then
            // leaves its page and appViewList and takes the folder's package name as ParentId.
            var adjacenyList = GetSurrondingPoints(newGridX, newGridY);

            // If the drop cell itself lies outside the grid, the first in-grid neighbour is the
            // one tried against a folder.
            var canCollideWithFolder = true;
            foreach (var point in adjacenyList)
            {
                if (IsRectangularSpaceAvailable(point.X, point.Y, desktopAppControl.SpanX, desktopAppControl.SpanY, desktopAppControl.DesktopId, desktopAppControl, out DesktopAppControl overlappingApp))
                {
                    desktopAppControl.GridX = point.X;
                    desktopAppControl.GridY = point.Y;
                    return true;
                }
                if (canCollideWithFolder &&
                    overlappingApp != null && overlappingApp.AppType == AppType.Folder &&
                    Constants.AppTypesWhichCanGoInAFolder.Contains(desktopAppControl.AppType))
                {
                    desktopAppControl.GridX = point.X; // set this just because in future we forget to set this after collision
                    desktopAppControl.GridY = point.Y;
                    viewPages[desktopAppControl.DesktopId].RemoveView(desktopAppControl);
                    desktopAppControl.ParentId = overlappingApp.PackageName;
                    appViewList.RemoveAll(t => t.PackageName == desktopAppControl.PackageName && (string.IsNullOrEmpty(desktopAppControl.Name) || t.Name == desktopAppControl.Name));
                    return true;
                }

                canCollideWithFolder = false; // Try only for the smallest point (same as event location), after that start looking for empty space
            }
            desktopAppControl.GridX = desktopAppControl.GridX;
            desktopAppControl.GridY = desktopAppControl.GridY;
            return false;
        }

        /// <summary>
        /// Order: centre, the left column top to bottom, the cell above, the right column top to
        /// bottom, then the cell below. At (0,0) only (0,0), (1,0), (1,1) and (0,1) remain, in that
        /// order.
        /// </summary>
        private List<Point> GetSurrondingPoints(int x, int y)
        {
            var adjacenyList = new List<Point>();
            ValidatePointAndAddToList(adjacenyList, x, y);
            ValidatePointAndAddToList(adjacenyList, x - 1, y - 1);
            ValidatePointAndAddToList(adjacenyList, x - 1, y);
            ValidatePointAndAddToList(adjacenyList, x - 1, y + 1);
            ValidatePointAndAddToList(adjacenyList, x, y - 1);
            ValidatePointAndAddToList(adjacenyList, x + 1, y - 1);
            ValidatePointAndAddToList(adjacenyList, x + 1, y);
            ValidatePointAndAddToList(adjacenyList, x + 1, y + 1);
            ValidatePointAndAddToList(adjacenyList, x, y + 1);
            return adjacenyList;
        }

        /// <summary>
        /// Drops points outside the CellsCountX by CellsCountY grid.
        /// </summary>
        private void ValidatePointAndAddToList(List<Point> adjacenyList, int neighBorX, int neighBorY)
        {
            var spanX = mainActivity.LauncherSettings.CellsCountX;
            var spanY = mainActivity.LauncherSettings.CellsCountY;
            if (neighBorX >= 0 && neighBorX < spanX && neighBorY >= 0 && neighBorY < spanY)
            {
                adjacenyList.Add(new Point(neighBorX, neighBorY));
            }
        }

        /// <summary>
        /// Markers sit on interior cell corners only, columns 1 to CellsCountX-1 and rows 1 to
        /// CellsCountY-1, so a 4×5 grid gets 3 × 4 = 12. They are children of this layout rather
        /// than of a page, and they are positioned in pixels from the current cell size, so a size
        /// change requires rebuilding them.
        /// </summary>
        private List<IconTextView> DrawGridMarks()
        {
            var color = mainActivity.LauncherSettings.DarkAppLabels ? Color.Black : Color.White;
            var spanX = mainActivity.LauncherSettings.CellsCountX;
            var spanY = mainActivity.LauncherSettings.CellsCountY;
            var cellWidth = GetCellWidth();
            var cellHeight = GetCellHeight();
            var gridPointerList = new List<IconTextView>();
            string strGridIcon = mainActivity.GetString(Resource.String.fa_plus);
            for (int i = 1; i < spanX; i++)
            {
                for (int j = 1; j < spanY; j++)
                {
                    var textView = new IconTextView(mainActivity)
                    {
                        Text = strGridIcon
                    };

                    textView.SetTextColor(color);
                    textView.SetX(i * cellWidth);
                    textView.SetY(j * cellHeight);
                    AddView(textView);
                    // AddView gave the child RelativeLayout default params, so the cast holds; the
                    // align rules anchor the X/Y offsets to the top-left corner.
                    RelativeLayout.LayoutParams param = (RelativeLayout.LayoutParams)textView.LayoutParameters;
                    param.AddRule(LayoutRules.AlignParentLeft);
                    param.AddRule(LayoutRules.AlignParentTop);
                    gridPointerList.Add(textView);
                }
            }
            return gridPointerList;
        }

        /// <summary>
        /// Counts the controls in appViewList whose DesktopId matches.
        /// </summary>
        public int CountOfApps(int desktopId)
        {
            return appViewList.Count(t => t.DesktopId == desktopId);
        }

        /// <summary>
        /// The scroll state is not used.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
        }

        /// <summary>
        /// Fires repeatedly during a swipe; each call stamps the time and hides the grid markers.
        /// </summary>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            pageScrollTime = DateTime.Now;
            ChangeGridMarksVisibility(false);
        }

        /// <summary>
        /// True for a short window after the last scroll callback, with 1200 ms passed to the
        /// helper.
        /// </summary>
        public bool IsInScrollMode()
        {
            return Utilities.IsTimeWithinThreshold(pageScrollTime, 1200, false);
        }

        /// <summary>
        /// Keeps the static active id equal to the settled page.
        /// </summary>
        public void OnPageSelected(int position)
        {
            ActiveDesktopId = position;
        }

        /// <summary>
        /// Anchors a popup at the touch point using an invisible view added to the active page,
        /// creating that page if needed. Items are hidden by context: exactly one of hide and show
        /// taskbar, paste only when the clipboard holds suitable data, and shortcut or widget only
        /// when the device can pick them.
        /// </summary>
        public void OnLongClick(Point currentLocation)
        {
            View view = new View(mainActivity)
            {
                Visibility = ViewStates.Invisible
            };
            GetOrCreatePage(ActiveDesktopId).AddView(view);
            RelativeLayout.LayoutParams param = (RelativeLayout.LayoutParams)view.LayoutParameters;
            param.AddRule(LayoutRules.AlignParentLeft);
            param.AddRule(LayoutRules.AlignParentTop);
            view.SetX(currentLocation.X);
            view.SetY(currentLocation.Y);
            var popupMenu = new IconizedMenu(mainActivity, view);
            // The clicked item's id selects the action; the paste call is started without
            // awaiting.
            popupMenu.MenuItemClicked += async (sender, e) =>
            {
                var itemControl = (PopupMenuItemControl)sender;
                switch (itemControl.ItemId)
                {
                    case Resource.Id.action_personalize:
                        await WindowsStartViewLayout.OnPersonalizeButtonClickAsync(mainActivity);
                        break;

                    case Resource.Id.action_add_widget:
                        mainActivity.WindowsTaskBarLayout.AddWidget();
                        break;

                    case Resource.Id.action_add_shortcut:
                        mainActivity.AppService.AddShortcut();
                        break;

                    case Resource.Id.action_create_folder:
                        mainActivity.AppService.CreateNewFolder();
                        break;

                    case Resource.Id.action_paste_file:
                        mainActivity.LauncherClipboardService.ExecuteDesktopAppPasteAsync(string.Empty, StorageMediaType.FolderAppControl);
                        break;

                    case Resource.Id.action_hide_taskbar:
                        mainActivity.LauncherSettings.UpdateHideTaskBarSetting(true);
                        break;

                    case Resource.Id.action_show_taskbar:
                        mainActivity.LauncherSettings.UpdateHideTaskBarSetting(false);
                        break;

                    default:
                        break;
                }
            };
            popupMenu.Inflate(Resource.Layout.popupcontrol);
            if (mainActivity.LauncherSettings.HideTaskBar)
            {
                popupMenu.HideMenuItem(Resource.Id.action_hide_taskbar);
            }
            else
            {
                popupMenu.HideMenuItem(Resource.Id.action_show_taskbar);
            }
            if (!mainActivity.LauncherClipboardService.IsDataWorthyOfPastingInsideDesktopFolder())
            {
                popupMenu.HideMenuItem(Resource.Id.action_paste_file);
            }
            if (!mainActivity.PermissionsManager.DoesPickShortcutIntentExistOnDevice())
            {
                popupMenu.HideMenuItem(Resource.Id.action_add_shortcut);
            }
            if (!mainActivity.PermissionsManager.DoesPickWidgetIntentExistOnDevice())
            {
                popupMenu.HideMenuItem(Resource.Id.action_add_widget);
            }
            popupMenu.Show();
            RemoveView(view);
        }

        /// <summary>
        /// Serves the cached pages in viewPages by position, using each page layout itself as the
        /// key object. DestroyItem does nothing, so a page added to the pager is never removed.
        /// </summary>
        public class DesktopPagerAdapter : PagerAdapter
        {
            private readonly Context context;
            public DesktopView DesktopView { get; private set; }
            /// <summary>
            /// Positions whose page has already been added to a container.
            /// </summary>
            private readonly System.Collections.Generic.HashSet<int> positionSet;

            public DesktopPagerAdapter(Context context, DesktopView desktopView)
            {
                DesktopView = desktopView;
                this.context = context;
                positionSet = new System.Collections.Generic.HashSet<int>();
            }

            /// <summary>
            /// Adds the page only if it was not added before and has no parent, then forces a
            /// reorient pass. Errors are swallowed and the cached page is still returned. The
            /// lookup outside the try relies on viewPages covering every position below Count.
            /// </summary>
            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var view = DesktopView.viewPages[position];
                try
                {
                    if (!positionSet.Contains(position) && container != null && view != null && view.Parent == null)
                    {
                        container.AddView(view);
                        positionSet.Add(position);
                    }
                    DesktopView.CheckAppsRotation();
                }
                catch
                {
                }
                return view;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
            }

            /// <summary>
            /// Titles are 1-based: position 0 formats with 1.
            /// </summary>
            public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
            {
                return new Java.Lang.String(string.Format(context.GetString(Resource.String.desktop_page_name), position + 1));
            }

            /// <summary>
            /// Reads the private count directly, so each TotalDesktopCount change that notifies the
            /// adapter changes the number of pages shown.
            /// </summary>
            public override int Count => DesktopView.TotalDesktopCount;

            /// <summary>
            /// Identity match, since InstantiateItem returns the page view itself.
            /// </summary>
            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                return view == @object;
            }
        }
    }
}
