/*
 * Wraps one AppWidgetProviderInfo together with its label, provider package and short class name,
 * and finds a usable picture for it. GetPreviewIcon tries the provider's preview image, then the
 * provider's icon, then the owning app's icon from AppService, and ignores exceptions at each
 * step.
 */
using System.Threading.Tasks;
using Android.Appwidget;
using Android.Graphics.Drawables;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Services;

namespace Com.TalmeRex.Launcher.WinX.Widgets
{
    public class LauncherAppWidgetInfo
    {
        private MainActivity mainActivity;

        public AppWidgetProviderInfo AppWidgetProviderInfo { get; set; }
        public string Label { get; private set; }
        public string PackageName { get; private set; }
        public string Name { get; private set; }

        public LauncherAppWidgetInfo(MainActivity mainActivity, AppWidgetProviderInfo widgetPRoviderInfo)
        {
            this.mainActivity = mainActivity;
            this.AppWidgetProviderInfo = widgetPRoviderInfo;
            Label = widgetPRoviderInfo.LoadLabel(mainActivity.PackageManager);
            PackageName = widgetPRoviderInfo.Provider.PackageName;
            // The provider component must be non-null, since both the package name and the class
            // name are read from it.
            Name = widgetPRoviderInfo.Provider.ShortClassName;
        }

        internal async Task<Drawable> GetPreviewIcon()
        {
            Drawable previewIcon = null;
            try
            {
                // A density of 0 asks for the density of the current configuration.
                previewIcon = AppWidgetProviderInfo.LoadPreviewImage(mainActivity, 0);
                // An image 10 pixels tall or less counts as unusable and is kept only as a last
                // resort.
                if (previewIcon != null && previewIcon.IntrinsicHeight > 10)
                {
                    return previewIcon;
                }
            }
            catch
            {
            }
            Drawable icon = null;
            try
            {
                icon = AppWidgetProviderInfo.LoadIcon(mainActivity, 0);
                if (icon != null && icon.IntrinsicHeight > 10)
                {
                    return icon;
                }
            }
            catch
            {
            }

            try
            {
                var app = AppService.FindUniqueItem(mainActivity.AppService.GetUnsecuredAppPackages(), new AppUniqueInfo(PackageName));
                if (app != null)
                {
                    return await mainActivity.AppService.LoadIcon(app);
                }
            }
            catch
            {
            }
            // When every source fails, a small icon is preferred over a small preview. For
            // example, an 8-pixel preview with no icon and no matching app returns that preview,
            // and with nothing at all the result is null.
            return icon ?? previewIcon;
        }
    }
}
