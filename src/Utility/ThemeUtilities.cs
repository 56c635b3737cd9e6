/*
 * Picks the launcher's light or dark theme and serves UI colors from static caches that are filled
 * on first read. OnActivityCreateSetTheme clears the caches, decides dark mode from settings or
 * the system night flag, writes IsDarkMode back to settings and applies the theme style. Each
 * color property then either resolves a theme attribute on MainActivity.MainActivityInstance or
 * calls InitializeColors, which builds the whole palette under a lock. Derived colors start from
 * the ThemeColor hex string, and their alpha byte is replaced with one computed from a
 * transparency percentage.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Xamarin.Essentials;
using LauncherSettings = Com.TalmeRex.Launcher.WinX.Data.Settings.LauncherSettings;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public class ThemeUtilities
    {
        /// <summary>
        /// Serialises InitializeColors so only one caller builds the shared palette at a time.
        /// </summary>
        private static object lockOject = new object();
        /// <summary>
        /// Each nullable field is a cache, and null means the color has not yet been computed for
        /// the current theme.
        /// </summary>
        private static Color? myTextColor = null;
        private static Color? myDullTextColor = null;
        private static Color? myTextContrastColor = null;
        private static Color? myDullTextContrastColor = null;
        private static Color? dividerMask = null;
        private static Color? outlineColor1 = null;
        private static Color? dynamicViewOutlineColor = null;
        private static Color? windowColor = null;
        private static Color? windowColorWithTransparency = null;
        private static Color? windowContentColor = null;
        private static Color? windowColorGradient1 = null;
        private static Color? windowColorGradient2 = null;
        private static Color? unpressedButtonColor = null;
        private static Color? searchViewBackgroundColor = null;
        private static Color? pressedButtonColor = null;
        private static Color? iconizedButtonColor = null;
        private static Color? themeColorWithTransparency = null;
        private static Color? themeColorWithNoTransparency = null;
        /// <summary>
        /// Cleared only by ResetTileColor, not by ResetColors.
        /// </summary>
        private static Color? hardCodedTileColor = null;

        public static void ChangeTheme(MainActivity mainActivity)
        {
            // Recreate destroys and rebuilds the activity, so its views are inflated again under
            // whatever theme is set during the new creation.
            mainActivity.Recreate();
        }

        public static void OnActivityCreateSetTheme(MainActivity mainActivity)
        {
            ColorScheme colorScheme = mainActivity.LauncherSettings.ColorScheme;
            // Cached colors are dropped before the mode is decided so nothing from the previous
            // theme carries into the new one.
            ResetColors();
            bool isDarkMode = false;
            // Light and any other scheme value fall to default and keep isDarkMode false.
            switch (colorScheme)
            {
                case ColorScheme.Dark:
                    isDarkMode = true;
                    break;
                case ColorScheme.System:
                    // Tests the night bit of the current configuration, so System follows the
                    // device's dark setting at the moment the activity is created.
                    isDarkMode = (mainActivity.Resources.Configuration.UiMode & UiMode.NightYes) > 0;
                    break;
                default:
                    break;
            }

            // Stored before any color is read, because InitializeColors and
            // ChangeNonTransparentThemeColorWeight branch on IsDarkMode.
            mainActivity.LauncherSettings.IsDarkMode = isDarkMode;

            var themeResourceId = isDarkMode ? Resource.Style.Theme_Launcher_Dark : Resource.Style.Theme_Launcher_Light;
            // SetTheme must run before views are inflated, and the theme attributes later read by
            // FetchColor resolve against this style.
            mainActivity.SetTheme(themeResourceId);
        }

        /// <summary>
        /// dividerMask and hardCodedTileColor stay cached here; the tile color has its own
        /// ResetTileColor.
        /// </summary>
        public static void ResetColors()
        {
            myTextColor = null;
            myDullTextColor = null;
            myDullTextContrastColor = null;
            myTextContrastColor = null;
            outlineColor1 = null;
            dynamicViewOutlineColor = null;
            windowColor = null;
            windowColorWithTransparency = null;
            windowContentColor = null;
            windowColorGradient1 = null;
            windowColorGradient2 = null;
            themeColorWithTransparency = null;
            themeColorWithNoTransparency = null;
            unpressedButtonColor = null;
            pressedButtonColor = null;
            searchViewBackgroundColor = null;
            iconizedButtonColor = null;
        }

        public static Color MyTextColor
        {
            get
            {
                if (myTextColor == null)
                {
                    // Resolved from the active theme, so the value depends on the style applied in
                    // OnActivityCreateSetTheme.
                    myTextColor = FetchColor(Resource.Attribute.myTextColor);
                }

                return (Color)myTextColor;
            }
        }

        public static Color MyDullTextColor
        {
            get
            {
                if (myDullTextColor == null)
                {
                    myDullTextColor = FetchColor(Resource.Attribute.myDullTextColor);
                }

                return (Color)myDullTextColor;
            }
        }

        public static Color DividerMask
        {
            get 
            {
                if (dividerMask == null)
                {
                    MainActivity mainActivity = MainActivity.MainActivityInstance;
                    // Read from a plain color resource rather than a theme attribute.
                    dividerMask = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.divider_mask);
                }

                return (Color)dividerMask;
            }
        }

        public static Color MyDullTextContrastColor
        {
            get
            {
                if (myDullTextContrastColor == null)
                {
                    myDullTextContrastColor = FetchColor(Resource.Attribute.myDullTextContrastColor);
                }

                return (Color)myDullTextContrastColor;
            }
        }

        public static Color MyTextContrastColor
        {
            get
            {
                if (myTextContrastColor == null)
                {
                    myTextContrastColor = FetchColor(Resource.Attribute.myTextContrastColor);
                }

                return (Color)myTextContrastColor;
            }
        }

        public static void ResetTileColor()
        {
            hardCodedTileColor = null;
        }
        public static Color TileColor
        {
            get
            {
                MainActivity mainActivity = MainActivity.MainActivityInstance;
                if (hardCodedTileColor == null)
                {
                    // TilesColor is parsed once and kept even while theme-colored tiles are shown;
                    // a later TilesColor change is only seen after ResetTileColor clears this
                    // cache.
                    hardCodedTileColor = Color.ParseColor(mainActivity.LauncherSettings.TilesColor);
                }

                if (!mainActivity.LauncherSettings.ShowTilesInThemeColor)
                {
                    return (Color)hardCodedTileColor;
                }

                // With ShowTilesInThemeColor on, tiles share the unpressed button color and so
                // follow the dark or light palette.
                return UnpressedButtonColor;
            }
        }

        public static Color ThemeColorWithNoTransparency
        {
            get
            {
                if (themeColorWithNoTransparency == null)
                {
                    // A missing palette field triggers a full InitializeColors; the palette
                    // getters below all work this way.
                    InitializeColors();
                }

                return (Color)themeColorWithNoTransparency;
            }
        }

        public static Color ThemeColorWithTransparency
        {
            get
            {
                if (themeColorWithTransparency == null)
                {
                    InitializeColors();
                }

                return (Color)themeColorWithTransparency;
            }
        }

        public static Color OutlineColor1
        {
            get
            {
                if (outlineColor1 == null)
                {
                    InitializeColors();
                }

                return (Color)outlineColor1;
            }
        }

        public static Color DynamicViewOutlineColor
        {
            get
            {
                if (dynamicViewOutlineColor == null)
                {
                    InitializeColors();
                }

                return (Color)dynamicViewOutlineColor;
            }
        }

        public static Color WindowColor
        {
            get
            {
                if (windowColor == null)
                {
                    InitializeColors();
                }

                return (Color)windowColor;
            }
        }

        public static Color WindowColorWithTransparency
        {
            get
            {
                if (windowColorWithTransparency == null)
                {
                    InitializeColors();
                }

                return (Color)windowColorWithTransparency;
            }
        }

        public static Color WindowContentColor
        {
            get
            {
                if (windowContentColor == null)
                {
                    InitializeColors();
                }

                return (Color)windowContentColor;
            }
        }

        public static Color WindowColorGradient1
        {
            get
            {
                if (windowColorGradient1 == null)
                {
                    InitializeColors();
                }

                return (Color)windowColorGradient1;
            }
        }

        public static Color WindowColorGradient2
        {
            get
            {
                if (windowColorGradient2 == null)
                {
                    InitializeColors();
                }

                return (Color)windowColorGradient2;
            }
        }

        public static Color IconizedButtonColor
        {
            get
            {
                if (iconizedButtonColor == null)
                {
                    InitializeColors();
                }

                return (Color)iconizedButtonColor;
            }
        }

        public static Color UnpressedButtonColor
        {
            get
            {
                if (unpressedButtonColor == null)
                {
                    InitializeColors();
                }

                return (Color)unpressedButtonColor;
            }
        }

        public static Color SearchViewBackgroundColor
        {
            get
            {
                if (searchViewBackgroundColor == null)
                {
                    InitializeColors();
                }

                return (Color)searchViewBackgroundColor;
            }
        }

        public static Color PressedButtonColor
        {
            get
            {
                if (pressedButtonColor == null)
                {
                    InitializeColors();
                }

                return (Color)pressedButtonColor;
            }
        }

        private static void InitializeColors()
        {
            lock (lockOject)
            {
                // Second check inside the lock: windowContentColor is set on every run, so
                // non-null means another caller has already run this block.
                if (windowContentColor is not null)
                {
                    return;
                }

                MainActivity mainActivity = MainActivity.MainActivityInstance;
                LauncherSettings settings = mainActivity.LauncherSettings;
                // ThemeColor with the user's TransparencyPercentage applied, then the same color
                // fully opaque at percentage 0.
                themeColorWithTransparency = GetThemeColorWithTransparency(mainActivity);
                themeColorWithNoTransparency = GetThemeColorWithNoTransparency(mainActivity);

                Color darkGray = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.dark_gray);
                Color gray = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.gray);
                Color lightGray = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.light_gray);

                // Dark mode uses fixed grays, or pure black when SuperDarkMode is on; light mode
                // derives three steps from the theme color with alpha numbers 20, 30 and 40.
                windowContentColor = settings.IsDarkMode ? settings.SuperDarkMode ? Color.Black : darkGray : GetTonedDownThemeColor(mainActivity, 20);
                windowColorGradient1 = settings.IsDarkMode ? settings.SuperDarkMode ? Color.Black : gray : GetTonedDownThemeColor(mainActivity, 30);
                windowColorGradient2 = settings.IsDarkMode ? settings.SuperDarkMode ? Color.Black : lightGray : GetTonedDownThemeColor(mainActivity, 40);

                if (settings.IsDarkMode)
                {
                    // The dark window takes the transparent theme color reweighted by 40 percent,
                    // unless SuperDarkMode forces black.
                    windowColor = settings.SuperDarkMode ? Color.Black : GetWeightedThemeColor(mainActivity, 40);
                    pressedButtonColor = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.pressed_dark);
                    unpressedButtonColor = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.unpressed_dark);
                    searchViewBackgroundColor = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.searchViewBackgroundDark);
                    // Copies unpressedButtonColor, so it has to come after that assignment.
                    iconizedButtonColor = unpressedButtonColor;
                }
                else
                {
                    // The light window uses the theme's contrast text color; reading
                    // MyTextContrastColor resolves a theme attribute and does not re-enter
                    // InitializeColors.
                    windowColor = MyTextContrastColor;
                    // Relies on windowColorGradient2 having been set above.
                    iconizedButtonColor = windowColorGradient2;
                    pressedButtonColor = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.pressed_light);
                    unpressedButtonColor = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.unpressed_light);
                    searchViewBackgroundColor = Utilities.ConvertColorResourceToColor(mainActivity, Resource.Color.searchViewBackgroundLight);
                }

                // Applies the user's TransparencyPercentage on top of whichever window color was
                // chosen, replacing its alpha.
                windowColorWithTransparency = GetTranslucentColor((Color)windowColor, settings.TransparencyPercentage);
                // Outlines are the opaque theme color moved 10 percent toward black in light mode
                // or toward white in dark mode; both outline fields hold the same value.
                dynamicViewOutlineColor = ChangeNonTransparentThemeColorWeight(0.9);
                outlineColor1 = dynamicViewOutlineColor;
            }
        }

        public static Color ChangeNonTransparentThemeColorWeight(double weight)
        {
            MainActivity mainActivity = MainActivity.MainActivityInstance;
            Color themeColor = GetThemeColorWithNoTransparency(mainActivity);
            // makeItDarker is the inverse of dark mode: light themes darken each channel and dark
            // themes lighten it.
            int redWeight = ConvertColorPartWeight(!mainActivity.LauncherSettings.IsDarkMode, themeColor.R, weight);
            int greenWeight = ConvertColorPartWeight(!mainActivity.LauncherSettings.IsDarkMode, themeColor.G, weight);
            int blueWeight = ConvertColorPartWeight(!mainActivity.LauncherSettings.IsDarkMode, themeColor.B, weight);

            return Utilities.GetColorFromRGBA(redWeight, greenWeight, blueWeight, 1, true);
        }

        public static int ConvertColorPartWeight(bool makeItDarker, int colorPart, double weight)
        {
            // Darkening scales the channel toward 0, e.g. 200 with weight 0.9 gives 180.
            if (makeItDarker)
            {
                return (int)(colorPart * weight);
            }

            // Lightening scales the distance to 255, e.g. 200 with 0.9 gives 255 - (int)49.5 =
            // 206; weight 1 leaves the channel unchanged and 0 gives 255.
            return 255 - (int)((255 - colorPart) * weight);
        }

        private static Color FetchColor(int colorResource)
        {
            var typedValue = new TypedValue();
            // The final true follows references, so an attribute pointing at a color resource ends
            // up with its resolved value in typedValue.Data.
            MainActivity.MainActivityInstance.Theme.ResolveAttribute(colorResource, typedValue, true);
            return ConvertToColor(typedValue.Data);
        }

        private static Color ConvertToColor(int colorInt)
        {
            int r = Color.GetRedComponent(colorInt);
            int g = Color.GetGreenComponent(colorInt);
            int b = Color.GetBlueComponent(colorInt);
            // Only the red, green and blue parts are kept; the resolved alpha is replaced by the
            // value passed here.
            return Utilities.GetColorFromRGBA(r, g, b, 255, false);
        }

        private static Color GetTonedDownThemeColor(MainActivity mainActivity, int alphaNumber)
        {
            // First sets the alpha to 00 through 100 percent transparency, then Utilities adds the
            // given alpha number.
            return Utilities.AddAlphaToColor(GetTranslucentColor(mainActivity.LauncherSettings.ThemeColor, 100), alphaNumber);
        }

        private static Color GetWeightedThemeColor(MainActivity mainActivity, int multiplierPercentage)
        {
            return Utilities.ChangeColorWeight(GetThemeColorWithTransparency(mainActivity), multiplierPercentage);
        }

        private static Color GetThemeColorWithTransparency(MainActivity mainActivity)
        {
            LauncherSettings settings = mainActivity.LauncherSettings;
            return GetTranslucentColor(settings.ThemeColor, settings.TransparencyPercentage);
        }

        private static Color GetThemeColorWithNoTransparency(MainActivity mainActivity)
        {
            // Percentage 0 gives alpha FF, a fully opaque color.
            return GetTranslucentColor(mainActivity.LauncherSettings.ThemeColor, 0);
        }

        private static Color GetTranslucentColor(string colorHexCode, int transparencyPercentage)
        {
            string colorHexStringWithTransparency = AddTransparencyToColor(colorHexCode, transparencyPercentage);
            if (!string.IsNullOrEmpty(colorHexStringWithTransparency))
            {
                return Color.ParseColor(colorHexStringWithTransparency);
            }

            // AddTransparencyToColor returns null for an empty hex code or a percentage above 100,
            // and that reaches the caller as an ArgumentException.
            throw new ArgumentException($"colorHexCode {colorHexCode} is invalid");
        }

        private static Color GetTranslucentColor(Color color, int transparencyPercentage)
        {
            // Round-trips the Color through its hex string so the same alpha replacement applies.
            return GetTranslucentColor(Utilities.GetHexString(color), transparencyPercentage);
        }

        static string AddTransparencyToColor(string colorHexCode, int transparencyPercentage)
        {
            if (!string.IsNullOrEmpty(colorHexCode)
                && transparencyPercentage <= 100)
            {
                string convertedTransPercentage = ConvertToHex(transparencyPercentage);
                // Substring(1) drops the first character, which is expected to be '#'.
                string colorCodeWithoutHash = colorHexCode.Substring(1);
                ////In Color Hex, first two characters are alpha
                ////Removing them as that part is calculated inhouse. 
                colorCodeWithoutHash = colorCodeWithoutHash.Length == 8 ? colorCodeWithoutHash.Substring(2) : colorCodeWithoutHash;
                // A 6-digit code gets the new alpha prefixed, and an 8-digit one has already lost
                // its old alpha, e.g. '#80336699' at 50 percent becomes '#7F336699'.
                return "#" + convertedTransPercentage + colorCodeWithoutHash;
            }

            return null;
        }

        static string ConvertToHex(int transparencyPercentage)
        {
            const int minExpectedValue = 2;
            // Integer arithmetic maps the percentage to alpha inversely: 0 gives 255 (FF), 50
            // gives 127 (7F) and 100 gives 0.
            int transVal = (255 * (100 - transparencyPercentage)) / 100;
            var result = string.Format("{0:X}", transVal);

            // For percentages 0 to 100 this pads single hex digits to two characters, e.g. 97
            // percent gives 7, written '07'.
            return (result.Length < minExpectedValue ? "0" : "") + result;
        }
    }
}
