/*
 * Builds the theme section of the personalize settings: DrawViews inflates the layout into this
 * view, and InitializeView then finds the inflated controls, fills them from LauncherSettings and
 * subscribes handlers that write each user change back. The transparency bar, the switches and the
 * two radio groups each call one setter or hand the update to PersonalizePremiumSettings. The
 * color rows are ColorSettingControls built from a list of ColorSettingData; all of them share one
 * callback, which picks the setting to change from the numeric id of the row. The tile color row
 * is hidden while tiles follow the theme color, and both the row builder and the switch handler
 * keep that rule.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeThemeSettings : PersonalizeSettingsBase
    {
        /// <summary>
        /// Each id tags one ColorSettingData entry and comes back as controlId in
        /// ColorSelectionChangeCallBack, so the values must stay distinct. The value matters, not
        /// the order of declaration: OnedriveFolderColorSettingsId is 10 and
        /// DocumentsFolderColorSettingsId is 9.
        /// </summary>
        private const int ThemeColorSettingsId = 1;
        private const int TileColorSettingsId = 2;
        private const int FolderColorSettingsId = 3;
        private const int DesktopFolderColorSettingsId = 4;
        private const int PicturesFolderColorSettingsId = 5;
        private const int VideosFolderColorSettingsId = 6;
        private const int AudioFolderColorSettingsId = 7;
        private const int DownloadFolderColorSettingsId = 8;
        private const int OnedriveFolderColorSettingsId = 10;
        private const int DocumentsFolderColorSettingsId = 9;

        private Services.ColorPickerManager colorPickerService;
        /// <summary>
        /// Holds one ColorSettingControl per entry of colorSettingsDataList, in list order.
        /// ShowTilesInThemeColorSwitch_CheckedChange scans its children to find the tile row.
        /// </summary>
        private LinearLayout colorSettingsLayout;
        private TextView transarencyScoreView;
        private SeekBar transparencyBar;
        /// <summary>
        /// Holds the row descriptions built in InitializeColorSettingsControls. Each entry carries
        /// the current color from LauncherSettings and the shared change callback.
        /// </summary>
        private List<ColorSettingData> colorSettingsDataList;

        private RadioButton colorSchemeRadioSystemMode;
        private RadioButton colorSchemeRadioDarkMode;
        private RadioButton colorSchemeRadioLightMode;

        private RadioButton radioWin10ModernStyle;
        private RadioButton radioWin10LegacyStyle;

        /// <summary>
        /// Kept as a field because ShowTilesInThemeColorSwitch_CheckedChange reads its Checked
        /// state. The other switches are held only in locals captured by their lambdas.
        /// </summary>
        private IconizedSwitch showTilesInThemeColorSwitch;

        #region Constructors

        public PersonalizeThemeSettings(Context context) : base(context)
        {
        }

        public PersonalizeThemeSettings(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PersonalizeThemeSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context,
            attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Constructor the Xamarin runtime uses when it wraps an existing Java object. It only
        /// forwards the handle and the ownership mode to the base class.
        /// </summary>
        protected PersonalizeThemeSettings(System.IntPtr javaReference, JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Inflates the theme layout and sizes this view to fill its parent, stacking the inflated
        /// content vertically. InitializeView looks controls up by id, so it needs this inflation
        /// to have happened first.
        /// </summary>
        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Passing this as the root attaches the inflated children straight to this view, which
            // is why later FindViewById calls on this view can reach them.
            inflater.Inflate(Resource.Layout.personalise_theme_settings, this);
            this.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            this.Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Reads every control's starting state from LauncherSettings before it subscribes that
        /// control's handler. The initial assignments therefore don't write the same values
        /// straight back into the settings.
        /// </summary>
        protected override void InitializeView()
        {
            colorPickerService = new Services.ColorPickerManager(MainActivity);
            transarencyScoreView = FindViewById<TextView>(Resource.Id.transarencyScoreView);
            transparencyBar = FindViewById<SeekBar>(Resource.Id.transparencyBar);
            // The label is filled from the stored percentage directly, because setting Progress
            // below happens before the handler that would normally refresh the label is attached.
            SetTransarency(LauncherSettings.TransparencyPercentage);
            transparencyBar.Progress = LauncherSettings.TransparencyPercentage;
            transparencyBar.ProgressChanged += TransparencyBar_ProgressChanged;

            showTilesInThemeColorSwitch = FindViewById<IconizedSwitch>(Resource.Id.showTilesInThemeColorSwitch);
            showTilesInThemeColorSwitch.Checked = LauncherSettings.ShowTilesInThemeColor;
            showTilesInThemeColorSwitch.CheckedChange += ShowTilesInThemeColorSwitch_CheckedChange;

            var takeThemeColorFromWallpaperSwitch = FindViewById<IconizedSwitch>(Resource.Id.takeThemeColorFromWallpaperSwitch);
            takeThemeColorFromWallpaperSwitch.Checked = LauncherSettings.TakeWallpaperTheme;
            // Turning the switch on needs the storage permission; turning it off saves at once.
            // The permission check gets a dedicated request id, so a later permission result can
            // be traced back to this wallpaper color setting.
            takeThemeColorFromWallpaperSwitch.CheckedChange += (s, e) =>
            {
                // If the check fails, the switch is set back to unchecked and the method returns
                // without saving. Setting Checked to false raises CheckedChange again. That second
                // call sees Checked false, skips the check and stores false, so an attempt without
                // permission ends with false in the settings.
                if (takeThemeColorFromWallpaperSwitch.Checked && !MainActivity.PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestIdToReadWallpaperThemeColor))
                {
                    takeThemeColorFromWallpaperSwitch.Checked = false;
                    return;
                }

                LauncherSettings.UpdateTakeWallpaperThemeSetting(takeThemeColorFromWallpaperSwitch.Checked);
            };

            // Style radios, then color scheme radios, then color rows. The rows come last because
            // the tile row's visibility depends on a setting the switch above has already shown.
            InitializeWin10StyleRadioButtons();
            InitializeDarknessModeRadioButtons();
            InitializeColorSettingsControls();
        }

        /// <summary>
        /// Checks the radio button matching the stored launcher style, gives both buttons the theme
        /// text color, runs one initial update, and only then subscribes the click handlers.
        /// </summary>
        public void InitializeWin10StyleRadioButtons()
        {
            radioWin10LegacyStyle = FindViewById<RadioButton>(Resource.Id.radioWin10LegacyStyle);
            radioWin10ModernStyle = FindViewById<RadioButton>(Resource.Id.radioWin10ModernStyle);

            radioWin10LegacyStyle.SetTextColor(ThemeUtilities.MyTextColor);
            radioWin10ModernStyle.SetTextColor(ThemeUtilities.MyTextColor);

            // A style other than Win10Legacy or Win10Modern leaves both buttons unchecked. The
            // initial update call still runs in that case.
            switch (LauncherSettings.LauncherStyle)
            {
                case LauncherStyle.Win10Legacy:
                    radioWin10LegacyStyle.Checked = true;
                    break;

                case LauncherStyle.Win10Modern:
                    radioWin10ModernStyle.Checked = true;
                    break;
            }

            // Called with null arguments, so OnWindowsStyleRadioButtonClicked passes false as its
            // last argument. The helper can tell this start-up sync apart from a real click, where
            // e is non-null and true is passed.
            OnWindowsStyleRadioButtonClicked(null, null);
            radioWin10LegacyStyle.Click += OnWindowsStyleRadioButtonClicked;
            radioWin10ModernStyle.Click += OnWindowsStyleRadioButtonClicked;
        }

        /// <summary>
        /// Mirrors InitializeWin10StyleRadioButtons for the three color scheme buttons. It also
        /// wires the super dark mode switch, whose handling lives entirely in
        /// PersonalizePremiumSettings.
        /// </summary>
        private void InitializeDarknessModeRadioButtons()
        {
            colorSchemeRadioDarkMode = FindViewById<RadioButton>(Resource.Id.colorSchemeRadioDarkMode);
            colorSchemeRadioLightMode = FindViewById<RadioButton>(Resource.Id.colorSchemeRadioLightMode);
            colorSchemeRadioSystemMode = FindViewById<RadioButton>(Resource.Id.colorSchemeRadioSystemMode);

            colorSchemeRadioDarkMode.SetTextColor(ThemeUtilities.MyTextColor);
            colorSchemeRadioLightMode.SetTextColor(ThemeUtilities.MyTextColor);
            colorSchemeRadioSystemMode.SetTextColor(ThemeUtilities.MyTextColor);

            switch (LauncherSettings.ColorScheme)
            {
                case ColorScheme.Dark:
                    colorSchemeRadioDarkMode.Checked = true;
                    break;

                case ColorScheme.Light:
                    colorSchemeRadioLightMode.Checked = true;
                    break;

                case ColorScheme.System:
                    colorSchemeRadioSystemMode.Checked = true;
                    break;
            }

            // Same null-argument start-up call as for the style radios: e is null, so
            // LauncheColorSchemeUpdate receives false.
            OnColorSchemeRadioButtonClicked(null, null);
            colorSchemeRadioDarkMode.Click += OnColorSchemeRadioButtonClicked;
            colorSchemeRadioLightMode.Click += OnColorSchemeRadioButtonClicked;
            colorSchemeRadioSystemMode.Click += OnColorSchemeRadioButtonClicked;

            var superDarkModeSwitch = FindViewById<IconizedSwitch>(Resource.Id.superDarkModeSwitch);
            superDarkModeSwitch.Checked = LauncherSettings.SuperDarkMode;
            // The whole switch is passed to SuperDarkModeUpdate, not just its Checked value, so
            // that helper reads the state and can act on the control itself.
            superDarkModeSwitch.CheckedChange += (sender, e) =>
                PersonalizePremiumSettings.SuperDarkModeUpdate(MainActivity, superDarkModeSwitch);
        }

        /// <summary>
        /// Saves the new switch state, then shows or hides the tile color row. The visibility is
        /// read back from the settings after the update. For example, switching on stores true, and
        /// the tile row becomes Gone; switching off makes it Visible again.
        /// </summary>
        private void ShowTilesInThemeColorSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            LauncherSettings.UpdateShowTilesInThemeColorSetting(showTilesInThemeColorSwitch.Checked);

            // Rows are matched by DataId rather than by child position. If the layout held other
            // child views, they would be skipped by the type test.
            for (int i = 0; i < colorSettingsLayout.ChildCount; i++)
            {
                if (colorSettingsLayout.GetChildAt(i) is ColorSettingControl colorControl && colorControl.DataId == TileColorSettingsId)
                {
                    colorControl.Visibility = MainActivity.LauncherSettings.ShowTilesInThemeColor
                        ? ViewStates.Gone
                        : ViewStates.Visible;

                }
            }
        }

        /// <summary>
        /// Builds one ColorSettingControl per entry and adds them to colorSettingsLayout in list
        /// order. That order is the order shown on screen, not the numeric order of the ids.
        /// </summary>
        private void InitializeColorSettingsControls()
        {
            colorSettingsLayout = FindViewById<LinearLayout>(Resource.Id.colorSettingsLayout);

            // Every entry pairs a predefined palette from PersonalizeSettingsData with the
            // currently stored color for that setting. Every entry routes changes to
            // ColorSelectionChangeCallBack.
            colorSettingsDataList = new List<ColorSettingData>()
            {
                new ColorSettingData()
                {
                    Id = ThemeColorSettingsId,
                    TextIconResource = -1,
                    HeaderTextResource = Resource.String.main_theme_color,
                    InitialColorList = PersonalizeSettingsData.ThemeColors,
                    SelectedColor = LauncherSettings.ThemeColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                 new ColorSettingData()
                {
                    Id = TileColorSettingsId,
                    TextIconResource = -1,
                    HeaderTextResource = Resource.String.tiles_color,
                    InitialColorList = PersonalizeSettingsData.TileColors,
                    SelectedColor = LauncherSettings.TilesColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                  new ColorSettingData()
                {
                    Id = FolderColorSettingsId,
                    TextIconResource = Resource.String.Feather_Folder,
                    HeaderTextResource = Resource.String.default_folder_color,
                    InitialColorList = PersonalizeSettingsData.FolderColors,
                    SelectedColor = LauncherSettings.FolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                  new ColorSettingData()
                {
                    Id = DesktopFolderColorSettingsId,
                    TextIconResource = Resource.String.Material_monitor,
                    HeaderTextResource = Resource.String.desktop_folder_color,
                    InitialColorList = PersonalizeSettingsData.DesktopFolderColors,
                    SelectedColor = LauncherSettings.DesktopFolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                   new ColorSettingData()
                {
                    Id = PicturesFolderColorSettingsId,
                    TextIconResource = Resource.String.Material_image,
                    HeaderTextResource  = Resource.String.pictures_folder_color,
                    InitialColorList = PersonalizeSettingsData.PictureFolderColors,
                    SelectedColor = LauncherSettings.PictureFolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                    new ColorSettingData()
                {
                    Id = VideosFolderColorSettingsId,
                    TextIconResource = Resource.String.Material_video_camera,
                    HeaderTextResource = Resource.String.videos_folder_color,
                    InitialColorList = PersonalizeSettingsData.VideoFolderColors,
                    SelectedColor = LauncherSettings.VideoFolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                       new ColorSettingData()
                {
                    Id = AudioFolderColorSettingsId,
                    TextIconResource = Resource.String.Material_headset,
                    HeaderTextResource = Resource.String.audio_folder_color,
                    InitialColorList = PersonalizeSettingsData.AudioFolderColors,
                    SelectedColor = LauncherSettings.AudioFolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                        new ColorSettingData()
                {
                    Id = DownloadFolderColorSettingsId,
                    TextIconResource = Resource.String.Feather_download,
                    HeaderTextResource = Resource.String.downloads_folder_color,
                    InitialColorList = PersonalizeSettingsData.DownloadFolderColors,
                    SelectedColor = LauncherSettings.DownloadFolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                            new ColorSettingData()
                {
                    Id = DocumentsFolderColorSettingsId,
                    TextIconResource = Resource.String.Feather_file_text,
                    HeaderTextResource = Resource.String.documents_folder_color,
                    InitialColorList = PersonalizeSettingsData.DocumentsFolderColors,
                    SelectedColor = LauncherSettings.DocumentsFolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },

                  new ColorSettingData()
                {
                    Id = OnedriveFolderColorSettingsId,
                    TextIconResource = Resource.String.Entypo_cloud,
                    HeaderTextResource = Resource.String.onedrive_folder_color,
                    InitialColorList = PersonalizeSettingsData.OnedriveFolderColors,
                    SelectedColor = LauncherSettings.OnedriveFolderColor,
                    CallbackFunction = ColorSelectionChangeCallBack,
                },
            };

            // Each control is initialized before it is added. The tile row is hidden after adding
            // when tiles already follow the theme color, which matches what the switch handler
            // does later.
            foreach (var colorSettingData in colorSettingsDataList)
            {
                var singleLayout = new ColorSettingControl(MainActivity);
                singleLayout.Initialize(colorSettingData);
                colorSettingsLayout.AddView(singleLayout);

                if (colorSettingData.Id == TileColorSettingsId && MainActivity.LauncherSettings.ShowTilesInThemeColor)
                {
                    singleLayout.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Maps a row id to the LauncherSettings setter for that color. An id outside the ten
        /// constants falls to the default branch and changes nothing, so a new row needs both a new
        /// constant and a case here.
        /// </summary>
        private void ColorSelectionChangeCallBack(int controlId, string selectedColor)
        {
            switch (controlId)
            {
                case ThemeColorSettingsId:
                    // Only the theme color setter also receives a timestamp, taken in UTC at the
                    // moment of selection.
                    LauncherSettings.SetThemeColor(selectedColor, System.DateTime.UtcNow);
                    break;

                case TileColorSettingsId:
                    LauncherSettings.SetTilesColor(selectedColor);
                    break;

                case FolderColorSettingsId:
                    LauncherSettings.SetFolderColor(selectedColor);
                    break;

                case DesktopFolderColorSettingsId:
                    LauncherSettings.SetDesktopFolderColor(selectedColor);
                    break;

                case PicturesFolderColorSettingsId:
                    LauncherSettings.SetPictureFolderColor(selectedColor);
                    break;

                case VideosFolderColorSettingsId:
                    LauncherSettings.SetVideoFolderColor(selectedColor);
                    break;

                case AudioFolderColorSettingsId:
                    LauncherSettings.SetAudioFolderColor(selectedColor);
                    break;

                case DownloadFolderColorSettingsId:
                    LauncherSettings.SetDownloadFolderColor(selectedColor);
                    break;

                case OnedriveFolderColorSettingsId:
                    LauncherSettings.SetOnedriveFolderColor(selectedColor);
                    break;

                case DocumentsFolderColorSettingsId:
                    LauncherSettings.SetDocumentsFolderColor(selectedColor);
                    break;

                default:
                    // do nothing
                    break;
            }
        }

        /// <summary>
        /// Shared by the initial sync call and by clicks on both style buttons. Whether e is null
        /// is the only thing that tells LauncherThemeStyleUpdate which case it is handling.
        /// </summary>
        private void OnWindowsStyleRadioButtonClicked(object sender, System.EventArgs e)
        {
            PersonalizePremiumSettings.LauncherThemeStyleUpdate(MainActivity, radioWin10LegacyStyle,
                radioWin10ModernStyle, e != null);
        }

        /// <summary>
        /// The color scheme counterpart: it passes all three buttons so the helper can see which
        /// one is checked, plus the same click-versus-sync flag.
        /// </summary>
        private void OnColorSchemeRadioButtonClicked(object sender, System.EventArgs e)
        {
            PersonalizePremiumSettings.LauncheColorSchemeUpdate(MainActivity, colorSchemeRadioDarkMode,
                colorSchemeRadioLightMode, colorSchemeRadioSystemMode, e != null);
        }

        /// <summary>
        /// Stores the new progress, then refreshes the label from the stored TransparencyPercentage
        /// rather than from e.Progress, so the label always shows what the settings actually hold.
        /// </summary>
        private void TransparencyBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            LauncherSettings.SetTransparency(e.Progress);
            SetTransarency(LauncherSettings.TransparencyPercentage);
        }

        /// <summary>
        /// Formats the label text with the transparency_score_format string resource, using the
        /// percentage as its single argument.
        /// </summary>
        private void SetTransarency(int transparencyPercentage)
        {
            transarencyScoreView.Text = string.Format(Context.GetString(Resource.String.transparency_score_format), transparencyPercentage);
        }
    }
}
