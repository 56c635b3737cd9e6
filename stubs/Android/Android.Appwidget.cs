// Stand-in for Mono.Android: android.appwidget — the widget providers installed on the device, widget ids bound to
// them (binding needs the user's leave) and the host views that show them.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Appwidget
{
    public enum AppWidgetCategory
    {
        HomeScreen = 1,
    }

    public class AppWidgetProviderInfo : Java.Lang.Object, IParcelable
    {
        internal WidgetProviderState State { get; set; }

        public ComponentName Provider { get; set; }

        public ComponentName Configure { get; set; }

        public int MinWidth { get; set; }

        public int MinHeight { get; set; }

        public AppWidgetCategory WidgetCategory { get; set; } = AppWidgetCategory.HomeScreen;

        public string LoadLabel(PackageManager packageManager) => State?.Label ?? Provider?.ClassName;

        public Drawable LoadIcon(Context context, int density) => Device.Current.PackageManager.GetApplicationIcon(Provider.PackageName);

        public Drawable LoadPreviewImage(Context context, int density) => LoadIcon(context, density);
    }

    /// <summary>The device's widgets: providers from its state, and which widget id is bound to which provider.</summary>
    public class AppWidgetManager : Java.Lang.Object
    {
        public const string ActionAppwidgetBind = "android.appwidget.action.APPWIDGET_BIND";
        public const string ActionAppwidgetConfigure = "android.appwidget.action.APPWIDGET_CONFIGURE";
        public const string ExtraAppwidgetId = "appWidgetId";
        public const string ExtraAppwidgetProvider = "appWidgetProvider";

        internal static Dictionary<int, string> Bound => WidgetRegistry.Current.Bound;

        public static AppWidgetManager GetInstance(Context context) => new AppWidgetManager();

        private static AppWidgetProviderInfo Info(WidgetProviderState p) => new AppWidgetProviderInfo
        {
            State = p,
            Provider = new ComponentName(p.Package, p.Class),
            Configure = p.Configure == null ? null : new ComponentName(p.Package, p.Configure),
            MinWidth = (int)(p.MinWidthDp * Device.Current.DisplayMetrics.Density),
            MinHeight = (int)(p.MinHeightDp * Device.Current.DisplayMetrics.Density),
        };

        public virtual IList<AppWidgetProviderInfo> InstalledProviders => Device.Current.State.WidgetProviders.Select(Info).ToList();

        public virtual AppWidgetProviderInfo GetAppWidgetInfo(int appWidgetId)
        {
            if (!Bound.TryGetValue(appWidgetId, out string provider))
            {
                return null;
            }
            var state = Device.Current.State.WidgetProviders.FirstOrDefault(p => p.Package + "/" + p.Class == provider);
            return state == null ? null : Info(state);
        }

        /// <summary>Binds without asking only when the user allowed this launcher to bind widgets.</summary>
        public virtual bool BindAppWidgetIdIfAllowed(int appWidgetId, ComponentName provider)
        {
            if (!Device.Current.State.WidgetBindAllowed)
            {
                return false;
            }
            Bind(appWidgetId, provider.FlattenToString());
            return true;
        }

        internal static void Bind(int appWidgetId, string provider)
        {
            Bound[appWidgetId] = provider;
            WidgetRegistry.Current.Save();
            Device.Current.Record("widget " + appWidgetId + " bound to " + provider);
        }
    }

    public class AppWidgetHost : Java.Lang.Object
    {
        private readonly Context context;

        public AppWidgetHost(Context context, int hostId)
        {
            this.context = context;
            HostId = hostId;
        }

        internal int HostId { get; }

        internal bool Listening { get; private set; }

        public virtual int AllocateAppWidgetId()
        {
            int id = WidgetRegistry.Current.NextId++;
            WidgetRegistry.Current.Save();
            return id;
        }

        public virtual void DeleteAppWidgetId(int appWidgetId)
        {
            AppWidgetManager.Bound.Remove(appWidgetId);
            WidgetRegistry.Current.Save();
            Device.Current.Record("widget " + appWidgetId + " deleted");
        }

        public virtual void StartListening() => Listening = true;

        public virtual void StopListening() => Listening = false;

        protected virtual AppWidgetHostView OnCreateView(Context context, int appWidgetId, AppWidgetProviderInfo appWidget) => new AppWidgetHostView(context);

        protected virtual void OnProviderChanged(int appWidgetId, AppWidgetProviderInfo appWidget) { }

        public AppWidgetHostView CreateView(Context context, int appWidgetId, AppWidgetProviderInfo appWidget)
        {
            var view = OnCreateView(context, appWidgetId, appWidget);
            view.SetAppWidget(appWidgetId, appWidget);
            return view;
        }

        public void StartAppWidgetConfigureActivityForResult(Android.App.Activity activity, int appWidgetId, int intentFlags, int requestCode, Bundle options)
        {
            var info = AppWidgetManager.GetInstance(activity).GetAppWidgetInfo(appWidgetId);
            var intent = new Intent(AppWidgetManager.ActionAppwidgetConfigure).SetComponent(info?.Configure).PutExtra(AppWidgetManager.ExtraAppwidgetId, appWidgetId);
            activity.StartActivityForResult(intent, requestCode);
        }
    }

    /// <summary>The view of one widget: its label, since the provider's own views are not drawn here.</summary>
    public class AppWidgetHostView : FrameLayout
    {
        public AppWidgetHostView(Context context) : base(context) { }

        protected AppWidgetHostView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int AppWidgetId { get; private set; }

        public virtual AppWidgetProviderInfo AppWidgetInfo { get; private set; }

        protected virtual View ErrorView => new TextView(Context) { Text = "Problem loading widget" };

        public virtual void SetAppWidget(int appWidgetId, AppWidgetProviderInfo info)
        {
            AppWidgetId = appWidgetId;
            AppWidgetInfo = info;
            RemoveAllViews();
            AddView(info == null ? ErrorView : new TextView(Context) { Text = info.LoadLabel(null) });
        }
    }
}

namespace Android.Appwidget
{
    /// <summary>The device's widget ids and what they are bound to, kept in its system folder across restarts.</summary>
    internal sealed class WidgetRegistry
    {
        private static WidgetRegistry current;
        private string path;

        public Dictionary<int, string> Bound { get; set; } = new Dictionary<int, string>();

        public int NextId { get; set; } = 1;

        public static WidgetRegistry Current
        {
            get
            {
                string file = System.IO.Path.Combine(Device.Current.Root, "system", "appwidgets.json");
                if (current?.path != file)
                {
                    current = System.IO.File.Exists(file) ? System.Text.Json.JsonSerializer.Deserialize<WidgetRegistry>(System.IO.File.ReadAllText(file)) : new WidgetRegistry();
                    current.path = file;
                }
                return current;
            }
        }

        public void Save()
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, System.Text.Json.JsonSerializer.Serialize(this));
        }
    }
}

namespace Android.AppWidgets
{
    public class AppWidgetManager : Java.Lang.Object
    {
        public const string ActionAppwidgetPick = "android.appwidget.action.APPWIDGET_PICK";
    }
}

namespace Android
{
    public sealed class WidgetProviderState
    {
        public string Package { get; set; }

        public string Class { get; set; }

        public string Label { get; set; }

        public string Configure { get; set; }

        public int MinWidthDp { get; set; } = 110;

        public int MinHeightDp { get; set; } = 110;
    }
}
