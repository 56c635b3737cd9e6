/*
 * Hosts third-party app widgets for the launcher on top of the platform AppWidgetHost, using the
 * MainActivity passed in as context for activity launches. A widget can be addressed by an
 * "id#package" key, which GetWidgetPackageName builds and GetWidgetIdFromPackageName reads back.
 * CreateView(string) turns such a key into a LauncherAppWidgetHostView through the OnCreateView
 * override. A new widget goes through CheckWidgetBindPermission and then AddAppWidget, which
 * either opens the provider's configure activity or asks AppService to create the widget.
 * Exceptions during configuration and provider changes are reported through
 * SendEmailForBenignException instead of being thrown.
 */
using Android.Appwidget;
using Android.Content;
using Android.OS;
using System;
using System.Collections.Generic;
using Com.TalmeRex.Launcher.WinX.Utility;
using Android.Views;
using Android.App;
using Google.Android.Material.AppBar;

namespace Com.TalmeRex.Launcher.WinX.Widgets
{
    public class LauncherAppWidgetHost : AppWidgetHost
    {
        private readonly MainActivity mainActivity;
        public AppWidgetManager AppWidgetManager { get; private set; }
        public Dictionary<int, LauncherAppWidgetInfo> WidgetMap { get; private set; }

        public LauncherAppWidgetHost(Context context, int hostId) : base(context, hostId)
        {
            // The context must be the MainActivity; any other context makes this cast throw.
            mainActivity = (MainActivity)context;
            AppWidgetManager = AppWidgetManager.GetInstance(mainActivity);
            WidgetMap = new Dictionary<int, LauncherAppWidgetInfo>();
        }

        internal LauncherAppWidgetHostView CreateView(string packageName)
        {
            int widgetId = GetWidgetIdFromPackageName(packageName);
            var widgetProviderInfo = AppWidgetManager.GetAppWidgetInfo(widgetId);
            // The base CreateView calls the OnCreateView override below, which is why its result
            // can be cast to LauncherAppWidgetHostView.
            LauncherAppWidgetHostView hostView = (LauncherAppWidgetHostView)CreateView(mainActivity.ApplicationContext, widgetId, widgetProviderInfo);
            hostView.SetAppWidget(widgetId, widgetProviderInfo);
            hostView.LayoutParameters = new AppBarLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
            return hostView;
        }

        public bool BindAppWidgetIdIfAllowed(int widgetId, LauncherAppWidgetInfo widgetInfo)
        {
            // Returns false without calling the platform when the info or its provider component
            // is null. Otherwise it returns true only if the platform allows binding without
            // asking the user.
            return widgetInfo != null && widgetInfo.AppWidgetProviderInfo.Provider != null
                && AppWidgetManager.BindAppWidgetIdIfAllowed(widgetId, widgetInfo.AppWidgetProviderInfo.Provider);
        }

        internal void CheckWidgetBindPermission(int widgetId, LauncherAppWidgetInfo widgetInfo)
        {
            // Clearing first leaves only this pending widget in the map, keyed by the same id that
            // is sent with the bind request.
            WidgetMap.Clear();
            WidgetMap.Add(widgetId, widgetInfo);

            var binder = new Intent(AppWidgetManager.ActionAppwidgetBind);
            binder.PutExtra(AppWidgetManager.ExtraAppwidgetId, widgetId);
            binder.PutExtra(AppWidgetManager.ExtraAppwidgetProvider, widgetInfo.AppWidgetProviderInfo.Provider);
            // The user's answer to the bind dialog comes back later as an activity result carrying
            // REQUEST_BIND_APPWIDGET.
            mainActivity.StartActivityForResult(binder, ActivityRequestCodes.REQUEST_BIND_APPWIDGET);
        }

        internal AppWidgetProviderInfo GetAppWidgeInfo(int widgetId)
        {
            return AppWidgetManager.GetAppWidgetInfo(widgetId);
        }

        public void ConfigureAppWidget(int widgetId)
        {
            AppWidgetProviderInfo appWidgetInfo = AppWidgetManager.GetAppWidgetInfo(widgetId);
            // A configure activity is launched only for providers that declare one; for any other
            // provider the method does nothing.
            if (appWidgetInfo != null && appWidgetInfo.Configure != null)
            {
                Intent intent = new Intent(AppWidgetManager.ActionAppwidgetConfigure);
                intent.SetComponent(appWidgetInfo.Configure);
                intent.PutExtra(AppWidgetManager.ExtraAppwidgetId, widgetId);
                try
                {
                    StartAppWidgetConfigureActivityForResult(mainActivity, widgetId, 0, ActivityRequestCodes.CONFIGURE_APPWIDGET, null);
                }
                catch (Exception e)
                {
                    Utilities.SendEmailForBenignException(mainActivity, e, "host.ConfigureAppWidget");
                }
            }
        }

        public void AddAppWidget(int widgetId, LauncherAppWidgetInfo widgetInfo)
        {
            // A provider that declares a configure activity is configured first instead of being
            // created directly here.
            if (widgetInfo.AppWidgetProviderInfo.Configure != null)
            {
                this.ConfigureAppWidget(widgetId);
                return;
            }

            mainActivity.AppService.CreateAppWidget(widgetId);
        }

        protected override AppWidgetHostView OnCreateView(Context context, int appWidgetId, AppWidgetProviderInfo appWidget)
        {
            return new LauncherAppWidgetHostView(context)
            {
                AppWidgetHost = this
            };
        }

        protected override void OnProviderChanged(int appWidgetId, AppWidgetProviderInfo appWidget)
        {
            try
            {
                base.OnProviderChanged(appWidgetId, appWidget);
            }
            catch (Exception e)
            {
                Utilities.SendEmailForBenignException(mainActivity, e, "host.OnProviderChanged");
            }
        }

        internal string GetWidgetPackageName(int appWidgetId)
        {
            try
            {
                var widgetProviderInfo = GetAppWidgeInfo(appWidgetId);
                if (widgetProviderInfo != null && widgetProviderInfo.Provider != null)
                {
                    // For id 42 whose provider package is "com.example.clock" this gives
                    // "42#com.example.clock". Without provider info, or on any exception, it falls
                    // back to "42".
                    return string.Format("{0}#{1}", appWidgetId, widgetProviderInfo.Provider.PackageName);
                }
            }
            catch
            {
            }
            return string.Format("{0}", appWidgetId);
        }

        internal int GetWidgetIdFromPackageName(string appWidgetPackageName)
        {
            if (!string.IsNullOrEmpty(appWidgetPackageName))
            {
                string[] parts = appWidgetPackageName.Split("#");
                if (parts.Length != 0)
                {
                    // Takes the text before the first '#', so "42#com.example.clock" and "42" both
                    // give 42, while a null or empty key gives -1. A non-numeric prefix makes
                    // int.Parse throw FormatException.
                    return int.Parse(parts[0]);
                }
            }
            return -1;
        }
    }
}
