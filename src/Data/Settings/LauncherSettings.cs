/*
 * Keeps the launcher's user preferences in one object that is saved to and loaded from JSON, and
 * raises .NET events when certain preferences change. GetInstance loads an instance through
 * LocalStorageService and attaches that service. After that, most setter methods compare the new
 * value with the stored one, assign it, save the whole object, and then may raise a matching
 * event; a few also reset theme colors through ThemeUtilities. Properties marked JsonIgnore are
 * runtime-only and are not written: the dark-mode flag, the storage service and the file-icon
 * cache. Window placements are kept in a private dictionary keyed by a window-type string. File
 * names are mapped to icon strings through an extension table that is built on first use, and it
 * is cleared again when some folder colors change.
 */
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Data.Settings
{
    /// <summary>
    /// One instance holds both the persisted preferences and the runtime change events. Every
    /// setter calls localStorageService.SaveSettings with the whole object, so any property marked
    /// JsonProperty is written on each save, not only the one that changed.
    /// </summary>
    public class LauncherSettings
    {
        /// <summary>
        /// Default is 3 in DefaultSettings. SetTransparency changes it, and after saving it also
        /// calls ThemeUtilities.ResetColors.
        /// </summary>
        [JsonProperty("transparency")]
        public int TransparencyPercentage { get; set; }

        /// <summary>
        /// Written by SetDefaultWallpaperIndex. That method saves and raises
        /// DesktopBackgroundChanged even when the index is the same.
        /// </summary>
        [JsonProperty("wallPaperIndex")]
        public int WinXWallpaperIndex { get; set; }

        [JsonProperty("enableGestures")]
        public bool EnableGestures { get; set; }

        [JsonProperty("showAppIconPreview")]
        public bool ShowAppIconPreview { get; set; }

        [JsonProperty("showQuickActionPanelOnRightSwipeUp")]
        public bool ShowQuickActionPanelOnRightSwipeUp { get; set; }

        [JsonProperty("lockDeviceOnDoubleTap")]
        public bool LockDeviceOnDoubleTap { get; set; }

        [JsonProperty("enableDoubleClick")]
        public bool EnableDoubleClick { get; set; }

        [JsonProperty("hideFileExplorerRibbon")]
        public bool HideFileExplorerRibbon { get; set; }

        [JsonProperty("hideFileListHeader")]
        public bool HideFileListHeader { get; set; }

        [JsonProperty("hideFilesFooter")]
        public bool HideFilesFooter { get; set; }

        [JsonProperty("hideOneDriveShortcut")]
        public bool HideOneDriveShortcut { get; set; }

        [JsonProperty("showFileExploreCheckBoxes")]
        public bool ShowFileExploreCheckBoxes { get; set; }

        [JsonProperty("doNotMoveWindowsFreely")]
        public bool DoNotMoveWindowsFreely { get; set; }

        /// <summary>
        /// Changed through UpdateChangeBingWallpaperDailySetting, which only saves and raises no
        /// event. Code that depends on it must read the value again rather than subscribe.
        /// </summary>
        [JsonProperty("changeBingWallpaperDaily")]
        public bool ChangeBingWallpaperDaily { get; set; }

        [JsonProperty("closeWindowsOnHomeButton")]
        public bool CloseWindowsOnHomeButtonPress { get; set; }

        [JsonProperty("leaveWindowsMinimizedOnHomeButton")]
        public bool LeaveWindowsMinimizedOnHomeButtonPress { get; set; }

        [JsonProperty("quickActionCollapsed")]
        public bool QuickActionCollapsed { get; set; }

        /// <summary>
        /// The color properties hold strings. DefaultSettings fills each one from the first entry
        /// of the matching PersonalizeSettingsData collection; an instance from any other source
        /// keeps whatever string was loaded.
        /// </summary>
        [JsonProperty("themeColor")]
        public string ThemeColor { get; set; }

        [JsonProperty("desktopColor")]
        public string DesktopColor { get; set; }

        [JsonProperty("tilesColor")]
        public string TilesColor { get; set; }

        /// <summary>
        /// FolderColor tints the generic folder icons built further down. SetFolderColor raises
        /// FolderColorChanged but leaves the file-icon table alone, because that table does not use
        /// this color.
        /// </summary>
        [JsonProperty("folderColor")]
        public string FolderColor { get; set; }

        [JsonProperty("videoColor")]
        public string VideoFolderColor { get; set; }

        [JsonProperty("audioColor")]
        public string AudioFolderColor { get; set; }

        [JsonProperty("documentsFolderColor")]
        public string DocumentsFolderColor { get; set; }

        [JsonProperty("downloadFolderColor")]
        public string DownloadFolderColor { get; set; }

        [JsonProperty("pictureColor")]
        public string PictureFolderColor { get; set; }

        [JsonProperty("desktopFolderColor")]
        public string DesktopFolderColor { get; set; }

        [JsonProperty("onedriveFolderColor")]
        public string OnedriveFolderColor { get; set; }

        /// <summary>
        /// The calendar, search, widget and notification sizes below are changed through the
        /// matching Update methods. Those methods save without raising any event.
        /// </summary>
        [JsonProperty("calendarWidth")]
        public int CalendarWidth { get; set; }

        [JsonProperty("calendarHeight")]
        public int CalendarHeight { get; set; }

        [JsonProperty("searchViewWidth")]
        public int SearchViewWidth { get; set; }

        [JsonProperty("searchViewHeight")]
        public int SearchViewHeight { get; set; }

        [JsonProperty("widgetViewWidth")]
        public int WidgetViewWidth { get; set; }

        [JsonProperty("widgetViewHeight")]
        public int WidgetViewHeight { get; set; }

        [JsonProperty("notificationHeight")]
        public int NotificationHeight { get; set; }

        [JsonProperty("searchEngine")]
        public int SearchEngine { get; set; }

        /// <summary>
        /// DefaultSettings starts with WinXWallpaper. SetDesktopColor switches this to Color as
        /// part of the same save, and SetBackgroundWallpaper sets it directly.
        /// </summary>
        [JsonProperty("backgroundType")]
        public DesktopBackgroundType DesktopBackgroundType { get; set; }

        /// <summary>
        /// IsLegacyWindows10Mode is true only for Win10Legacy. TurnOffPremiumFeatures forces that
        /// value through UpdateLauncherStyleSetting, which raises LauncherStyleChanged.
        /// </summary>
        [JsonProperty("launcherStyle")]
        public LauncherStyle LauncherStyle { get; set; }

        [JsonProperty("colorScheme")]
        public ColorScheme ColorScheme { get; set; }

        /// <summary>
        /// Only the stored preference. The effective state is IsSuperDarkModeActive, which also
        /// needs the runtime IsDarkMode flag.
        /// </summary>
        [JsonProperty("superDarkMode")]
        public bool SuperDarkMode { get; set; }

        [JsonProperty("oneDriveForBackup")]
        public bool UseOneDriveForBackup { get; set; }

        [JsonProperty("hideTaskBar")]
        public bool HideTaskBar { get; set; }

        [JsonProperty("doNotDisplayDaysInYearView")]
        public bool DoNotDisplayDaysInYearView { get; set; }

        [JsonProperty("inheritEventColors")]
        public bool InheritEventColors { get; set; }

        [JsonProperty("showEventsAsAgenda")]
        public bool ShowEventsAsAgenda { get; set; }

        [JsonProperty("doNotHighlightWeekendColumns")]
        public bool DoNotHighlightWeekendColumns { get; set; }

        [JsonProperty("mondayAsFirstCalendarDay")]
        public bool MondayAsFirstCalendarDay { get; set; }

        [JsonProperty("hideAppIndex")]
        public bool HideAppIndex { get; set; }

        [JsonProperty("showEventsInCalendar")]
        public bool ShowEventsInCalendar { get; set; }

        [JsonProperty("swipeVerticallyToChangeMonth")]
        public bool SwipeVerticallyToChangeMonth { get; set; }

        /// <summary>
        /// When UpdateHasUserPaidSetting leaves this false, it runs TurnOffPremiumFeatures. That
        /// resets calendar events, launcher style, super dark mode, OneDrive backup and color
        /// scheme.
        /// </summary>
        [JsonProperty("hasUserPaid")]
        public bool HasUserPaid { get; set; }

        [JsonProperty("resetCalendarViewOnClose")]
        public bool ResetCalendarViewOnClose { get; set; }

        [JsonProperty("hideNotificationCenterWhenEmpty")]
        public bool HideNotificationCenterWhenEmpty { get; set; }

        [JsonProperty("showTilesInThemeColor")]
        public bool ShowTilesInThemeColor { get; set; }

        [JsonProperty("takeWallpaperTheme")]
        public bool TakeWallpaperTheme { get; set; }

        /// <summary>
        /// The JSON key "iconPackPackage" is not the same as the property name. Saved files use the
        /// key, so renaming the property does not change the file format, but changing the key
        /// does.
        /// </summary>
        [JsonProperty("iconPackPackage")]
        public string IconAppPackage { get; set; }

        [JsonProperty("hideAndroidStatusBar")]
        public bool HideAndroidStatusBar { get; set; }

        [JsonProperty("showAndroidNavigationBar")]
        public bool ShowAndroidNavigationBar { get; set; }

        [JsonProperty("darkAppLabels")]
        public bool DarkAppLabels { get; set; }

        [JsonProperty("keepLabelAlwaysBelowIcon")]
        public bool KeepLabelAlwaysBelowIcon { get; set; }

        /// <summary>
        /// SetSelectedQuickActions stores the list it is given by reference. If the caller changes
        /// that list later, the change appears in memory and is written on the next save of any
        /// setting.
        /// </summary>
        [JsonProperty("selectedQuickActions")]
        public List<int> SelectedQuickActions { get; set; }

        [JsonProperty("protectHiddenApps")]
        public bool ProtectHiddenApps { get; set; }

        [JsonProperty("startSlideshow")]
        public bool StartSlideshow { get; set; }

        [JsonProperty("hideAppSearchView")]
        public bool HideAppSearchView { get; set; }

        /// <summary>
        /// Saved under the key "lazyLoadStartViewIcons". Existing settings files depend on that
        /// key, not on the property name.
        /// </summary>
        [JsonProperty("lazyLoadStartViewIcons")]
        public bool NoLazyLoadStartViewIcons { get; set; }

        [JsonProperty("lockTiledApps")]
        public bool LockTiledApps { get; set; }

        [JsonProperty("showRecentAppsOnTaskbar")]
        public bool ShowRecentAppsOnTaskbar { get; set; }

        [JsonProperty("hideCortanaButton")]
        public bool HideCortanaButton { get; set; }

        [JsonProperty("hideWifiButton")]
        public bool HideWifiButton { get; set; }

        [JsonProperty("hideHomeButton")]
        public bool HideHomeButton { get; set; }

        [JsonProperty("hideVolumeButton")]
        public bool HideVolumeButton { get; set; }

        [JsonProperty("hideBatteryButton")]
        public bool HideBatteryButton { get; set; }

        [JsonProperty("hideDateTimeButton")]
        public bool HideDateTimeButton { get; set; }

        [JsonProperty("showBluetoothButton")]
        public bool ShowBluetoothButton { get; set; }

        [JsonProperty("showCellSignalButton")]
        public bool ShowCellSignalButton { get; set; }

        [JsonProperty("showFilesDetailsInFolderView")]
        public bool ShowFilesDetailsInFolderView { get; set; }

        [JsonProperty("hidePinnedAppsLabel")]
        public bool HidePinnedAppsLabel { get; set; }

        [JsonProperty("doNotShowHiddenAppsButton")]
        public bool DoNotShowHiddenAppsButton { get; set; }

        [JsonProperty("hideDesktopAppsLabel")]
        public bool HideDesktopAppsLabel { get; set; }

        [JsonProperty("hideSuggestions")]
        public bool HideSuggestions { get; set; }

        [JsonProperty("keepQueryText")]
        public bool KeepQueryText { get; set; }

        [JsonProperty("bingWallpaperChangeDateTime")]
        public DateTime BingWallpaperToChangeAtDateTimeUtc { get; set; }

        [JsonProperty("bingWallpaperTitle")]
        public string BingWallpaperTitle { get; set; }

        [JsonProperty("bingCopyright")]
        public string BingCopyright { get; set; }

        /// <summary>
        /// The private setter still lets Newtonsoft.Json fill it on load because it has a
        /// JsonProperty attribute. In this class it is set to true by UpdateBingWallpaperSettings
        /// and to false by SetThemeColor.
        /// </summary>
        [JsonProperty("themeColorToChange")]
        public bool ThemeColorToChange { get; private set; }

        /// <summary>
        /// Written by UpdateWinXWallpaperLastRefreshDateTimeInUtcSetting on every call, with no
        /// comparison and no event.
        /// </summary>
        [JsonProperty("winXWallpaperLastRefreshDateTime")]
        public DateTime WinXWallpaperLastRefreshDateTimeInUtc { get; set; }

        /// <summary>
        /// Set by SetThemeColor from the caller's timestamp. The value is not converted, so callers
        /// are expected to pass UTC, as the name says.
        /// </summary>
        [JsonProperty("themeColorChangeDateTime")]
        public DateTime ThemeColorChangeDateTimeUtc { get; set; }

        [JsonProperty("hideDesktopFoldersLabel")]
        public bool HideDesktopFoldersLabel { get; set; }

        /// <summary>
        /// CellsCountX and CellsCountY change through SetGridCellsCountX and SetGridCellsCountY.
        /// Both raise the same CellsCountChanged event, so handlers have to read both values.
        /// </summary>
        [JsonProperty("cellsX")]
        public int CellsCountX { get; set; }

        /// <summary>
        /// Changed through SetPinnedAppsColumnsCount, which raises PinnedAppsColumnsCountChanged.
        /// </summary>
        [JsonProperty("tiledAppsColumnsCount")]
        public int TiledAppsColumnsCount { get; set; }

        [JsonProperty("recentviewAppsCount")]
        public int RecentViewAppsCount { get; set; }

        [JsonProperty("slideshowTimerHours")]
        public int SlideshowTimerHours { get; set; }

        [JsonProperty("cellsY")]
        public int CellsCountY { get; set; }

        [JsonProperty("appSize")]
        public int DesktopAppSize { get; set; }

        [JsonProperty("startViewHeight")]
        public int StartViewHeight { get; set; }

        [JsonProperty("startViewWidth")]
        public int StartViewWidth { get; set; }

        [JsonProperty("tileWidth")]
        public int TileWidth { get; set; }

        [JsonProperty("appLabelSize")]
        public int DesktopAppLabelSize { get; set; }

        /// <summary>
        /// A private field, but it is still saved because Newtonsoft.Json includes non-public
        /// members that carry JsonProperty. It can be null after DefaultSettings or a load without
        /// the key. GetWindowViewLocation and SetWindowViewLocation both handle null.
        /// </summary>
        [JsonProperty("windowLocationDictionary")]
        private Dictionary<string, WindowViewLocation> WindowLocationDictionary;

        /// <summary>
        /// Never saved. The caller sets it at runtime, and it controls whether super dark mode
        /// takes effect and whether UpdateSuperDarkModeSetting resets colors.
        /// </summary>
        [JsonIgnore]
        public bool IsDarkMode { get; set; }

        /// <summary>
        /// Needs both flags. With SuperDarkMode true and IsDarkMode false the result is false, so a
        /// light theme ignores the stored preference.
        /// </summary>
        [JsonIgnore]
        public bool IsSuperDarkModeActive => IsDarkMode && this.SuperDarkMode;

        [JsonIgnore]
        public bool IsLegacyWindows10Mode => LauncherStyle == Utility.LauncherStyle.Win10Legacy;

        /// <summary>
        /// Assigned only in GetInstance. On an instance from DefaultSettings or plain
        /// deserialization it stays null, and every setter then throws NullReferenceException at
        /// its SaveSettings call.
        /// </summary>
        [JsonIgnore]
        private LocalStorageService localStorageService;

        /// <summary>
        /// Events below are raised only after the new value has been saved. Their arguments are
        /// always a new empty EventArgs, so handlers read the new state from this object.
        /// </summary>
        public event EventHandler ShowFilesDetailsInFolderViewChanged;

        /// <summary>
        /// Raised by every folder-color setter, whichever folder type changed. Handlers cannot tell
        /// which color changed from the event alone.
        /// </summary>
        public event EventHandler FolderColorChanged;

        public event EventHandler PinnedAppsLabelHideSettingChanged;

        /// <summary>
        /// Raised by SetBackgroundWallpaper, SetDesktopColor, SetDefaultWallpaperIndex and
        /// UpdateStartSlideshowSetting. Only UpdateStartSlideshowSetting checks that its value
        /// actually changed.
        /// </summary>
        public event EventHandler DesktopBackgroundChanged;

        public event EventHandler DarkAppLabelsSettingChanged;

        public event EventHandler HideTaskBarSettingChanged;

        /// <summary>
        /// Raised by both UpdateShowAndroidNavigationBarSetting and
        /// UpdateHideAndroidStatusBarSetting. Subscribers are therefore notified for a change to
        /// either bar setting.
        /// </summary>
        public event EventHandler ShowAndroidNavigationBarSettingChanged;

        public event EventHandler CellsCountChanged;

        public event EventHandler PinnedAppsColumnsCountChanged;

        public event EventHandler HideDesktopAppsLabelSettingChanged;

        public event EventHandler HideDesktopFoldersLabelSettingChanged;

        public event EventHandler TilesColorChanged;

        public event EventHandler StartViewHeightChanged;

        public event EventHandler StartViewWidthChanged;

        public event EventHandler TileWidthChanged;

        public event EventHandler DesktopAppSizeChanged;

        public event EventHandler DesktopAppLabelSizeChanged;

        /// <summary>
        /// Shared by the year-view, agenda, event-color, weekend-highlight, first-day and
        /// vertical-swipe setters. ResetCalendarViewOnClose raises nothing, and
        /// ShowEventsInCalendar has its own event.
        /// </summary>
        public event EventHandler CalendarSettingChanged;

        public event EventHandler ShowTilesInThemeColorSettingChanged;

        public event EventHandler TransparencyChanged;

        /// <summary>
        /// Raised by SetThemeColor on every call. UpdateSuperDarkModeSetting raises it only when
        /// IsDarkMode is true at the time of the change.
        /// </summary>
        public event EventHandler ThemeColorChanged;

        public event EventHandler LauncherStyleChanged;

        public event EventHandler HideAppSearchViewSettingChanged;

        public event EventHandler DoNotShowHiddenAppsButtonSettingChanged;

        public event EventHandler HideNotificationCenterWhenEmptyChanged;

        /// <summary>
        /// Raised on every call to UpdateTakeWallpaperThemeSetting, even when the value did not
        /// change and nothing was saved.
        /// </summary>
        public event EventHandler TakeWallpaperThemeSettingChanged;

        public event EventHandler ShowEventsInCalendarSettingChanged;

        public event EventHandler HideAppIndexSettingChanged;

        public event EventHandler HideFileListHeaderSettingChanged;

        public event EventHandler HideFilesFooterSettingChanged;

        public event EventHandler ShowFileExploreCheckBoxesSettingChanged;

        public event EventHandler HideFileExplorerRibbonSettingChanged;

        public event EventHandler HideHomeButtonSettingChanged;

        public event EventHandler HideCortanaButtonSettingChanged;

        public event EventHandler HideWifiButtonSettingChanged;

        public event EventHandler HideVolumeButtonSettingChanged;

        public event EventHandler HideBatteryButtonSettingChanged;

        public event EventHandler HideDateTimeButtonSettingChanged;

        public event EventHandler ShowBluetoothButtonSettingChanged;

        public event EventHandler ShowCellSignalButtonSettingChanged;

        public event EventHandler ShowRecentAppsOnTaskbarSettingChanged;

        /// <summary>
        /// Raised by UpdateBingWallpaperSettings after the new wallpaper details and
        /// ThemeColorToChange have been saved.
        /// </summary>
        public event EventHandler BingWallpaperChanged;

        /// <summary>
        /// Builds a new object on every access, so changes to one result never affect the next.
        /// Fields not listed keep the language defaults: 0, false, null strings and lists, and
        /// DateTime.MinValue. localStorageService is left null, so the setters cannot be used on
        /// this object.
        /// </summary>
        [JsonIgnore]
        public static LauncherSettings DefaultSettings
        {
            get
            {
                // Each color takes index 0 of its PersonalizeSettingsData collection, so each of
                // those collections needs at least one entry.
                return new LauncherSettings
                {
                    TransparencyPercentage = 3,
                    DesktopBackgroundType = DesktopBackgroundType.WinXWallpaper,
                    RecentViewAppsCount = 5,
                    ThemeColor = PersonalizeSettingsData.ThemeColors[0],
                    TilesColor = PersonalizeSettingsData.TileColors[0],
                    DesktopColor = PersonalizeSettingsData.DesktopColors[0],
                    FolderColor = PersonalizeSettingsData.FolderColors[0],
                    DesktopFolderColor = PersonalizeSettingsData.DesktopFolderColors[0],
                    PictureFolderColor = PersonalizeSettingsData.PictureFolderColors[0],
                    VideoFolderColor = PersonalizeSettingsData.VideoFolderColors[0],
                    AudioFolderColor = PersonalizeSettingsData.AudioFolderColors[0],
                    DownloadFolderColor = PersonalizeSettingsData.DownloadFolderColors[0],
                    DocumentsFolderColor = PersonalizeSettingsData.DocumentsFolderColors[0],
                    OnedriveFolderColor = PersonalizeSettingsData.OnedriveFolderColors[0]
                };
            }
        }

        /// <summary>
        /// This is the factory that sets up an instance for use. It loads through the service and
        /// then attaches that same service, so later setters save back to the same storage.
        /// </summary>
        public static LauncherSettings GetInstance(LocalStorageService localStorageService)
        {
            LauncherSettings result = localStorageService.LoadLauncherSettings();
            // Assumes LoadLauncherSettings returned an object. A null result throws
            // NullReferenceException here before the service can be attached.
            result.localStorageService = localStorageService;
            return result;
        }

        /// <summary>
        /// Order of steps: assign, save, ThemeUtilities.ResetColors, then TransparencyChanged.
        /// Listeners are notified only after both the save and the color reset have happened.
        /// </summary>
        public void SetTransparency(int transparencyPercentage)
        {
            // The equality guard skips the disk write, the color reset and the event. For example,
            // calling SetTransparency(3) when the value is already 3 does nothing.
            if (this.TransparencyPercentage != transparencyPercentage)
            {
                this.TransparencyPercentage = transparencyPercentage;
                localStorageService.SaveSettings(this);
                ThemeUtilities.ResetColors();
                TransparencyChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// This is the common setter pattern for a single value: compare, assign,
        /// SaveSettings(this), then raise the setting's own event. A repeated value causes no save
        /// and no event.
        /// </summary>
        public void SetDesktopAppSize(int desktopAppSize)
        {
            if (this.DesktopAppSize != desktopAppSize)
            {
                this.DesktopAppSize = desktopAppSize;
                localStorageService.SaveSettings(this);
                DesktopAppSizeChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// StartViewHeight and StartViewWidth have separate events, so a layout that depends on
        /// both must listen to both.
        /// </summary>
        public void SetStartViewHeight(int startViewHeight)
        {
            if (this.StartViewHeight != startViewHeight)
            {
                this.StartViewHeight = startViewHeight;
                localStorageService.SaveSettings(this);
                StartViewHeightChanged?.Invoke(this, new EventArgs());
            }
        }

        public void SetStartViewWidth(int startViewWidth)
        {
            if (this.StartViewWidth != startViewWidth)
            {
                this.StartViewWidth = startViewWidth;
                localStorageService.SaveSettings(this);
                StartViewWidthChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises TileWidthChanged only when the width actually differs, and only after the save
        /// has finished.
        /// </summary>
        public void SetTileWidth(int tileWidth)
        {
            if (this.TileWidth != tileWidth)
            {
                this.TileWidth = tileWidth;
                localStorageService.SaveSettings(this);
                TileWidthChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Label size has its own event, separate from DesktopAppSizeChanged, so icon and label
        /// sizes can be handled separately.
        /// </summary>
        public void SetDesktopAppLabelSize(int desktopAppLabelSize)
        {
            if (this.DesktopAppLabelSize != desktopAppLabelSize)
            {
                this.DesktopAppLabelSize = desktopAppLabelSize;
                localStorageService.SaveSettings(this);
                DesktopAppLabelSizeChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saves only when the value changes and raises no event. Code that reacts to this setting
        /// has to check the property itself.
        /// </summary>
        public void UpdateChangeBingWallpaperDailySetting(bool newSetting)
        {
            if (ChangeBingWallpaperDaily != newSetting)
            {
                ChangeBingWallpaperDaily = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// HideTaskBarSettingChanged is raised only after a real change has been saved.
        /// </summary>
        public void UpdateHideTaskBarSetting(bool newSetting)
        {
            if (HideTaskBar != newSetting)
            {
                HideTaskBar = newSetting;
                localStorageService.SaveSettings(this);
                HideTaskBarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises DesktopBackgroundChanged rather than an event of its own, because turning the
        /// slideshow on or off changes the desktop background.
        /// </summary>
        public void UpdateStartSlideshowSetting(bool newSetting)
        {
            if (StartSlideshow != newSetting)
            {
                StartSlideshow = newSetting;
                localStorageService.SaveSettings(this);
                DesktopBackgroundChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// A change to DarkAppLabels is saved and then announced through
        /// DarkAppLabelsSettingChanged.
        /// </summary>
        public void UpdateDarkAppLabelsSetting(bool newSetting)
        {
            if (DarkAppLabels != newSetting)
            {
                DarkAppLabels = newSetting;
                localStorageService.SaveSettings(this);
                DarkAppLabelsSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only saved. Views that place labels read KeepLabelAlwaysBelowIcon when they next lay
        /// out.
        /// </summary>
        public void UpdateKeepLabelAlwaysBelowIconSetting(bool newSetting)
        {
            if (KeepLabelAlwaysBelowIcon != newSetting)
            {
                KeepLabelAlwaysBelowIcon = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Calendar display settings all raise CalendarSettingChanged, so one handler can refresh
        /// the calendar for any of them.
        /// </summary>
        public void UpdateDoNotDisplayDaysInYearViewSetting(bool newSetting)
        {
            if (DoNotDisplayDaysInYearView != newSetting)
            {
                DoNotDisplayDaysInYearView = newSetting;
                localStorageService.SaveSettings(this);
                CalendarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateShowEventsAsAgendaSetting(bool newSetting)
        {
            if (ShowEventsAsAgenda != newSetting)
            {
                ShowEventsAsAgenda = newSetting;
                localStorageService.SaveSettings(this);
                CalendarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateInheritEventColorsSetting(bool newSetting)
        {
            if (InheritEventColors != newSetting)
            {
                InheritEventColors = newSetting;
                localStorageService.SaveSettings(this);
                CalendarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateDoNotHighlightWeekendColumnsSetting(bool newSetting)
        {
            if (DoNotHighlightWeekendColumns != newSetting)
            {
                DoNotHighlightWeekendColumns = newSetting;
                localStorageService.SaveSettings(this);
                CalendarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateMondayAsFirstCalendarDaySetting(bool newSetting)
        {
            if (MondayAsFirstCalendarDay != newSetting)
            {
                MondayAsFirstCalendarDay = newSetting;
                localStorageService.SaveSettings(this);
                CalendarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Has its own event so the notification area can react without listening to calendar
        /// changes.
        /// </summary>
        public void UpdateHideNotificationCenterWhenEmptySetting(bool newSetting)
        {
            if (HideNotificationCenterWhenEmpty != newSetting)
            {
                HideNotificationCenterWhenEmpty = newSetting;
                localStorageService.SaveSettings(this);
                HideNotificationCenterWhenEmptyChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saved with no event. The value is read the next time the calendar closes rather than
        /// applied at once.
        /// </summary>
        public void UpdateResetCalendarViewOnCloseSetting(bool newSetting)
        {
            if (ResetCalendarViewOnClose != newSetting)
            {
                ResetCalendarViewOnClose = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Like the other calendar display settings, a change raises CalendarSettingChanged after
        /// saving.
        /// </summary>
        public void UpdateSwipeVerticallyToChangeMonthSetting(bool newSetting)
        {
            if (SwipeVerticallyToChangeMonth != newSetting)
            {
                SwipeVerticallyToChangeMonth = newSetting;
                localStorageService.SaveSettings(this);
                CalendarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Each reset goes through its public Update method, so each one that actually changes a
        /// value saves separately and raises its own event if it has one. Up to five saves can
        /// result. ThemeColorChanged fires only if super dark mode was on and IsDarkMode is true.
        /// </summary>
        private void TurnOffPremiumFeatures()
        {
            UpdateShowEventsInCalendarSetting(false);
            UpdateLauncherStyleSetting(LauncherStyle.Win10Legacy);
            UpdateSuperDarkModeSetting(false);
            UpdateOneDriveForBackupSetting(false);
            UpdateColorSchemeSetting(ColorScheme.Dark);
        }

        /// <summary>
        /// The premium reset runs whenever HasUserPaid ends up false, even if it was already false.
        /// For example, calling UpdateHasUserPaidSetting(false) twice runs TurnOffPremiumFeatures
        /// twice; the second run makes no changes because each Update method finds its value
        /// already set.
        /// </summary>
        public void UpdateHasUserPaidSetting(bool newSetting)
        {
            if (HasUserPaid != newSetting)
            {
                HasUserPaid = newSetting;
                localStorageService.SaveSettings(this);
            }

            // The check reads the property after the update, not the argument. This way the
            // premium reset also runs when the value was already false.
            if (!HasUserPaid)
            {
                TurnOffPremiumFeatures();
            }
        }

        /// <summary>
        /// The app-index visibility change is saved and announced through
        /// HideAppIndexSettingChanged.
        /// </summary>
        public void UpdateHideAppIndexSetting(bool newSetting)
        {
            if (HideAppIndex != newSetting)
            {
                HideAppIndex = newSetting;
                localStorageService.SaveSettings(this);
                HideAppIndexSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Also used by TurnOffPremiumFeatures to turn calendar events off, and that call raises
        /// this event when the value actually changes.
        /// </summary>
        public void UpdateShowEventsInCalendarSetting(bool newSetting)
        {
            if (ShowEventsInCalendar != newSetting)
            {
                ShowEventsInCalendar = newSetting;
                localStorageService.SaveSettings(this);
                ShowEventsInCalendarSettingChanged?.Invoke(this, new EventArgs());
            }

        }

        /// <summary>
        /// Only the assignment and save are guarded. The event below is outside the if block, so
        /// subscribers hear about every call, including repeats with the same value.
        /// </summary>
        public void UpdateTakeWallpaperThemeSetting(bool newSetting)
        {
            if (TakeWallpaperTheme != newSetting)
            {
                TakeWallpaperTheme = newSetting;
                localStorageService.SaveSettings(this);
            }

            TakeWallpaperThemeSettingChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// ShowTilesInThemeColorSettingChanged fires only after a real change has been saved.
        /// </summary>
        public void UpdateShowTilesInThemeColorSetting(bool newSetting)
        {
            if (ShowTilesInThemeColor != newSetting)
            {
                ShowTilesInThemeColor = newSetting;
                localStorageService.SaveSettings(this);
                ShowTilesInThemeColorSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Announces the change through ShowAndroidNavigationBarSettingChanged, the same event used
        /// for the navigation bar. A handler for that event sees changes to either bar.
        /// </summary>
        public void UpdateHideAndroidStatusBarSetting(bool newSetting)
        {
            if (HideAndroidStatusBar != newSetting)
            {
                HideAndroidStatusBar = newSetting;
                localStorageService.SaveSettings(this);
                ShowAndroidNavigationBarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The navigation-bar setter and the status-bar setter above share this event.
        /// </summary>
        public void UpdateShowAndroidNavigationBarSetting(bool newSetting)
        {
            if (ShowAndroidNavigationBar != newSetting)
            {
                ShowAndroidNavigationBar = newSetting;
                localStorageService.SaveSettings(this);
                ShowAndroidNavigationBarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saved silently. The hidden-apps protection flag is read where hidden apps are opened.
        /// </summary>
        public void UpdateProtectHiddenAppsSetting(bool newSetting)
        {
            if (ProtectHiddenApps != newSetting)
            {
                ProtectHiddenApps = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Raises HideAppSearchViewSettingChanged so the search view can appear or disappear at
        /// once.
        /// </summary>
        public void UpdateHideAppSearchViewSetting(bool newSetting)
        {
            if (HideAppSearchView != newSetting)
            {
                HideAppSearchView = newSetting;
                localStorageService.SaveSettings(this);
                HideAppSearchViewSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// No event is raised. The icon loading mode is read again the next time the start view
        /// loads its icons.
        /// </summary>
        public void UpdateNoLazyLoadStartViewIconsSetting(bool newSetting)
        {
            if (NoLazyLoadStartViewIcons != newSetting)
            {
                NoLazyLoadStartViewIcons = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Saved silently. Code that moves or removes tiles checks this flag when it runs.
        /// </summary>
        public void UpdateLockTiledAppsSetting(bool newSetting)
        {
            if (LockTiledApps != newSetting)
            {
                LockTiledApps = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Internal setters from here on follow the same compare, save and raise pattern. Only code
        /// in the same assembly can call them.
        /// </summary>
        internal void UpdateHideDesktopFoldersLabelSetting(bool newSetting)
        {
            if (HideDesktopFoldersLabel != newSetting)
            {
                HideDesktopFoldersLabel = newSetting;
                localStorageService.SaveSettings(this);
                HideDesktopFoldersLabelSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// No equality check: every call overwrites all three wallpaper details and sets
        /// ThemeColorToChange to true, all in one save, and then raises BingWallpaperChanged.
        /// SetThemeColor later clears that flag.
        /// </summary>
        internal void UpdateBingWallpaperSettings(
            DateTime bingWallpaperToChangeAtDateTimeUtc,
            string title,
            string copyrightText)
        {
            this.BingWallpaperToChangeAtDateTimeUtc = bingWallpaperToChangeAtDateTimeUtc;
            this.BingWallpaperTitle = title;
            this.BingCopyright = copyrightText;
            this.ThemeColorToChange = true;

            localStorageService.SaveSettings(this);

            BingWallpaperChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Always assigns and saves, with no comparison and no event, so calling it twice with the
        /// same time writes the file twice.
        /// </summary>
        internal void UpdateWinXWallpaperLastRefreshDateTimeInUtcSetting(DateTime newSetting)
        {
            this.WinXWallpaperLastRefreshDateTimeInUtc = newSetting;
            localStorageService.SaveSettings(this);
        }

        /// <summary>
        /// KeepQueryText and HideSuggestions are only saved. Search code reads them when it runs.
        /// </summary>
        internal void UpdateKeepQueryTextSetting(bool newSetting)
        {
            if (KeepQueryText != newSetting)
            {
                KeepQueryText = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        internal void UpdateHideSuggestionsSetting(bool newSetting)
        {
            if (HideSuggestions != newSetting)
            {
                HideSuggestions = newSetting;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// HideDesktopAppsLabelSettingChanged is raised once the new visibility has been saved.
        /// </summary>
        internal void UpdateHideDesktopAppsLabelSetting(bool newSetting)
        {
            if (HideDesktopAppsLabel != newSetting)
            {
                HideDesktopAppsLabel = newSetting;
                localStorageService.SaveSettings(this);
                HideDesktopAppsLabelSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// A change saves and raises DoNotShowHiddenAppsButtonSettingChanged.
        /// </summary>
        internal void UpdateDoNotShowHiddenAppsButtonSetting(bool newSetting)
        {
            if (DoNotShowHiddenAppsButton != newSetting)
            {
                DoNotShowHiddenAppsButton = newSetting;
                localStorageService.SaveSettings(this);
                DoNotShowHiddenAppsButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Updates HidePinnedAppsLabel and raises PinnedAppsLabelHideSettingChanged; the method and
        /// event names differ from the property name.
        /// </summary>
        internal void UpdateHidePinningAppsLabelSetting(bool newSetting)
        {
            if (HidePinnedAppsLabel != newSetting)
            {
                HidePinnedAppsLabel = newSetting;
                localStorageService.SaveSettings(this);
                PinnedAppsLabelHideSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// String comparison is by value, so setting the same package name again causes no save. A
        /// null value is accepted and saved like any other.
        /// </summary>
        internal void SetIconAppPackage(string value)
        {
            if (IconAppPackage != value)
            {
                IconAppPackage = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Changes to the launcher style are announced through LauncherStyleChanged.
        /// TurnOffPremiumFeatures calls this method too.
        /// </summary>
        internal void UpdateLauncherStyleSetting(LauncherStyle value)
        {
            if (LauncherStyle != value)
            {
                LauncherStyle = value;
                localStorageService.SaveSettings(this);
                LauncherStyleChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only saved, with no event. Views have to read ColorScheme again themselves after it
        /// changes.
        /// </summary>
        internal void UpdateColorSchemeSetting(ColorScheme value)
        {
            if (ColorScheme != value)
            {
                ColorScheme = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// No equality check: choosing the current background type again still saves and raises
        /// DesktopBackgroundChanged.
        /// </summary>
        internal void SetBackgroundWallpaper(DesktopBackgroundType wallPaperType)
        {
            this.DesktopBackgroundType = wallPaperType;
            localStorageService.SaveSettings(this);

            DesktopBackgroundChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Saved silently. TurnOffPremiumFeatures also uses this method to turn OneDrive backup
        /// off.
        /// </summary>
        public void UpdateOneDriveForBackupSetting(bool value)
        {
            if (UseOneDriveForBackup != value)
            {
                UseOneDriveForBackup = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// The value is always saved when it changes, but colors are reset and ThemeColorChanged is
        /// raised only when IsDarkMode is true. For example, in light mode, turning SuperDarkMode
        /// on saves the flag and raises nothing, because IsSuperDarkModeActive stays false.
        /// </summary>
        public void UpdateSuperDarkModeSetting(bool value)
        {
            if (SuperDarkMode != value)
            {
                SuperDarkMode = value;
                localStorageService.SaveSettings(this);

                if (IsDarkMode)
                {
                    ThemeUtilities.ResetColors();
                    ThemeColorChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The setters from here to SetDesktopColor cover file-explorer and window behavior. Only
        /// the ribbon, header, footer and check-box settings raise events.
        /// </summary>
        public void UpdateHideOneDriveShortcutSetting(bool value)
        {
            if (HideOneDriveShortcut != value)
            {
                HideOneDriveShortcut = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// HideFilesFooterSettingChanged follows the save so the file view can redraw.
        /// </summary>
        public void UpdateHideFilesFooterSetting(bool value)
        {
            if (HideFilesFooter != value)
            {
                HideFilesFooter = value;
                localStorageService.SaveSettings(this);
                HideFilesFooterSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saved silently. Code that handles the home button reads CloseWindowsOnHomeButtonPress
        /// each time.
        /// </summary>
        public void UpdateCloseWindowsOnHomeButtonPressSetting(bool value)
        {
            if (CloseWindowsOnHomeButtonPress != value)
            {
                CloseWindowsOnHomeButtonPress = value;
                localStorageService.SaveSettings(this);
            }
        }

        public void UpdateShowAppIconPreviewSetting(bool value)
        {
            if (ShowAppIconPreview != value)
            {
                ShowAppIconPreview = value;
                localStorageService.SaveSettings(this);
            }
        }

        public void UpdateLockDeviceOnDoubleTapSetting(bool value)
        {
            if (LockDeviceOnDoubleTap != value)
            {
                LockDeviceOnDoubleTap = value;
                localStorageService.SaveSettings(this);
            }
        }

        public void UpdateShowQuickActionPanelOnRightSwipeUpSetting(bool value)
        {
            if (ShowQuickActionPanelOnRightSwipeUp != value)
            {
                ShowQuickActionPanelOnRightSwipeUp = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Gesture and double-click flags are only saved. Input handling reads them when each
        /// gesture arrives.
        /// </summary>
        public void UpdateEnableGesturesSetting(bool value)
        {
            if (EnableGestures != value)
            {
                EnableGestures = value;
                localStorageService.SaveSettings(this);
            }
        }

        public void UpdateEnableDoubleClickSetting(bool value)
        {
            if (EnableDoubleClick != value)
            {
                EnableDoubleClick = value;
                localStorageService.SaveSettings(this);
            }
        }

        public void UpdateDoNotMoveWindowsFreelySetting(bool value)
        {
            if (DoNotMoveWindowsFreely != value)
            {
                DoNotMoveWindowsFreely = value;
                localStorageService.SaveSettings(this);
            }
        }

        public void UpdateLeaveWindowsMinimizedOnHomeButtonPressSetting(bool value)
        {
            if (LeaveWindowsMinimizedOnHomeButtonPress != value)
            {
                LeaveWindowsMinimizedOnHomeButtonPress = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Saves the collapsed state of the quick-action panel so it is restored on the next load,
        /// with no event.
        /// </summary>
        public void UpdateQuickActionCollapsedSetting(bool value)
        {
            if (QuickActionCollapsed != value)
            {
                QuickActionCollapsed = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// HideFileExplorerRibbonSettingChanged fires after the new ribbon visibility is saved.
        /// </summary>
        public void UpdateHideFileExplorerRibbonSetting(bool value)
        {
            if (HideFileExplorerRibbon != value)
            {
                HideFileExplorerRibbon = value;
                localStorageService.SaveSettings(this);
                HideFileExplorerRibbonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateHideFileListHeaderSetting(bool value)
        {
            if (HideFileListHeader != value)
            {
                HideFileListHeader = value;
                localStorageService.SaveSettings(this);
                HideFileListHeaderSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Check-box visibility change is saved, then ShowFileExploreCheckBoxesSettingChanged is
        /// raised.
        /// </summary>
        public void UpdateShowFileExploreCheckBoxesSetting(bool value)
        {
            if (ShowFileExploreCheckBoxes != value)
            {
                ShowFileExploreCheckBoxes = value;
                localStorageService.SaveSettings(this);
                ShowFileExploreCheckBoxesSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Also switches the background type to Color, so a chosen color replaces any wallpaper.
        /// Both values are written in one save, and the event always follows, even if the color is
        /// the same.
        /// </summary>
        public void SetDesktopColor(string color)
        {
            this.DesktopBackgroundType = DesktopBackgroundType.Color;
            this.DesktopColor = color;

            localStorageService.SaveSettings(this);

            DesktopBackgroundChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Runs on every call: records the change time, clears ThemeColorToChange, saves, resets
        /// theme colors and raises ThemeColorChanged. This clears the flag that
        /// UpdateBingWallpaperSettings sets.
        /// </summary>
        public void SetThemeColor(string color, System.DateTime timeAOfChange)
        {
            ThemeColorChangeDateTimeUtc = timeAOfChange;
            this.ThemeColor = color;
            this.ThemeColorToChange = false;
            localStorageService.SaveSettings(this);
            ThemeUtilities.ResetColors();
            ThemeColorChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Calls ThemeUtilities.ResetTileColor rather than the full ResetColors, so only the tile
        /// color is reset before TilesColorChanged fires.
        /// </summary>
        public void SetTilesColor(string color)
        {
            if (this.TilesColor != color)
            {
                this.TilesColor = color;
                localStorageService.SaveSettings(this);
                ThemeUtilities.ResetTileColor();
                TilesColorChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Does not clear iconsDictionary, because FolderColor is not used in the file-icon table.
        /// The folder icon properties read FolderColor each time they are used.
        /// </summary>
        public void SetFolderColor(string color)
        {
            if (this.FolderColor != color)
            {
                this.FolderColor = color;
                localStorageService.SaveSettings(this);
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        public void SetDesktopFolderColor(string color)
        {
            if (this.DesktopFolderColor != color)
            {
                this.DesktopFolderColor = color;
                localStorageService.SaveSettings(this);
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The file-icon table contains the picture icon string built with the old color, so it is
        /// cleared here. Without this, image extensions would keep the old color until the instance
        /// is reloaded.
        /// </summary>
        public void SetPictureFolderColor(string color)
        {
            if (this.PictureFolderColor != color)
            {
                this.PictureFolderColor = color;
                localStorageService.SaveSettings(this);
                // Setting the cache to null makes the next GetFileIcon call rebuild the table from
                // the current PictureIcon, VideoIcon and AudioIcon.
                iconsDictionary = null;
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Video extensions in the cached table use VideoIcon, so the cache is cleared here for the
        /// same reason as for pictures.
        /// </summary>
        public void SetVideoFolderColor(string color)
        {
            if (this.VideoFolderColor != color)
            {
                this.VideoFolderColor = color;
                localStorageService.SaveSettings(this);
                iconsDictionary = null;
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Clears the icon cache like the media colors do, so the next file-icon lookup builds a
        /// new table.
        /// </summary>
        public void SetDocumentsFolderColor(string color)
        {
            if (this.DocumentsFolderColor != color)
            {
                this.DocumentsFolderColor = color;
                localStorageService.SaveSettings(this);
                iconsDictionary = null;
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        public void SetOnedriveFolderColor(string color)
        {
            if (this.OnedriveFolderColor != color)
            {
                this.OnedriveFolderColor = color;
                localStorageService.SaveSettings(this);
                iconsDictionary = null;
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        public void SetDownloadFolderColor(string color)
        {
            if (this.DownloadFolderColor != color)
            {
                this.DownloadFolderColor = color;
                localStorageService.SaveSettings(this);
                iconsDictionary = null;
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Audio extensions in the cached table use AudioIcon, so clearing the cache makes them
        /// pick up the new color.
        /// </summary>
        public void SetAudioFolderColor(string color)
        {
            if (this.AudioFolderColor != color)
            {
                this.AudioFolderColor = color;
                localStorageService.SaveSettings(this);
                iconsDictionary = null;
                FolderColorChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// No equality check, and the background type is left unchanged. Selecting an index while a
        /// plain color is active saves the index but does not switch the background back to a
        /// wallpaper.
        /// </summary>
        public void SetDefaultWallpaperIndex(int wallPaperPosition)
        {
            this.WinXWallpaperIndex = wallPaperPosition;
            localStorageService.SaveSettings(this);

            DesktopBackgroundChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// CellsCountChanged is raised for both axes, so resizing both axes in turn raises it
        /// twice, once with only the X value updated.
        /// </summary>
        public void SetGridCellsCountX(int gridCellsX)
        {
            if (this.CellsCountX != gridCellsX)
            {
                this.CellsCountX = gridCellsX;
                localStorageService.SaveSettings(this);
                CellsCountChanged?.Invoke(this, new EventArgs());
            }
        }

        public void SetGridCellsCountY(int gridCellsY)
        {
            if (this.CellsCountY != gridCellsY)
            {
                this.CellsCountY = gridCellsY;
                localStorageService.SaveSettings(this);
                CellsCountChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saved with no event. The recent view reads the count when it next fills.
        /// </summary>
        internal void SetRecentViewAppsCount(int value)
        {
            if (this.RecentViewAppsCount != value)
            {
                this.RecentViewAppsCount = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// Writes TiledAppsColumnsCount and raises PinnedAppsColumnsCountChanged; the method and
        /// event names differ from the property name.
        /// </summary>
        internal void SetPinnedAppsColumnsCount(int value)
        {
            if (this.TiledAppsColumnsCount != value)
            {
                this.TiledAppsColumnsCount = value;
                localStorageService.SaveSettings(this);
                PinnedAppsColumnsCountChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saved silently. Slideshow timing picks up the new number of hours when it next reads the
        /// setting.
        /// </summary>
        internal void SetSlideshowTimerHours(int value)
        {
            if (this.SlideshowTimerHours != value)
            {
                this.SlideshowTimerHours = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// The view sizes below follow the same pattern: save only when the value differs and raise
        /// no event. They record sizes the user set rather than drive layout changes.
        /// </summary>
        internal void UpdateNotificationHeight(int value)
        {
            if (this.NotificationHeight != value)
            {
                this.NotificationHeight = value;
                localStorageService.SaveSettings(this);
            }
        }

        internal void UpdateCalendarHeight(int value)
        {
            if (this.CalendarHeight != value)
            {
                this.CalendarHeight = value;
                localStorageService.SaveSettings(this);
            }
        }

        internal void UpdateCalendarWidth(int value)
        {
            if (this.CalendarWidth != value)
            {
                this.CalendarWidth = value;
                localStorageService.SaveSettings(this);
            }
        }

        internal void UpdateSearchViewHeight(int value)
        {
            if (this.SearchViewHeight != value)
            {
                this.SearchViewHeight = value;
                localStorageService.SaveSettings(this);
            }
        }

        internal void UpdateSearchViewWidth(int value)
        {
            if (this.SearchViewWidth != value)
            {
                this.SearchViewWidth = value;
                localStorageService.SaveSettings(this);
            }
        }

        internal void UpdateWidgetViewHeight(int value)
        {
            if (this.WidgetViewHeight != value)
            {
                this.WidgetViewHeight = value;
                localStorageService.SaveSettings(this);
            }
        }

        internal void UpdateWidgetViewWidth(int value)
        {
            if (this.WidgetViewWidth != value)
            {
                this.WidgetViewWidth = value;
                localStorageService.SaveSettings(this);
            }
        }

        /// <summary>
        /// No equality check, because lists are compared by reference. Every call saves, and the
        /// list passed in becomes the stored list without being copied.
        /// </summary>
        internal void SetSelectedQuickActions(List<int> value)
        {
            this.SelectedQuickActions = value;
            localStorageService.SaveSettings(this);
        }

        /// <summary>
        /// ShowFilesDetailsInFolderViewChanged is raised once the new setting is saved.
        /// </summary>
        public void UpdateShowFilesDetailsInFolderViewSetting(bool newSetting)
        {
            if (ShowFilesDetailsInFolderView != newSetting)
            {
                ShowFilesDetailsInFolderView = newSetting;
                localStorageService.SaveSettings(this);
                ShowFilesDetailsInFolderViewChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The recent-apps taskbar toggle has its own event so the taskbar can rebuild.
        /// </summary>
        public void UpdateShowRecentAppsOnTaskbarSetting(bool newSetting)
        {
            if (ShowRecentAppsOnTaskbar != newSetting)
            {
                ShowRecentAppsOnTaskbar = newSetting;
                localStorageService.SaveSettings(this);
                ShowRecentAppsOnTaskbarSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The taskbar-button visibility setters that follow each have their own event. A handler
        /// can therefore redraw one button without listening to the rest.
        /// </summary>
        public void UpdateHideWifiButtonSetting(bool newSetting)
        {
            if (HideWifiButton != newSetting)
            {
                HideWifiButton = newSetting;
                localStorageService.SaveSettings(this);
                HideWifiButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateHideHomeButtonSetting(bool newSetting)
        {
            if (HideHomeButton != newSetting)
            {
                HideHomeButton = newSetting;
                localStorageService.SaveSettings(this);
                HideHomeButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateHideCortanaButtonSetting(bool newSetting)
        {
            if (HideCortanaButton != newSetting)
            {
                HideCortanaButton = newSetting;
                localStorageService.SaveSettings(this);
                HideCortanaButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateHideVolumeButtonSetting(bool newSetting)
        {
            if (HideVolumeButton != newSetting)
            {
                HideVolumeButton = newSetting;
                localStorageService.SaveSettings(this);
                HideVolumeButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateHideBatteryButtonSetting(bool newSetting)
        {
            if (HideBatteryButton != newSetting)
            {
                HideBatteryButton = newSetting;
                localStorageService.SaveSettings(this);
                HideBatteryButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateHideDateTimeButtonSetting(bool newSetting)
        {
            if (HideDateTimeButton != newSetting)
            {
                HideDateTimeButton = newSetting;
                localStorageService.SaveSettings(this);
                HideDateTimeButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        public void UpdateShowBluetoothButtonSetting(bool newSetting)
        {
            if (ShowBluetoothButton != newSetting)
            {
                ShowBluetoothButton = newSetting;
                localStorageService.SaveSettings(this);
                ShowBluetoothButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// If no location is stored, returns a new object each time, centered with null start and
        /// end positions. That object is not stored, so changes to it are lost unless the caller
        /// passes it back to SetWindowViewLocation.
        /// </summary>
        public WindowViewLocation GetWindowViewLocation(string windowType)
        {
            // The null check comes first because the dictionary is null until the first
            // SetWindowViewLocation call or a load that contained the key.
            if (WindowLocationDictionary == null || !WindowLocationDictionary.ContainsKey(windowType))
            {
                return new WindowViewLocation
                {
                    WindowLocation = WindowLocation.Center,
                    StartPosition = null,
                    EndPosition = null
                };
            }

            // A stored location is returned by reference, so changes the caller makes show in
            // memory and are written on the next save of any setting.
            return WindowLocationDictionary[windowType];
        }

        /// <summary>
        /// Creates the dictionary the first time it is needed, then adds or replaces the entry for
        /// windowType, and always saves, even when the same object is stored again.
        /// </summary>
        public void SetWindowViewLocation(string windowType, WindowViewLocation windowViewLocation)
        {
            // Deserialization or DefaultSettings can leave this field null, so it is created here
            // before the first write.
            if (WindowLocationDictionary == null)
            {
                WindowLocationDictionary = new Dictionary<string, WindowViewLocation>();
            }

            // Replace or add: each window type keeps only its latest location. A repeated key
            // replaces the entry instead of throwing as Dictionary.Add would.
            if (WindowLocationDictionary.ContainsKey(windowType))
            {
                WindowLocationDictionary[windowType] = windowViewLocation;
            }
            else
            {
                WindowLocationDictionary.Add(windowType, windowViewLocation);
            }

            localStorageService.SaveSettings(this);
        }

        public void UpdateShowCellSignalButtonSetting(bool newSetting)
        {
            if (ShowCellSignalButton != newSetting)
            {
                ShowCellSignalButton = newSetting;
                localStorageService.SaveSettings(this);
                ShowCellSignalButtonSettingChanged?.Invoke(this, new EventArgs());
            }
        }

        // Folder Locked Icon
        [JsonIgnore]
        public string LockedFolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_folder_locked_white_24, FolderColor);

        // Folder Icon
        [JsonIgnore]
        public string FolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_folder_white_24, FolderColor);

        // Folder Locked Icon Empty
        [JsonIgnore]
        public string LockedFolderEmpty => Utilities.UpdateIconWithColor(Resource.String.baseline_folder_locked_empty_white_24, FolderColor);

        // Folder Folder Open Icon
        [JsonIgnore]
        public string FolderOpenIcon => Utilities.UpdateIconWithColor(Resource.String.ic_open_in_browser_w_24px, FolderColor);

        // Folder Icon Empty
        [JsonIgnore]
        public string FolderEmptyIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_folder_open_white_24, FolderColor);

        // Desktop Folder Icon
        [JsonIgnore]
        public string DesktopFolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_desktop_windows_white_24, DesktopFolderColor);

        // OneDrive Folder Icon
        [JsonIgnore]
        public string OnedriveFolderIcon => Utilities.UpdateIconWithColor(Resource.String.ic_onedrive_white_24px, OnedriveFolderColor);

        // Picture Folder Icon
        [JsonIgnore]
        public string PictureFolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_image_white_24, PictureFolderColor);

        // Picture Icon
        [JsonIgnore]
        public string PictureIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_image_white_24, PictureFolderColor);

        // Video Folder Icon
        [JsonIgnore]
        public string VideoFolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_ondemand_video_white_24, VideoFolderColor);

        // Video Icon
        [JsonIgnore]
        public string VideoIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_ondemand_video_white_24, VideoFolderColor);

        // Audio Folder Icon
        [JsonIgnore]
        public string AudioFolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_music_note_white_24, AudioFolderColor);

        // Audio Icon
        [JsonIgnore]
        public string AudioIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_music_note_white_24, AudioFolderColor);

        // Download Folder Icon
        [JsonIgnore]
        public string DownloadFolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_download_white_24, DownloadFolderColor);

        // Documents Folder Icon
        [JsonIgnore]
        public string DocumentsFolderIcon => Utilities.UpdateIconWithColor(Resource.String.baseline_documents_white_24, DocumentsFolderColor);

        /// <summary>
        /// Holds the extension-to-icon table. Null means the table has not been built or has been
        /// cleared by a media folder-color setter, and GetIconsDictionary builds it again when
        /// needed.
        /// </summary>
        [JsonIgnore]
        private Dictionary<string, string> iconsDictionary = null;

        /// <summary>
        /// Returns the cached table if there is one. Otherwise it reads AudioIcon, VideoIcon and
        /// PictureIcon once, each built by Utilities.UpdateIconWithColor with the current color,
        /// and stores them in every matching entry.
        /// </summary>
        private Dictionary<string, string> GetIconsDictionary()
        {
            if (iconsDictionary != null) return iconsDictionary;

            // Audio Icon
            var audioIcon = AudioIcon;

            // Video Icon
            var videoIcon = VideoIcon;

            //Image Icon
            var imageIcon = PictureIcon;

            // Keys are lowercase and have no leading dot, to match how GetFileIcon cleans up the
            // extension. Because the collection initializer calls Add, adding a key that already
            // exists throws ArgumentException when the table is built.
            iconsDictionary = new Dictionary<string, string>
            {
                { "apk", "{entypo_google_play #00D4FF}" },
                { "ttc", "{ic_fluent_text_font_24_filled}" },
                { "ttf", "{ic_fluent_text_font_24_filled}" },
                { "aif", audioIcon },
                { "aifc", audioIcon },
                { "aiff", audioIcon },
                { "asc", "{ic_fluent_document_one_page_24_regular}" },
                { "atom", "{mdi_file_xml}" },
                { "au", audioIcon },
                { "avi", videoIcon },
                { "bmp", imageIcon },
                { "cgm", imageIcon },
                { "css", "{typcn_css3}" },
                { "dif", videoIcon },
                { "djv", imageIcon },
                { "djvu", imageIcon },
                { "dll", "{md_settings_applications}" },
                { "doc", "{mdi_file_word #124BB1}" },
                { "docx", "{mdi_file_word #124BB1}" },
                { "dotx", "{mdi_file_word #124BB1}" },
                { "docm", "{mdi_file_word #124BB1}" },
                { "dotm", "{mdi_file_word #124BB1}" },
                { "dtd", "{mdi_file_xml}"},
                { "dv", videoIcon},
                { "exe", "{md_settings_applications}" },
                { "gif", imageIcon },
                { "grxml", "{mdi_file_xml}"},
                { "htm", "{typcn_html5}" },
                { "html", "{typcn_html5}" },
                { "ico", imageIcon },
                { "ics", "{ic_fluent_calendar_ltr_24_filled #239FDC}" },
                { "ief", imageIcon },
                { "ifb", "{ic_fluent_calendar_ltr_24_filled #239FDC}" },
                { "jp2", imageIcon },
                { "jpe", imageIcon },
                { "jpeg", imageIcon },
                { "jpg", imageIcon },
                { "js", "{ion_social_javascript}" },
                { "kar", audioIcon },
                { "m3u", audioIcon },
                { "m4a", audioIcon },
                { "m4b", audioIcon },
                { "m4p", audioIcon },
                { "m4u", videoIcon },
                { "m4v", videoIcon },
                { "mac", imageIcon },
                { "mathml", "{mdi_file_xml}"},
                { "mid", audioIcon },
                { "midi", audioIcon },
                { "mov", videoIcon },
                { "movie", videoIcon },
                { "mp2", audioIcon },
                { "mp3", audioIcon },
                { "mp4", videoIcon },
                { "mpe", videoIcon },
                { "mpeg", videoIcon },
                { "mpg", videoIcon },
                { "mpga", audioIcon },
                { "mxu", videoIcon },
                { "ogg", audioIcon },
                { "pbm", imageIcon },
                { "pct", imageIcon },
                { "pdf", "{ic_fluent_document_pdf_24_filled #FF4848}" },
                { "pgm", imageIcon },
                { "pic", imageIcon },
                { "pict", imageIcon },
                { "png", imageIcon },
                { "pnm", imageIcon },
                { "pnt", imageIcon },
                { "pntg", imageIcon },
                { "ppm", imageIcon },
                { "ppt", "{mdi_file_powerpoint #C03A19}" },
                { "pptx", "{mdi_file_powerpoint #C03A19}" },
                { "potx", "{mdi_file_powerpoint #C03A19}" },
                { "ppsx", "{mdi_file_powerpoint #C03A19}" },
                { "qt", videoIcon },
                { "qti", imageIcon },
                { "qtif", imageIcon },
                { "ra", audioIcon },
                { "ram", audioIcon },
                { "ras", imageIcon },
                { "rgb", imageIcon },
                { "rtf", "{ic_fluent_document_one_page_24_regular}" },
                { "rtx", "{ic_fluent_document_one_page_24_regular}" },
                { "sgm", "{ic_fluent_document_one_page_24_regular}" },
                { "sgml", "{ic_fluent_document_one_page_24_regular}" },
                { "snd", audioIcon },
                { "svg", imageIcon },
                { "tar", "{ic_fluent_folder_zip_24_filled #134482}" },
                { "tif", imageIcon },
                { "tiff", imageIcon },
                { "tsv", "{ic_fluent_document_one_page_24_regular}" },
                { "txt", "{ic_fluent_document_one_page_24_regular}" },
                { "vxml", "{mdi_file_xml}"},
                { "wav", audioIcon },
                { "wbmp", imageIcon },
                { "xbm", imageIcon },
                { "xht", "{typcn_html5}" },
                { "xhtml", "{typcn_html5}" },
                { "xls", "{mdi_file_excel #185C37}" },
                { "xml", "{mdi_file_xml}"},
                { "xpm", imageIcon },
                { "xsl", "{mdi_file_xml}"},
                { "xlsx", "{mdi_file_excel #185C37}" },
                { "xltx", "{mdi_file_excel #185C37}" },
                { "xlsm", "{mdi_file_excel #185C37}" },
                { "xltm", "{mdi_file_excel #185C37}" },
                { "xslt", "{mdi_file_xml}"},
                { "zip", "{ic_fluent_folder_zip_24_filled #134482}" }
            };

            // The table just built is both cached in the field and returned, so later calls return
            // it directly.
            return iconsDictionary;
        }

        /// <summary>
        /// Finds the file's extension, turns it into a lookup key and returns the matching icon
        /// string, or a fixed default icon. For example, "Report.PDF" gives ".PDF", then "pdf", and
        /// then the pdf entry. Path.GetExtension returns null for a null name, so fileName must not
        /// be null.
        /// </summary>
        public string GetFileIcon(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLowerInvariant();

            // With no extension, for example "notes", the string is empty, so the default icon is
            // returned without building the table.
            if (!string.IsNullOrEmpty(extension))
            {
                // This local variable has the same name as the field and hides it. It holds
                // whatever GetIconsDictionary returned, building the table on first use.
                Dictionary<string, string> iconsDictionary = GetIconsDictionary();

                //remove '.'
                extension = extension.Remove(0, 1);

                // Extensions missing from the table fall through to the default. For example,
                // "archive.tar.gz" gives "gz", which is not in the table, so the default icon is
                // returned.
                if (iconsDictionary.ContainsKey(extension))
                {
                    return iconsDictionary[extension];
                }
            }

            // Default Icons
            return "{ic_fluent_document_24_filled #BCC1C5}";
        }

        /// <summary>
        /// Declares a handler type that returns a Task. The events in this class all use the
        /// standard EventHandler instead.
        /// </summary>
        public delegate Task EventHandlerAsync(object sender, EventArgs e);
    }
}
