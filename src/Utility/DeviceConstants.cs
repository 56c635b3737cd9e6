/*
 * Reads the launcher's layout dimensions, integer limits and one base color from Android resources
 * once, in the constructor, and exposes them as read-only properties. GetDimension returns values
 * already scaled to pixels for the current screen, and they are truncated to int. Text and
 * app-label sizes are then divided by the display density to bring them back to
 * density-independent units. The values are resolved against the activity's resources, so they
 * reflect the resource configuration in effect when the object is built.
 */
using Android.Graphics;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public class DeviceConstants
    {
        public int WideMargin { get; }

        public int ExtraWideMargin
        {
            get;
        }

        public int XXWideMargin { get; }

        public int ControlMargin
        {
            get;
        }

        public int MediumMargin { get; }

        public int TinyMargin { get; }

        public int AppViewLabelTopPadding { get; }

        public int DistanceThresholdForAppMotion { get; }

        public int TileControlTileWidth { get; }

        public int TileControlTileHeight { get; }

        /// <summary>
        /// Thumbnail palette size, read from a pixel dimension like the other thumbnail sizes.
        /// </summary>
        public int ThumbnailPalatteSize { get; }

        public int ThumbnailImageWidth { get; }

        public int ThumbnailImageHeight { get; }

        /// <summary>
        /// Upper bound for pinned-app columns, read unscaled from an integer resource, as are the
        /// min and default below.
        /// </summary>
        public int PinnedAppsColumnsCountMax { get; }

        public int PinnedAppsColumnsCountMin { get; }

        public int PinnedAppsColumnsCountDefault { get; }

        /// <summary>
        /// Upper limit for the transparency percentage, an integer resource rather than a
        /// dimension.
        /// </summary>
        public int MaxTransparencyPercentage { get; }

        /// <summary>
        /// Read from an integer resource, so its value can vary with resource qualifiers rather
        /// than being measured from the display.
        /// </summary>
        public int DeviceSize { get; }

        public int ResizeStep { get; }

        public bool IsRtl { get; }

        /// <summary>
        /// Text sizes hold the pixel dimension divided by Density and truncated, not raw pixels.
        /// </summary>
        public int LargeTextSize { get; }

        public int MediumTextSize { get; private set; }

        public int TextSize { get; }

        public int SmallTextSize { get; }

        public int TinyTextSize { get; }

        /// <summary>
        /// Display density factor, where pixels equal dp times Density, e.g. 2.0 on a 320 dpi
        /// screen.
        /// </summary>
        public float Density { get; }

        /// <summary>
        /// Taken from the larger_size resource, in pixels.
        /// </summary>
        public int PinnedAppSize { get; }

        /// <summary>
        /// App sizes, together with the min, max, default and increment values below, are all in
        /// pixels.
        /// </summary>
        public int AppSize { get; }

        public int AppMinSize { get; }

        public int ButtonSize
        {
            get;
        }

        public int WindowThickness { get; }

        /// <summary>
        /// Reads the same resource as StartViewDefaultWidth, so the two values are always equal.
        /// </summary>
        public int StartViewAppListWidth { get; }

        public int AppMaxSize { get; }

        public int AppDefaultSize { get; }

        public int StartViewDefaultHeight { get; }

        public int StartViewDefaultWidth { get; }

        public int MinDistanceToTriggerMove { get; }

        public int WideRadius { get; }

        public int NarrowRadius { get; }

        /// <summary>
        /// Pixel step used between app sizes, alongside AppMinSize and AppMaxSize.
        /// </summary>
        public int AppSizeIncrement { get; }

        public int DividerThickness { get; }

        public int DefaultCalendarHeight { get; }

        public int DefaultCalendarWidth { get; }

        public int DefaultSearchViewHeight { get; }

        public int DefaultSearchViewWidth { get; }

        public int DefaultWidgetViewHeight { get; }

        public int DefaultWidgetViewWidth { get; }

        public int MinCalendarSize { get; }

        public int MinSearchViewSize { get; }

        public int DefaultNotificationHeight { get; }

        public int MinNotificationHeight { get; }

        /// <summary>
        /// Side margin in pixels, read like the other margins.
        /// </summary>
        public int SideMargin { get; }

        /// <summary>
        /// App label sizes are in density-independent units, unlike the pixel-based app sizes.
        /// </summary>
        public int AppLabelMinSize { get; }

        public int AppLabelMaxSize { get; }

        public int AppLabelDefaultSize { get; }

        public int AppLabelSizeIncrement { get; }

        public Color LauncherBlack { get; }

        public DeviceConstants(MainActivity context)
        {
            // Density is read first because every text and label size below divides by it.
            this.Density = context.Resources.DisplayMetrics.Density;
            // GetDimension returns a float in pixels; the int cast truncates rather than rounds,
            // so 10.75 pixels becomes 10.
            this.PinnedAppSize = (int)context.Resources.GetDimension(Resource.Dimension.larger_size);
            this.AppSize = (int)context.Resources.GetDimension(Resource.Dimension.app_size);
            this.AppMinSize = (int)context.Resources.GetDimension(Resource.Dimension.app_min_size);
            this.AppMaxSize = (int)context.Resources.GetDimension(Resource.Dimension.app_max_size);
            this.AppDefaultSize = (int)context.Resources.GetDimension(Resource.Dimension.app_default_size);
            this.StartViewDefaultHeight = (int)context.Resources.GetDimension(Resource.Dimension.start_height);
            this.StartViewDefaultWidth = (int)context.Resources.GetDimension(Resource.Dimension.start_width);
            this.MinDistanceToTriggerMove = (int)context.Resources.GetDimension(Resource.Dimension.min_distance);
            this.WideRadius = (int)context.Resources.GetDimension(Resource.Dimension.wide_radius);
            this.NarrowRadius = (int)context.Resources.GetDimension(Resource.Dimension.narrow_radius);
            this.ButtonSize = (int)context.Resources.GetDimension(Resource.Dimension.button_size);
            this.WindowThickness = (int)context.Resources.GetDimension(Resource.Dimension.window_thickness);
            // Reads start_width again, the same resource used for StartViewDefaultWidth.
            this.StartViewAppListWidth = (int)context.Resources.GetDimension(Resource.Dimension.start_width);
            this.AppSizeIncrement = (int)context.Resources.GetDimension(Resource.Dimension.app_size_increment);
            this.DividerThickness = (int)context.Resources.GetDimension(Resource.Dimension.divider_thickness);
            this.DefaultCalendarHeight = (int)context.Resources.GetDimension(Resource.Dimension.calendar_default_height);
            this.DefaultCalendarWidth = (int)context.Resources.GetDimension(Resource.Dimension.calendar_default_width);
            this.DefaultSearchViewHeight = (int)context.Resources.GetDimension(Resource.Dimension.date_default_height);
            this.DefaultSearchViewWidth = (int)context.Resources.GetDimension(Resource.Dimension.search_view_default_width);
            this.DefaultWidgetViewHeight = (int)context.Resources.GetDimension(Resource.Dimension.widget_view_default_height);
            this.DefaultWidgetViewWidth = (int)context.Resources.GetDimension(Resource.Dimension.date_default_width);
            this.MinCalendarSize = (int)context.Resources.GetDimension(Resource.Dimension.calendar_MinWidth);
            this.MinSearchViewSize = (int)context.Resources.GetDimension(Resource.Dimension.date_MinHeight);
            this.DefaultNotificationHeight = (int)context.Resources.GetDimension(Resource.Dimension.default_size);
            this.MinNotificationHeight = (int)context.Resources.GetDimension(Resource.Dimension.min_size);
            this.SideMargin = (int)context.Resources.GetDimension(Resource.Dimension.side_margin);
            // Margins are pixel dimensions truncated to int like the sizes above.
            this.TinyMargin = (int)context.Resources.GetDimension(Resource.Dimension.tiny_margin);
            this.ControlMargin = (int)context.Resources.GetDimension(Resource.Dimension.control_margin);
            this.MediumMargin = (int)context.Resources.GetDimension(Resource.Dimension.medium_margin);
            this.WideMargin = (int)context.Resources.GetDimension(Resource.Dimension.wide_margin);
            this.ExtraWideMargin = (int)context.Resources.GetDimension(Resource.Dimension.extra_wide_margin);
            this.XXWideMargin = (int)context.Resources.GetDimension(Resource.Dimension.xx_wide_margin);
            this.AppViewLabelTopPadding = (int)context.Resources.GetDimension(Resource.Dimension.app_view_label_top_padding);
            this.DistanceThresholdForAppMotion = (int)context.Resources.GetDimension(Resource.Dimension.distance_threshold_for_app_motion);
            this.TileControlTileWidth = (int)context.Resources.GetDimension(Resource.Dimension.tile_control_tile_width);
            this.TileControlTileHeight = (int)context.Resources.GetDimension(Resource.Dimension.tile_control_tile_height);
            this.ThumbnailPalatteSize = (int)context.Resources.GetDimension(Resource.Dimension.thumbnail_palatte_size);
            this.ThumbnailImageWidth = (int)context.Resources.GetDimension(Resource.Dimension.thumbnail_image_width);
            this.ThumbnailImageHeight = (int)context.Resources.GetDimension(Resource.Dimension.thumbnail_image_height);
            // Column counts and the transparency limit are plain integer resources, taken as-is
            // with no pixel scaling.
            this.PinnedAppsColumnsCountMax = context.Resources.GetInteger(Resource.Integer.pinned_apps_columns_count_max);
            this.PinnedAppsColumnsCountMin = context.Resources.GetInteger(Resource.Integer.pinned_apps_columns_count_min);
            this.PinnedAppsColumnsCountDefault = context.Resources.GetInteger(Resource.Integer.pinned_apps_columns_count_default);
            this.MaxTransparencyPercentage = context.Resources.GetInteger(Resource.Integer.max_transparency_percentage);
            this.DeviceSize = context.Resources.GetInteger(Resource.Integer.screen_size);
            // ResizeStep sits among the integers but is a pixel dimension like the margins.
            this.ResizeStep = (int)context.Resources.GetDimension(Resource.Dimension.resize_step);
            // Only the value 1 marks right-to-left; any other integer, 0 included, leaves IsRtl
            // false.
            this.IsRtl = context.Resources.GetInteger(Resource.Integer.is_rtl) == 1;
            // Dividing the pixel size by Density turns it back into density-independent units,
            // e.g. 36 pixels at Density 2.0 gives 18; truncation drops any fraction, so 37 pixels
            // also gives 18.
            this.LargeTextSize = (int)(context.Resources.GetDimension(Resource.Dimension.large_text_size) / this.Density);
            this.MediumTextSize = (int)(context.Resources.GetDimension(Resource.Dimension.medium_text_size) / this.Density);
            this.TextSize = (int)(context.Resources.GetDimension(Resource.Dimension.text_size) / this.Density);
            this.SmallTextSize = (int)(context.Resources.GetDimension(Resource.Dimension.small_text_size) / this.Density);
            this.TinyTextSize = (int)(context.Resources.GetDimension(Resource.Dimension.tiny_text_size) / this.Density);
            // The label min, max, default and increment go through the same division, so they
            // share one unit and can be compared or stepped directly.
            this.AppLabelMinSize = (int)(context.Resources.GetDimension(Resource.Dimension.app_label_min_size) / this.Density);
            this.AppLabelMaxSize = (int)(context.Resources.GetDimension(Resource.Dimension.app_label_max_size) / this.Density);
            this.AppLabelDefaultSize = (int)(context.Resources.GetDimension(Resource.Dimension.app_label_default_size) / this.Density);
            this.AppLabelSizeIncrement = (int)(context.Resources.GetDimension(Resource.Dimension.app_label_size_increment) / this.Density);
            // Converted from a color resource by Utilities rather than read as a dimension or
            // integer.
            this.LauncherBlack = Utilities.ConvertColorResourceToColor(context, Resource.Color.launcher_black);
        }
    }
}
