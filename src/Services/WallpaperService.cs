/*
 * Applies and tracks the launcher's wallpaper and derives a theme color from it. Wallpapers come
 * from three sources: the built-in drawables, the current Bing image of the day for the activity's
 * culture, or an image the user picks through a chooser, whose result arrives in the
 * activity-result handler. After a wallpaper is set, the theme color is read from the wallpaper's
 * primary color, or from the configured desktop color when the background type is Color. The theme
 * is then weighted for dark or light mode and saved to the launcher settings. The Bing path fills
 * three fields as a side effect of building the image URL, and the async wrapper saves them only
 * after a successful set.
 */
namespace Com.TalmeRex.Launcher.WinX.Services
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Views;
    using AndroidX.Palette.Graphics;
    using Com.TalmeRex.Launcher.WinX.Data;
    using Com.TalmeRex.Launcher.WinX.Data.App;
    using Com.TalmeRex.Launcher.WinX.Data.Settings;
    using Com.TalmeRex.Launcher.WinX.Utility;
    using Newtonsoft.Json;

    /// <summary>
    /// Class for common utilities yet to be refactored as service.
    /// </summary>
    public class WallpaperService
    {
        /// <summary>
        /// Weight passed with the dark-mode flag to ThemeUtilities for each RGB channel before the
        /// theme color is stored.
        /// </summary>
        private const double COLOR_WEIGHT = 0.6;
        private const string WALLPAPER_URL_PREFIX = "https://www.bing.com";
        private const string WALLPAPER_URL_POSTFIX = "_1366x768.jpg";
        private const string BING_ARCHIVE_URL_FORMAT = "https://www.bing.com/HPImageArchive.aspx?format=js&idx=0&n=1&mkt={0}";
        #region Private members
        private readonly MainActivity mainActivity;
        private readonly WallpaperManager wallpaperManager;

        #region Bing Wallpaper settings properties
        private DateTime bingWallpaperChangeDateTimeUtc;
        private string bingWallPaperTitle;
        private string copyrightText;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="WallpaperService"/> class.
        /// </summary>
        /// <param name="mainActivity">Instance of main activity.</param>
        public WallpaperService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            this.wallpaperManager = WallpaperManager.GetInstance(this.mainActivity.ApplicationContext);
            // The two theme methods split by background type: the solid-color one acts only when
            // the type is Color, and the wallpaper one only when it is not, so a toggle updates
            // the theme from whichever source is in use.
            this.mainActivity.LauncherSettings.TakeWallpaperThemeSettingChanged += (s, e) =>
            {
                this.SetThemeColorFromSolidColorBackground();
                this.SetThemeColorAsPrimaryColorOfWallpaperAsync();
            };
            // Picked images come back through this handler; see SelectImage.
            this.mainActivity.ActivityResultCalled += this.MainActivity_ActivityResultCalled;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Sets the WinX theme wallpaper.
        /// </summary>
        /// <param name="wallpaperIndex">Index of wallpaper.</param>
        /// <returns>True/False.</returns>
        public async Task<bool> SetWinXWallpaperAsync(int wallpaperIndex)
        {
            // The lambda returns a Task<bool>, which Task.Run unwraps, so result is the plain bool
            // from the synchronous setter run off the calling thread.
            bool result = await Task.Run(() =>
            {
                TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
                bool settingResult = this.SetWinXWallpaper(wallpaperIndex);
                tcs.TrySetResult(settingResult);
                return tcs.Task;
            });
            // The refresh time is stored and the theme recomputed only on success; on failure the
            // synchronous method has already reapplied the desktop color.
            if (result)
            {
                this.mainActivity.LauncherSettings.UpdateWinXWallpaperLastRefreshDateTimeInUtcSetting(DateTime.UtcNow);
                await this.SetThemeColorAsPrimaryColorOfWallpaperAsync();
            }
            return result;
        }

        /// <summary>
        /// Method to set wallpaper from Bing.
        /// </summary>
        /// <returns>True/False.</returns>
        public async Task<bool> SetWallpaperFromBingAsync()
        {
            bool result = await Task.Run(() =>
            {
                TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
                bool settingResult = this.SetWallpaperFromBing();
                tcs.TrySetResult(settingResult);
                return tcs.Task;
            });
            if (result)
            {
                // These fields were filled during GetBingWallpaperUrl within the same call, so
                // they describe the image just set.
                this.mainActivity.LauncherSettings.UpdateBingWallpaperSettings(this.bingWallpaperChangeDateTimeUtc, this.bingWallPaperTitle, this.copyrightText);
                await this.SetThemeColorAsPrimaryColorOfWallpaperAsync();
            }
            return result;
        }

        /// <summary>
        /// Sets the wallpaper from bing.
        /// </summary>
        /// <returns>Returns true if wallpaper from bing is set successfully else returns false.</returns>
        public bool SetWallpaperFromBing()
        {
            try
            {
                // A null bitmap means the URL lookup or download failed; that path returns false
                // without touching the desktop color, unlike an exception thrown here.
                Bitmap bitmap = this.GetBitmapFromBingUrl();
                if (bitmap != null)
                {
                    this.wallpaperManager.SetBitmap(bitmap);
                    // Recycled after SetBitmap, so the bitmap must not be used after this line.
                    bitmap.Recycle();
                    return true;
                }
            }
            catch
            {
                // On an exception, the stored desktop color is written back through
                // SetDesktopColor.
                mainActivity.LauncherSettings.SetDesktopColor(mainActivity.LauncherSettings.DesktopColor);
            }
            return false;
        }

        /// <summary>
        /// Sets the background to selected color.
        /// </summary>
        /// <param name="desktopView">Desktop view where color is to be set.</param>
        /// <param name="resetColorToTransparent">Whether to reset the color to transparent.</param>
        public void SetBackgroundAsColor(ViewGroup desktopView, bool resetColorToTransparent = false)
        {
            // The transparent reset returns early, leaving the background type and theme color
            // unchanged.
            if (resetColorToTransparent)
            {
                desktopView.SetBackgroundColor(Color.Transparent);
                return;
            }
            mainActivity.LauncherSettings.DesktopBackgroundType = DesktopBackgroundType.Color;
            Color color = Color.ParseColor(mainActivity.LauncherSettings.DesktopColor);
            desktopView.SetBackgroundColor(color);
            // The type was set to Color just above, so this call now passes its background-type
            // check whenever the wallpaper theme setting is on.
            this.SetThemeColorFromSolidColorBackground();
        }

        /// <summary>
        /// Main activity result handler for handling select image for set wallpaper feature.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void MainActivity_ActivityResultCalled(object sender, ActivityResultEventArgs e)
        {
            // Only results for PICK_IMAGE_FOR_WALLPAPER are handled, so SelectImage must be called
            // with that request code for a picked image to become the wallpaper.
            if (e.RequestCode == ActivityRequestCodes.PICK_IMAGE_FOR_WALLPAPER && e.ResultCode == Android.App.Result.Ok && e.Data != null)
            {
                try
                {
                    Android.Net.Uri contentUri = e.Data.Data;
                    using (Stream stream = this.mainActivity.ContentResolver.OpenInputStream(contentUri))
                    {
                        // The stream is disposed when the using block ends, after SetStream has
                        // consumed it; the theme update is started but not awaited.
                        WallpaperManager.GetInstance(mainActivity).SetStream(stream);
                        this.SetThemeColorAsPrimaryColorOfWallpaperAsync();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.ShowToast(this.mainActivity, Resource.String.unable_to_set_wallpaper);
                    // Failures show a toast and are reported through the benign-exception mail
                    // helper instead of propagating to the activity.
                    Utilities.SendEmailForBenignException(this.mainActivity, ex, "Method:PersonalizeView.MainActivity_ActivityResultCalled");
                }
            }
        }

        /// <summary>
        /// Opens an intent to select image.
        /// </summary>
        /// <param name="pickImageRequestCode">Pick image intent.</param>
        public void SelectImage(int pickImageRequestCode)
        {
            // When the storage permission check fails, no chooser is opened and nothing else
            // happens here.
            if (this.mainActivity.PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestId))
            {
                Intent getImageIntent = new Intent(Intent.ActionPick);
                getImageIntent.SetType("image/*");
                Intent imageChooseIntent = Intent.CreateChooser(getImageIntent, this.mainActivity.GetString(Resource.String.select_image));
                mainActivity.TryStartActivityForResult(imageChooseIntent, pickImageRequestCode, Resource.String.unable_to_set_wallpaper, "SelectWallpaperButton_Click", true);
            }
        }

        #endregion
        #region private methods

        /// <summary>
        /// Method to get URL of Bing wallpaper.
        /// </summary>
        /// <returns>Bing wallpaper URL.</returns>
        private string GetBingWallpaperUrl()
        {
            try
            {
                // The culture name (for example en-US) is passed as the market parameter, so the
                // image of the day depends on the activity's culture.
                string languageCode = this.mainActivity.CurrentCulture.Name;
                using (StreamReader streamReader = new StreamReader(new Java.Net.URL(string.Format(BING_ARCHIVE_URL_FORMAT, languageCode)).OpenStream(), Encoding.UTF8))
                {
                    BingArchiveUrlDataList archiveUrlData = JsonConvert.DeserializeObject<BingArchiveUrlDataList>(streamReader.ReadToEnd());
                    // Only the first image entry is used; a null or empty list falls through to
                    // the empty-string return.
                    if (archiveUrlData != null && archiveUrlData.Images != null && archiveUrlData.Images.Count > 0)
                    {
                        string urlBase = archiveUrlData.Images[0].UrlBase;
                        string fullStartDateUtc = archiveUrlData.Images[0].FullstartDateUtc;
                        this.bingWallpaperChangeDateTimeUtc = this.ConvertToDateTimeUtc(fullStartDateUtc);
                        this.bingWallPaperTitle = archiveUrlData.Images[0].Title;
                        this.copyrightText = archiveUrlData.Images[0].Copyright;
                        // The URL is the fixed host prefix, the entry's base path and a fixed size
                        // suffix, so the downloaded resolution is always the one named in the
                        // suffix.
                        return WALLPAPER_URL_PREFIX + urlBase + WALLPAPER_URL_POSTFIX;
                    }
                }
            }
            catch
            {
                // Do nothing.
            }
            // Any network, JSON or parsing failure lands here as an empty string, which
            // GetBitmapFromBingUrl treats as "no wallpaper".
            return string.Empty;
        }

        /// <summary>
        /// Converts string to date time utc.
        /// </summary>
        /// <param name="fullstartDateUtc">String containing date-time.</param>
        /// <returns>Converted datetime.</returns>
        private DateTime ConvertToDateTimeUtc(string fullstartDateUtc)
        {
            // Strings shorter than 12 characters yield DateTime.MinValue instead of throwing;
            // longer strings are read only in their first 12 characters.
            if(string.IsNullOrEmpty(fullstartDateUtc) || fullstartDateUtc.Length < 12)
            {
                return DateTime.MinValue;
            }
            // Characters are read as yyyyMMddHHmm; for example "0830" in the last four positions
            // gives 08:30 UTC with seconds zero. Non-numeric text makes int.Parse throw, which
            // GetBingWallpaperUrl's catch turns into an empty URL.
            int year = int.Parse(fullstartDateUtc.Substring(0, 4));
            int month = int.Parse(fullstartDateUtc.Substring(4, 2));
            int date = int.Parse(fullstartDateUtc.Substring(6, 2));
            int hour = int.Parse(fullstartDateUtc.Substring(8, 2));
            int minute = int.Parse(fullstartDateUtc.Substring(10, 2));
            DateTime wallpaperChangeDate = new DateTime(year, month, date, hour, minute, 0, DateTimeKind.Utc);
            // One day is added to the image's start time, so the stored value is the time of the
            // next expected image change.
            return wallpaperChangeDate.AddDays(1);
        }

        /// <summary>
        /// Method to get bitmap from Bing URL
        /// </summary>
        /// <returns>Bitmap image.</returns>
        private Bitmap GetBitmapFromBingUrl()
        {
            string wallpaperUrl = string.Empty;
            try
            {
                wallpaperUrl = GetBingWallpaperUrl();
                if (string.IsNullOrEmpty(wallpaperUrl))
                {
                    return null;
                }
                // DecodeStream returns null when the stream is not a decodable image, and that
                // null is passed back like a failed lookup.
                return BitmapFactory.DecodeStream(new Java.Net.URL(wallpaperUrl).OpenStream());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the WinX theme wallpaper.
        /// </summary>
        /// <param name="wallpaperIndex">Index of wallpaper.</param>
        /// <returns>True/False.</returns>
        private bool SetWinXWallpaper(int wallpaperIndex)
        {
            WallpaperManager wallpaperMgr = WallpaperManager.GetInstance(this.mainActivity.ApplicationContext);
            try
            {
                // An index outside WallPaperDrawables throws, which the catch turns into a false
                // result after reapplying the desktop color.
                Bitmap wallpaperBm = BitmapFactory.DecodeResource(this.mainActivity.Resources, PersonalizeSettingsData.WallPaperDrawables[wallpaperIndex]);
                wallpaperMgr.SetBitmap(wallpaperBm);
                wallpaperBm.Recycle();
                return true;
            }
            catch
            {
                mainActivity.LauncherSettings.SetDesktopColor(mainActivity.LauncherSettings.DesktopColor);
            }
            return false;
        }

        /// <summary>
        /// Sets the theme color as primary color from wallpaper async.
        /// </summary>
        /// <returns>Task reference.</returns>
        public async Task SetThemeColorAsPrimaryColorOfWallpaperAsync()
        {
            try
            {
                // The delay runs before the settings check, so the check sees the settings as they
                // are after the wait, not when the call started.
                await Task.Delay(Constants.WALLPAPER_THEME_UPDATE_DELAY_MS);
                if (this.mainActivity.LauncherSettings.TakeWallpaperTheme && this.mainActivity.LauncherSettings.DesktopBackgroundType != DesktopBackgroundType.Color)
                {
                    int red;
                    int green;
                    int blue;
                    // WallpaperColors is read only on API level 27 and later; older versions
                    // sample the wallpaper bitmap with Palette instead.
                    if ((int)Build.VERSION.SdkInt >= 27)
                    {
                        Android.Graphics.ColorObject colorObj = this.wallpaperManager.GetWallpaperColors(WallpaperManagerFlags.System).PrimaryColor;
                        // ColorObject channels are floats from 0 to 1; multiplying by 255 and
                        // truncating maps, for example, 0.5 to 127.
                        red = (int)(colorObj.Red() * 255);
                        green = (int)(colorObj.Green() * 255);
                        blue = (int)(colorObj.Blue() * 255);
                        this.SetThemeColor(red, green, blue);
                    }
                    else
                    {
                        Drawable drawable = this.wallpaperManager.Drawable;
                        Bitmap bitmap = Utilities.ConvertDrawableToBitmap(this.mainActivity, drawable);
                        Palette palette = Palette.From(bitmap).Generate();
                        if (palette != null)
                        {
                            // The vibrant swatch is preferred and the dominant one is the
                            // fallback; if both are null, the theme color is left unchanged.
                            Palette.Swatch swatch = palette.VibrantSwatch;
                            if (swatch == null)
                            {
                                swatch = palette.DominantSwatch;
                            }
                            if (swatch != null)
                            {
                                int rgb = swatch.Rgb;
                                red = Color.GetRedComponent(rgb);
                                green = Color.GetGreenComponent(rgb);
                                blue = Color.GetBlueComponent(rgb);
                                this.SetThemeColor(red, green, blue);
                            }
                        }
                        // The converted bitmap is recycled whether or not a swatch was found.
                        bitmap.Recycle();
                    }
                }
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Method to set theme color from solid color background color.
        /// </summary>
        private void SetThemeColorFromSolidColorBackground()
        {
            if (this.mainActivity.LauncherSettings.TakeWallpaperTheme && this.mainActivity.LauncherSettings.DesktopBackgroundType == DesktopBackgroundType.Color)
            {
                // ParseColor throws on a malformed stored color string, and this method does not
                // catch it.
                Color color = Color.ParseColor(this.mainActivity.LauncherSettings.DesktopColor);
                this.SetThemeColor(color.R, color.G, color.B);
            }
        }

        /// <summary>
        /// Sets the theme color.
        /// </summary>
        /// <param name="red">Red component in color.</param>
        /// <param name="green">Green component in color.</param>
        /// <param name="blue">Blue component in color.</param>
        private void SetThemeColor(int red, int green, int blue)
        {
            // Each channel is adjusted independently with the same weight, using the current
            // dark-mode flag.
            red = ThemeUtilities.ConvertColorPartWeight(mainActivity.LauncherSettings.IsDarkMode, red, COLOR_WEIGHT);
            green = ThemeUtilities.ConvertColorPartWeight(mainActivity.LauncherSettings.IsDarkMode, green, COLOR_WEIGHT);
            blue = ThemeUtilities.ConvertColorPartWeight(mainActivity.LauncherSettings.IsDarkMode, blue, COLOR_WEIGHT);
            string color = Utilities.GetHexColorStringFromRGBA(red, green, blue, 1, true);
            // The hex color is saved together with the current UTC time as the theme color
            // setting.
            this.mainActivity.LauncherSettings.SetThemeColor(color, DateTime.UtcNow);
        }
        #endregion
    }
}
