// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Security.Keystore;
using Android.Service.Notification;
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Android.Appwidget
{
    public enum AppWidgetCategory
    {
        HomeScreen = 1,
    }
    public partial class AppWidgetHost : Java.Lang.Object
    {
        protected AppWidgetHost() { }
        public AppWidgetHost(Context context, int hostId) { }
        protected virtual AppWidgetHostView OnCreateView(Context context, int appWidgetId, AppWidgetProviderInfo appWidget) => default;
        protected virtual void OnProviderChanged(int appWidgetId, AppWidgetProviderInfo appWidget) { }
        public AppWidgetHostView CreateView(Context context, int appWidgetId, AppWidgetProviderInfo appWidget) => default;
        public virtual int AllocateAppWidgetId() => default;
        public virtual void DeleteAppWidgetId(int appWidgetId) { }
        public virtual void StartListening() { }
        public virtual void StopListening() { }
        public void StartAppWidgetConfigureActivityForResult(Activity activity, int appWidgetId, int intentFlags, int requestCode, Bundle options) { }
    }
    public partial class AppWidgetHostView : FrameLayout
    {
        protected AppWidgetHostView() { }
        protected AppWidgetHostView(nint javaReference, JniHandleOwnership transfer) { }
        public AppWidgetHostView(Context context) { }
        protected virtual View ErrorView { get; set; }
        public virtual AppWidgetProviderInfo AppWidgetInfo { get; set; }
        public virtual void SetAppWidget(int appWidgetId, AppWidgetProviderInfo info) { }
    }
    public partial class AppWidgetManager : Java.Lang.Object
    {
        protected AppWidgetManager() { }
        public const string ActionAppwidgetBind = "android.appwidget.action.APPWIDGET_BIND";
        public const string ActionAppwidgetConfigure = "android.appwidget.action.APPWIDGET_CONFIGURE";
        public const string ExtraAppwidgetId = "appWidgetId";
        public const string ExtraAppwidgetProvider = "appWidgetProvider";
        public virtual IList<AppWidgetProviderInfo> InstalledProviders { get; set; }
        public static Android.Appwidget.AppWidgetManager GetInstance(Context context) => default;
        public virtual AppWidgetProviderInfo GetAppWidgetInfo(int appWidgetId) => default;
        public virtual bool BindAppWidgetIdIfAllowed(int appWidgetId, ComponentName provider) => default;
    }
    public partial class AppWidgetProviderInfo : Java.Lang.Object, IParcelable
    {
        protected AppWidgetProviderInfo() { }
        public AppWidgetCategory WidgetCategory { get; set; }
        public ComponentName Configure { get; set; }
        public ComponentName Provider { get; set; }
        public int MinHeight { get; set; }
        public int MinWidth { get; set; }
        public Drawable LoadIcon(Context context, int density) => default;
        public Drawable LoadPreviewImage(Context context, int density) => default;
        public string LoadLabel(PackageManager packageManager) => default;
    }
}
