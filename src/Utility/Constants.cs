/*
 * Collects the launcher's fixed values in one static class with no state or methods: Android API
 * levels, size and time units, refresh intervals for the status bar, clock and sensors, permission
 * display names, file extensions, Iconify icon markup, Android package names and web addresses.
 * Callers read the fields directly, and two of the arrays are meant to be read in parallel by
 * index.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    internal static class Constants
    {
        /// <summary>
        /// These are Android API level numbers for the R (30), N (24), M (23), Q (29) and P (28)
        /// releases, declared out of numeric order.
        /// </summary>
        internal const int BuildVersionR = 30;
        internal const int BuildVersionN = 24;
        internal const int BuildVersionM = 23;
        internal const int BuildVersionQ = 29;
        internal const int BuildVersionP = 28;
        /// <summary>
        /// Android screen density bucket name.
        /// </summary>
        internal static readonly string phone = "xxhdpi";

        internal const int OneKB = 1024;
        /// <summary>
        /// 1024 * 1024 bytes, so OneMB equals OneKB squared.
        /// </summary>
        internal const int OneMB = 1048576;

        /// <summary>
        /// Matches FeatureVersionForShowingRecycleBinShortcut, the highest feature number declared
        /// below.
        /// </summary>
        internal const int LatestFeatureVersion = 2;
        internal const int FeatureVersionForShowingThisPCShortcut = 1;
        internal const int FeatureVersionForShowingRecycleBinShortcut = 2;

        internal const int MinusOne = -1;

        internal const int NotificationLimitPerApp = 21;

        internal const string SyncFusionLicenseKey = "YOUR_SYNCFUSION_LICENSE_KEY";

        /// <summary>
        /// Each entry is a composite format string whose {0} takes the search text. Index i here
        /// pairs with index i in searchEngineIconResources, so both arrays must keep six entries in
        /// the same order.
        /// </summary>
        internal static readonly string[] searchEngineUriFormat = { "https://www.google.com/search?q={0}", "https://www.bing.com/search?q={0}", "https://play.google.com/store/search?q={0}", "https://www.facebook.com/search/top/?q={0}", "https://www.youtube.com/results?search_query={0}", "https://www.amazon.com/s?k={0}"};
        internal static readonly int[] searchEngineIconResources = new int[] { Resource.String.search_icon_google, Resource.String.search_icon_bing, Resource.String.search_icon_google_play, Resource.String.search_icon_facbeook, Resource.String.search_icon_youtube, Resource.String.search_icon_amazon };

        /// <summary>
        /// Three string resource ids in left, middle, right order.
        /// </summary>
        internal static readonly int[] FolderNavigationButtonIcons = new int[] { Resource.String.icons8_thin_left, Resource.String.icons8_more, Resource.String.icons8_thin_right };

        /// <summary>
        /// Holds the five AppType values permitted inside a folder.
        /// </summary>
        internal static readonly AppType[] AppTypesWhichCanGoInAFolder = new AppType[] { AppType.File, AppType.App, AppType.Shortcut, AppType.SystemFileShortcut, AppType.SystemFolderShortcut };

        //Feature versions ////1: This PC shortcut added.
        ////2: RecycleBin added.

        ///Nothing is done if this is off this, otherwise, asked for permission
        internal const bool AskPermissoinForEmail = false;

        internal const int DurationThresholdForLongClickInMilliSeconds = 600;
        internal const int DistanceMultiplierThresholdForLeftOrRightSwipe = 3;

        /// <summary>
        /// Top of a 0 to 255 scale.
        /// </summary>
        internal const int MaxBrightnessScale = 255;

        internal const int Hundred = 100;

        internal const string StreamType_Media = "Media";
        internal const string StreamType_Notification = "Notification";
        internal const string StreamType_System = "System";
        internal const string WIFI_WEP = "wep";
        internal const string WIFI_WPA = "wpa";
        internal const string WIFI_PSK = "psk";

        internal const char PackageToUserAgentIdDivider = ':';

        internal const string EXTRA_CUSTOM_WIDGET = "custom_widget";
        internal const string SEARCH_WIDGET = "search_widget";

        internal const int ShareFilesCountLimit = 10;
        /// <summary>
        /// Together with SlideShowTimerHoursMin this bounds the slideshow timer to 1 through 24
        /// hours.
        /// </summary>
        internal const int SlideShowTimerHoursMax = 24;
        internal const int SlideShowTimerHoursMin = 1;

        /// <summary>
        /// 60 * 60 * 1000 = 3,600,000 ms.
        /// </summary>
        internal const int ONEHOUR_IN_MS = 3600000;
        /// <summary>
        /// 1000 * 60 * 2 = 120,000 ms, which is two minutes.
        /// </summary>
        internal const int DESKTOPVIEW_REFRESH_DURATION_MS = 1000 * 60 * 2;
        internal const int BINGWALLPAPER_REFRESH_AFTER_MS = 1000 * 60 * 5; //5 minutes
        internal const int DESKTOPVIEW_DESKTOP_DELETE_DELAY_MS = 2000; //2 sec
        /// <summary>
        /// 1000 * 20 = 20,000 ms, which is twenty seconds.
        /// </summary>
        internal const int STATUSBAR_REFRESH_DURATION_MS = 1000 * 20;
        /// <summary>
        /// 1000 * 3 = 3,000 ms, which is three seconds.
        /// </summary>
        internal const int TASKBAR_VISIBLE_DURATION_MS = 1000 * 3;
        internal const int APP_ROTATION_DELAY_MS = 100;
        internal const int TRIGGER_QUERY_SUGGESTION_WEB_CALL_THREASHOLD_MS = 1000;//1 sec
        internal const int STATUSBAR_FIRST_TIME_REFRESH_DURATION_MS = 3000;
        internal const int CLOCK_REFRESH_DURATION_MS = 1000;
        internal const int WALLPAPER_THEME_UPDATE_DELAY_MS = 2000;
        internal const int ONE_SECONDS_IN_MS = 1000;
        internal const int BATTERY_REFRESH_DURATION_MS = 10000;
        internal const int WIFI_REFRESH_DURATION_MS = 10000; //Want it to be a lesser value, but android blocks the calls after some time, stating: wifi scan was throttle
        internal const int GPS_LOCATION_REFRESH_DURATION_MS = 30000;
        internal const int TELEPHONY_REFRESH_DURATION_MS = 10000;
        internal const int VOLUME_REFRESH_DURATION_MS = 1000;
        internal const int MEMORY_REFRESH_DURATION_MS = 3000;
        /// <summary>
        /// The broadcast action string sent when a stream volume changes, kept here as a literal.
        /// </summary>
        internal const string VOLUME_CHANGED_ACTION = "android.media.VOLUME_CHANGED_ACTION";

        /// <summary>
        /// A .NET tick is 100 nanoseconds, so one millisecond holds 10,000 ticks, and dividing a
        /// tick count by this value gives milliseconds.
        /// </summary>
        internal const int TicksInOneMilliSecond = 10000;

        /// <summary>
        /// Android does not accept zero as a foreground service notification id. The shared value
        /// 10000 with TicksInOneMilliSecond and the refresh durations is a coincidence.
        /// </summary>
        internal const int SERVICE_RUNNING_NOTIFICATION_ID = 10000;

        /// <summary>
        /// The single quotes are part of these values, so each name appears quoted wherever it is
        /// placed into text.
        /// </summary>
        internal const string LocationAccessPermission = "'Access Location'";
        internal const string PhoneCallPermission = "'Make and manage phone calls'";
        internal const string StoragePermission = "'Storage'";
        /// <summary>
        /// Unlike the quoted display names around it, this is a full permission identifier string.
        /// </summary>
        internal const string CustomHuaweiSubscriptionPermission = "com.huawei.contacts.permission.CHOOSE_SUBSCRIPTION_HUAWEI";

        internal const string DevicePowerPermission = "'Device Power'";
        internal const string CameraPermission = "'Access Camera'";
        internal const string WriteSettingsPermission = "'Write Settings'";
        internal const string InstallUnknownAppsPermission = "'Install Unknown Apps'";
        /// <summary>
        /// The apostrophe inside the quotes is a literal character of the value.
        /// </summary>
        internal const string DonotDisturbPermission = "'Don't Disturb Access'";

        //Shortcut Apps too can be stored here.
        internal const int RecentlyUsedAppMaxCount = 10;

        internal const string NewTextFileContent = "New Text File";

        internal const string RecycleBinFolderName = "Recycle Bin";

        internal const string DocumentsFolder = "Documents";

        internal const string LauncherSettingsBackupFolder = "WinXSettingsBackup";


        //Extensions
        internal const string TxtExtension = ".txt";
        internal const string WordExtension = ".docx";
        internal const string ExcelExtension = ".xlsx";
        internal const string PowerPointExtension = ".pptx";

        //Icons
        //exetnesions icons
        internal const string VideoPattern = "youtu.be";
        internal const string apkPattern = "play.google.com";
        /// <summary>
        /// Iconify markup puts the icon key inside braces, optionally followed by a hex colour such
        /// as #00D4FF.
        /// </summary>
        internal const string apkExtensionIcon = "{entypo_google_play #00D4FF}";

        internal const string FileIcon = "{ic_fluent_document_24_filled #BCC1C5}";
        /// <summary>
        /// With no colour after the key, the icon keeps whatever colour the text view gives it.
        /// </summary>
        internal const string FontFileIcon = "{ic_fluent_text_font_24_filled}";
        internal const string TextDocIcon = "{ic_fluent_document_one_page_24_regular}";
        internal const string HtmlIcon = "{typcn_html5}";
        internal const string CssIcon = "{typcn_css3}";
        internal const string XmlIcon = "{mdi_file_xml}";
        internal const string CalendarIcon = "{ic_fluent_calendar_ltr_24_filled #239FDC}";
        internal const string JavascriptIcon = "{ion_social_javascript}";
        internal const string ExeFileIcon = "{md_settings_applications}";
        internal const string ZipFileIcon = "{ic_fluent_folder_zip_24_filled #134482}";
        internal const string PdfFileIcon = "{ic_fluent_document_pdf_24_filled #FF4848}";
        internal const string PowerpointIcon = "{mdi_file_powerpoint #C03A19}";
        internal const string WordFileIcon = "{mdi_file_word #124BB1}";
        internal const string ExcelFileIcon = "{mdi_file_excel #185C37}";


        //google play
        internal const string googlePlayUrlFormat = "https://play.google.com/store/apps/details?id={0}";


        /////msoffice
        internal const string MsWordPackage = "com.microsoft.office.word";
        /// <summary>
        /// Android package names, each of which can fill the {0} of googlePlayUrlFormat.
        /// </summary>
        internal const string MsExcelPackage = "com.microsoft.office.excel";
        internal const string MsPowerpointPackage = "com.microsoft.office.powerpoint";
        internal const string MsOutlookPackage = "com.microsoft.office.outlook";
        internal const string MsOneNotePackage = "com.microsoft.office.onenote";
        internal const string MsOneDrivePackage = "com.microsoft.skydrive";
        internal const string MsTeamsPackage = "com.microsoft.teams";
        internal const string MsBingPackage = "com.microsoft.bing";
        internal const string MsEdgePackage = "com.microsoft.emmx";



        internal const string TalmeRexRedditLink = "https://www.reddit.com/r/TalmeRex/";
        internal const string TalmeRexTwitterLink = "https://twitter.com/TalmeRex";
        internal const string YoutubeIntroductionVideoLink = "https://youtu.be/XuyTNHdxGSs";
        internal const string YoutubeFolderSecurityVideoLink = "https://youtu.be/oh34pCKgKqE";
        internal const string LauncherVersionExternalUrl = "https://www.talmerex.example/launcherversion.json";
        internal const string YoutubeKeyboardMouseSupportVideoLink = "https://youtu.be/cYfyxVBokWE";
        /// <summary>
        /// Store details page for the launcher's own package id.
        /// </summary>
        internal const string ReviewLauncherLink = "https://play.google.com/store/apps/details?id=com.TalmeRex.Launcher.WinX";


        //Google play Store
        internal const string GooglePlayStoreLink = "https://play.google.com/store/apps/details?id=";
        /// <summary>
        /// Unlike googlePlayUrlFormat, GooglePlayStoreLink above has no placeholder, so a package
        /// id has to be appended to its end.
        /// </summary>
        internal const string GooglePlayManageSubscriptions = "https://play.google.com/store/account/subscriptions";
        internal const string DownloadIconPacksLink = "https://play.google.com/store/search?q=icon+packs";

        internal const int PopupMenuShadeColorPartDifference = 60;
        /// <summary>
        /// Alpha values use Android's 0 to 255 scale: 200 is about 78% opaque and 70 is about 27%.
        /// </summary>
        internal const int PersonalizeViewRibbonAlpha = 200;
        internal const int FolderViewRibbonAlpha = 70;

        /// <summary>
        /// ActiveAlpha (100) is drawn more opaque than HoverAlpha (80), and both stay well below
        /// full opacity at 255.
        /// </summary>
        internal const int HoverAlpha = 80;
        internal const int ActiveAlpha = 100;

        internal const int AppReviewAgeThresholdInDays = 30; //Let's ask to review after launcher is used for 1 month

    }
}
