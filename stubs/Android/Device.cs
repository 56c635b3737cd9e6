// Stand-in for the Android device: its state (installed apps, storage, radios, sensors), its UI thread, its
// screen (the windows of the activity, dialogs and popups, as a text dump), the input it is given (taps, long
// presses, typing, keys, drags) and what the apps ask of it (started intents, toasts, shares), which it records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android
{
    /// <summary>An app installed on the device.</summary>
    public sealed class InstalledApp
    {
        public string Package { get; set; }

        /// <summary>The launcher activity's class; none for an app without one.</summary>
        public string Activity { get; set; }

        public string Label { get; set; }

        /// <summary>A PNG file for the app's icon; without one the icon is a flat colour.</summary>
        public string Icon { get; set; }

        public string Version { get; set; } = "1.0";

        public long InstallTime { get; set; }

        /// <summary>The app's res folder (values/, xml/, drawable/), e.g. an icon pack's appfilter.xml and images.</summary>
        public string ResourceFolder { get; set; }

        /// <summary>Intent actions and categories its activities answer (e.g. an icon pack's theme actions).</summary>
        public List<string> Actions { get; set; } = new List<string>();

        public bool Home { get; set; }

        [JsonIgnore]
        internal int IconColor => unchecked((int)(0xFF000000 | (uint)(Package ?? string.Empty).Aggregate(17, (hash, c) => hash * 31 + c) & 0x00FFFFFF));
    }

    public sealed class WifiNetworkState
    {
        public string Ssid { get; set; }

        public int Level { get; set; } = -60;

        public string Capabilities { get; set; } = "[WPA2-PSK-CCMP][ESS]";
    }

    /// <summary>What the device holds; the host reads it from device.json, a test sets it.</summary>
    public sealed class DeviceState
    {
        public List<InstalledApp> Apps { get; set; } = new List<InstalledApp>();

        public int ScreenWidth { get; set; } = 1080;

        public int ScreenHeight { get; set; } = 1920;

        public float Density { get; set; } = 2f;

        public int SdkInt { get; set; } = 30;

        public List<string> Locales { get; set; } = new List<string> { "en-US" };

        public bool Use24HourFormat { get; set; } = true;

        public bool NightMode { get; set; }

        public int BatteryLevel { get; set; } = 80;

        public bool Charging { get; set; }

        public bool PowerSaver { get; set; }

        public bool WifiEnabled { get; set; } = true;

        public string ConnectedSsid { get; set; }

        public List<WifiNetworkState> WifiNetworks { get; set; } = new List<WifiNetworkState>();

        public bool AirplaneMode { get; set; }

        public string Carrier { get; set; }

        public int SignalLevel { get; set; } = 3;

        public bool Roaming { get; set; }

        public Dictionary<string, int> Volumes { get; set; } = new Dictionary<string, int>();

        public int RingerMode { get; set; } = 2;

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public double? Altitude { get; set; }

        public int Brightness { get; set; } = 128;

        public bool AutoBrightness { get; set; }

        /// <summary>The screen turns with the device (accelerometer_rotation); off means rotation is locked.</summary>
        public bool AutoRotate { get; set; } = true;

        public bool Flashlight { get; set; }

        public bool DeviceLockSet { get; set; } = true;

        public int MemoryTotalMb { get; set; } = 4096;

        public int MemoryAvailableMb { get; set; } = 2048;

        public bool DoNotDisturb { get; set; }

        public bool NotificationPolicyAccess { get; set; }

        public bool NotificationAccess { get; set; }

        public List<string> ActiveAdmins { get; set; } = new List<string>();

        public List<string> GrantedPermissions { get; set; } = new List<string>();

        public List<string> Features { get; set; } = new List<string> { "android.hardware.bluetooth", "android.hardware.telephony", "android.hardware.camera.flash" };

        public List<WidgetProviderState> WidgetProviders { get; set; } = new List<WidgetProviderState>();

        public bool WidgetBindAllowed { get; set; }

        public List<CalendarState> Calendars { get; set; } = new List<CalendarState>();

        public List<CalendarEventState> CalendarEvents { get; set; } = new List<CalendarEventState>();
    }

    public sealed class Device
    {
        internal const int LongPressTimeout = 500;
        private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, WriteIndented = true };

        private readonly List<Window> windows = new List<Window>();
        private readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
        private readonly Dictionary<Type, Android.App.Service> services = new Dictionary<Type, Android.App.Service>();
        private readonly Dictionary<string, object> systemServices = new Dictionary<string, object>();
        private readonly HashSet<string> deniedPermissions = new HashSet<string>();
        private readonly HashSet<string> manifestPermissions = new HashSet<string>();
        /// <summary>The system's own screens, which the device plays; any other implicit intent needs an app that answers it.</summary>
        private static readonly HashSet<string> systemScreens = new HashSet<string>
        {
            Intent.ActionChooser, KeyguardManager.ActionConfirmDeviceCredential, Android.App.Admin.DevicePolicyManager.ActionAddDeviceAdmin,
            Android.Appwidget.AppWidgetManager.ActionAppwidgetBind, Intent.ActionUninstallPackage, "android.intent.action.DELETE",
        };
        private readonly Dictionary<string, string> platformClasses = new Dictionary<string, string> { ["android.app.StatusBarManager"] = "statusbar" };
        private Looper looper;
        private Activity activity;
        private Type activityType;
        private bool framePending;
        private DateTime lastUserAuthentication = DateTime.MinValue;

        private Device(string root, DeviceState state)
        {
            Root = Path.GetFullPath(root);
            State = state ?? new DeviceState();
            if (File.Exists(GrantsFile))
            {
                var kept = JsonSerializer.Deserialize<DeviceState>(File.ReadAllText(GrantsFile), jsonOptions);
                State.GrantedPermissions = State.GrantedPermissions.Union(kept.GrantedPermissions).ToList();
                State.ActiveAdmins = State.ActiveAdmins.Union(kept.ActiveAdmins).ToList();
            }
            Directory.CreateDirectory(StorageRoot);
            foreach (string standard in new[] { "DCIM", "Documents", "Download", "Movies", "Music", "Pictures" })
            {
                Directory.CreateDirectory(Path.Combine(StorageRoot, standard));
            }
            Directory.CreateDirectory(DataRoot);
            DisplayMetrics = new DisplayMetrics { Density = State.Density, ScaledDensity = State.Density, WidthPixels = State.ScreenWidth, HeightPixels = State.ScreenHeight };
        }

        /// <summary>The device the app runs on.</summary>
        public static Device Current { get; private set; }

        public DeviceState State { get; }

        /// <summary>The device's folder on this machine; the storage and the app's data live under it.</summary>
        public string Root { get; }

        public string StorageRoot => Path.Combine(Root, "sdcard");

        /// <summary>Where the system keeps the permissions the user granted and the active device admins across restarts.</summary>
        private string GrantsFile => Path.Combine(Root, "system", "grants.json");

        private void SaveGrants()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(GrantsFile));
            File.WriteAllText(GrantsFile, JsonSerializer.Serialize(new { State.GrantedPermissions, State.ActiveAdmins }, jsonOptions));
        }

        public string DataRoot => Path.Combine(Root, "data", PackageName);

        public string PackageName { get; private set; } = "com.TalmeRex.Launcher.WinX";

        public int SdkInt => State.SdkInt;

        public bool Landscape => State.ScreenWidth > State.ScreenHeight;

        public bool NightMode => State.NightMode;

        public bool Use24HourFormat => State.Use24HourFormat;

        public IList<Java.Util.Locale> Locales => State.Locales.Select(l => l.Split('-')).Select(p => new Java.Util.Locale(p[0], p.Length > 1 ? p[1] : string.Empty)).ToList();

        public int ScreenWidth => State.ScreenWidth;

        public int ScreenHeight => State.ScreenHeight;

        /// <summary>The screen's smallest width in dp, which picks the qualified resources (values-sw600dp on a tablet).</summary>
        public int SmallestWidthDp => (int)(Math.Min(State.ScreenWidth, State.ScreenHeight) / State.Density);

        public DisplayMetrics DisplayMetrics { get; }

        internal Resources AppResources { get; private set; }

        internal string ApplicationTheme { get; private set; }

        internal Context Application { get; private set; }

        internal PackageManager PackageManager { get; private set; }

        internal ContentResolver ContentResolver { get; set; }

        internal IWindowManager WindowManager { get; } = new WindowManagerImpl();

        internal InsetsController InsetsController { get; } = new InsetsController();

        internal View FocusedView { get; set; }

        internal bool SoftKeyboardShown { get; set; }

        /// <summary>What is in front: the launcher's activity class name, or the app or screen an intent opened.</summary>
        public string Foreground { get; private set; }

        public bool ScreenLocked { get; private set; }

        /// <summary>Everything the device did at the apps' request, in order.</summary>
        public List<string> Log { get; } = new List<string>();

        public List<Intent> StartedIntents { get; } = new List<Intent>();

        public List<string> Toasts { get; } = new List<string>();

        public List<string> OpenedUrls { get; } = new List<string>();

        public List<string> Shares { get; } = new List<string>();

        public List<Exception> Crashes { get; } = new List<Exception>();

        /// <summary>Activities started for a result that wait for their answer: the request and its intent.</summary>
        public List<(int requestCode, Intent intent)> PendingResults { get; } = new List<(int, Intent)>();

        #region Start

        /// <summary>A device whose folder is root, holding the given state (or one read from a device.json).</summary>
        public static Device Create(string root, DeviceState state = null)
        {
            Current?.Shutdown();
            Android.Service.Notification.NotificationListenerService.Reset();
            var device = new Device(root, state);
            Current = device;
            return device;
        }

        public static DeviceState LoadState(string jsonFile) => JsonSerializer.Deserialize<DeviceState>(File.ReadAllText(jsonFile), jsonOptions);

        /// <summary>Starts the app's activity as the home screen: a fresh process, OnCreate, OnStart, OnResume.</summary>
        public T Start<T>() where T : Activity
        {
            activityType = typeof(T);
            StartProcess(typeof(T).Assembly);
            var started = Ui(() =>
            {
                var a = (T)Activator.CreateInstance(typeof(T));
                a.Intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryHome);
                activity = a;
                Foreground = typeof(T).Name;
                windows.Add(new Window(a, a.Decor, 0, 0, false));
                a.Decor.DispatchAttached(true);
                a.PerformCreate(null);
                a.PerformStart();
                a.PerformResume();
                ScheduleFrame();
                return a;
            });
            WaitForIdle();
            return started;
        }

        /// <summary>The app's process: its resources, its static state reset, a new UI thread.</summary>
        private void StartProcess(Assembly app)
        {
            var designer = app.GetCustomAttribute<ResourceDesignerAttribute>();
            var resourceClass = designer == null ? null : app.GetType(designer.FullName);
            string appFolder = Path.GetDirectoryName(app.Location);
            AppResources = new Resources(new ResourceTable(Path.Combine(appFolder, "Resources"), resourceClass, 0x7f, SmallestWidthDp));
            ReadManifest(Path.Combine(appFolder, "Properties", "AndroidManifest.xml"));
            ResetStatics(app);
            AndroidEnvironment.Reset();
            SharedPreferences.CloseAll();
            Java.Security.KeyStore.Keys.Clear();
            PackageManager = new DevicePackageManager(this);
            Application = new ApplicationContext();
            if (!State.Apps.Any(a => a.Package == PackageName))
            {
                State.Apps.Add(new InstalledApp { Package = PackageName, Activity = PackageName + ".MainActivity", Label = AppResources.GetIdentifier("app_name", "string", PackageName) is int id && id != 0 ? AppResources.GetString(id) : PackageName, Home = true });
            }
            ContentResolver ??= new DeviceContentResolver(this);
            looper = Looper.StartMain("device UI");
            looper.UnhandledException = OnUnhandledException;
        }

        private void ReadManifest(string path)
        {
            manifestPermissions.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            var doc = System.Xml.Linq.XDocument.Load(path);
            XNamespaceHolder.Read(doc, this);
        }

        private static class XNamespaceHolder
        {
            public static void Read(System.Xml.Linq.XDocument doc, Device device)
            {
                System.Xml.Linq.XNamespace a = "http://schemas.android.com/apk/res/android";
                device.PackageName = (string)doc.Root.Attribute("package") ?? device.PackageName;
                foreach (var p in doc.Root.Elements("uses-permission"))
                {
                    device.manifestPermissions.Add((string)p.Attribute(a + "name"));
                }
                string theme = (string)doc.Root.Element("application")?.Attribute(a + "theme");
                device.ApplicationTheme = theme?.Replace("@style/", string.Empty);
            }
        }

        private static readonly Dictionary<Assembly, List<(FieldInfo field, object value)>> initialStatics = new Dictionary<Assembly, List<(FieldInfo, object)>>();

        /// <summary>
        /// A new process starts with the app's static fields as the code initialises them: their first values are
        /// kept when the app's first process starts and put back when another starts.
        /// </summary>
        private static void ResetStatics(Assembly app)
        {
            if (!initialStatics.TryGetValue(app, out var initial))
            {
                initial = new List<(FieldInfo, object)>();
                foreach (var type in app.GetTypes().Where(t => !t.ContainsGenericParameters))
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsLiteral && !field.IsInitOnly)
                        {
                            initial.Add((field, field.GetValue(null)));
                        }
                    }
                }
                initialStatics[app] = initial;
                return;
            }
            foreach (var (field, value) in initial)
            {
                field.SetValue(null, value);
            }
        }

        private void Shutdown()
        {
            looper?.Quit();
            if (Current == this)
            {
                Current = null;
            }
        }

        private sealed class ApplicationContext : ContextWrapper { }

        #endregion

        #region The UI thread

        /// <summary>Runs the function on the UI thread and gives its result.</summary>
        public T Ui<T>(Func<T> function) => looper.Send(function);

        public void Ui(Action action) => looper.Send<object>(() => { action(); return null; });

        /// <summary>Lets the UI thread finish its work (not work due later).</summary>
        public bool WaitForIdle(int timeoutMillis = 10000) => looper.WaitForIdle(60, timeoutMillis);

        /// <summary>Lets ms of time pass with the UI thread running.</summary>
        public void Wait(int ms)
        {
            System.Threading.Thread.Sleep(ms);
            WaitForIdle();
        }

        /// <summary>Waits until the condition (checked on the UI thread) holds; false when the timeout passed first.</summary>
        public bool WaitUntil(Func<bool> condition, int timeoutMillis = 10000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMillis);
            while (DateTime.UtcNow < deadline)
            {
                if (Ui(condition))
                {
                    return true;
                }
                System.Threading.Thread.Sleep(20);
            }
            return false;
        }

        private void OnUnhandledException(Exception e)
        {
            bool handled = false;
            try
            {
                handled = AndroidEnvironment.Raise(e);
            }
            catch (Exception) { }
            if (!handled)
            {
                Crashes.Add(e);
                Record("CRASH " + e.GetType().Name + ": " + e.Message);
                if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("WINX_LOG")))
                {
                    Console.Error.WriteLine(e);
                }
            }
        }

        internal void ScheduleFrame()
        {
            if (looper == null || framePending)
            {
                return;
            }
            framePending = true;
            looper.Enqueue(RunFrame, 16);
        }

        /// <summary>Measures, lays out and draws every window, as the device's display does each frame.</summary>
        private void RunFrame()
        {
            framePending = false;
            var canvas = new Android.Graphics.Canvas();
            foreach (var window in windows.ToList())
            {
                var root = window.Root;
                int w = window.WrapContent ? View.MeasureSpec.MakeMeasureSpec(ScreenWidth, View.MeasureSpec.AtMost) : View.MeasureSpec.MakeMeasureSpec(ScreenWidth, View.MeasureSpec.Exactly);
                int h = window.WrapContent ? View.MeasureSpec.MakeMeasureSpec(ScreenHeight, View.MeasureSpec.AtMost) : View.MeasureSpec.MakeMeasureSpec(ScreenHeight, View.MeasureSpec.Exactly);
                root.Measure(w, h);
                if (window.WrapContent && window.CenterOnScreen)
                {
                    root.WindowX = (ScreenWidth - root.MeasuredWidth) / 2;
                    root.WindowY = (ScreenHeight - root.MeasuredHeight) / 2;
                }
                root.Layout(0, 0, root.MeasuredWidth, root.MeasuredHeight);
                root.Draw(canvas);
            }
        }

        #endregion

        #region Windows

        private sealed class Window
        {
            public Window(object owner, WindowRootView root, int x, int y, bool wrapContent)
            {
                Owner = owner;
                Root = root;
                Root.WindowX = Math.Max(0, x);
                Root.WindowY = Math.Max(0, y);
                WrapContent = wrapContent;
                CenterOnScreen = x < 0 && y < 0;
            }

            public object Owner { get; }

            public WindowRootView Root { get; }

            public bool WrapContent { get; }

            public bool CenterOnScreen { get; }
        }

        /// <summary>Puts a dialog's or popup's content on the screen above the activity.</summary>
        internal void ShowWindow(object owner, View content, int x, int y, int width, int height, string title = null)
        {
            var context = content?.Context ?? Application;
            var root = new WindowRootView(context, title ?? owner.GetType().Name);
            if (content != null)
            {
                (content.Parent as ViewGroup)?.RemoveView(content);
                root.AddView(content, new FrameLayout.LayoutParams(width, height));
            }
            windows.Add(new Window(owner, root, x, y, true));
            root.DispatchAttached(true);
            Record("window shown " + root.Title);
            ScheduleFrame();
        }

        internal void CloseWindow(object owner)
        {
            var window = windows.FirstOrDefault(w => w.Owner == owner);
            if (window != null)
            {
                windows.Remove(window);
                window.Root.DispatchAttached(false);
                ScheduleFrame();
            }
        }

        internal IBinder WindowTokenOf(View view) => new WindowToken();

        private sealed class WindowToken : Java.Lang.Object, IBinder { }

        /// <summary>The windows on the screen, bottom first: the activity's (while it is in front), then dialogs and popups.</summary>
        private IEnumerable<Window> VisibleWindows => activity != null && Foreground != activity.GetType().Name ? Enumerable.Empty<Window>() : windows;

        #endregion

        #region Finding views

        /// <summary>The name of an id in the app's Resource.Id, or its number.</summary>
        public string IdName(int id) => AppResources != null && AppResources.Table.TryNameOf(id, out var name) && name.kind == "id" ? name.name : "0x" + id.ToString("x");

        /// <summary>
        /// A view on the screen by its id name, else by its text (exact, then contained); topmost window first.
        /// "scope/target" looks for the target only inside the view whose id name is scope; "target#n" is its n-th match.
        /// </summary>
        public View Find(string target) => Ui(() => FindOnUi(target));

        private View FindOnUi(string target, View scope = null, int skip = 0)
        {
            var nth = System.Text.RegularExpressions.Regex.Match(target, @"#(\d+)$");
            if (nth.Success && nth.Index > 0)
            {
                return FindOnUi(target.Substring(0, nth.Index), scope, int.Parse(nth.Groups[1].Value) - 1);
            }
            int slash = target.IndexOf('/');
            if (scope == null && slash > 0 && AppResources.GetIdentifier(target.Substring(0, slash), "id", PackageName) != 0
                && FindOnUi(target.Substring(0, slash)) is View inside)
            {
                return FindOnUi(target.Substring(slash + 1), inside, skip);
            }
            var shown = (scope != null ? Descendants(scope) : VisibleWindows.Reverse().SelectMany(w => Descendants(w.Root))).Where(v => v.IsShown).ToList();
            int id = AppResources.GetIdentifier(target, "id", PackageName);
            if (id != 0)
            {
                var byId = shown.Where(v => v.Id == id).Skip(skip).FirstOrDefault();
                if (byId != null)
                {
                    return byId;
                }
            }
            return shown.Where(v => string.Equals(TextOf(v), target, StringComparison.OrdinalIgnoreCase)).Skip(skip).FirstOrDefault()
                ?? shown.Where(v => TextOf(v)?.IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0).Skip(skip).FirstOrDefault()
                ?? shown.Where(v => string.Equals(v.TooltipText, target, StringComparison.OrdinalIgnoreCase)).Skip(skip).FirstOrDefault();
        }

        internal static IEnumerable<View> Descendants(View view)
        {
            yield return view;
            if (view is ViewGroup group)
            {
                foreach (var child in group.Children.ToList())
                {
                    foreach (var d in Descendants(child))
                    {
                        yield return d;
                    }
                }
            }
        }

        /// <summary>A view's text as the screen shows it, icon glyphs written as their {key}.</summary>
        internal static string TextOf(View view) => view switch
        {
            SearchView s => string.IsNullOrEmpty(s.Query) ? s.QueryHint : s.Query,
            TextView t => JoanZapata.XamarinIconify.Iconify.Describe(string.IsNullOrEmpty(t.Text) ? t.Hint : t.Text),
            _ => null,
        };

        #endregion

        #region Input

        private View Require(string target) => Find(target) ?? throw new ArgumentException("Nothing on the screen is called '" + target + "'.");

        /// <summary>Taps the view (by id name or text).</summary>
        public void Tap(string target) => Tap(Require(target));

        public void Tap(View view)
        {
            Ui(() =>
            {
                var (x, y) = Center(view);
                var gesture = new Gesture(this, view);
                gesture.Send(MotionEventActions.Down, x, y);
                gesture.Send(MotionEventActions.Up, x, y);
            });
            WaitForIdle();
        }

        /// <summary>Presses the view for longer than the long-press timeout.</summary>
        public void LongTap(string target) => LongTap(Require(target));

        public void LongTap(View view)
        {
            Gesture gesture = null;
            (int x, int y) center = default;
            Ui(() =>
            {
                center = Center(view);
                gesture = new Gesture(this, view);
                gesture.Send(MotionEventActions.Down, center.x, center.y);
            });
            Wait(LongPressTimeout + 300);
            Ui(() => gesture.Send(MotionEventActions.Up, center.x, center.y));
            WaitForIdle();
        }

        /// <summary>Presses the view, moves by (dx, dy) in steps and lets go.</summary>
        public void Drag(string target, int dx, int dy, int holdMillis = 0) => Drag(Require(target), dx, dy, holdMillis);

        public void Drag(View view, int dx, int dy, int holdMillis = 0)
        {
            Gesture gesture = null;
            (int x, int y) start = default;
            Ui(() =>
            {
                start = Center(view);
                gesture = new Gesture(this, view);
                gesture.Send(MotionEventActions.Down, start.x, start.y);
            });
            if (holdMillis > 0)
            {
                Wait(holdMillis);
            }
            const int steps = 8;
            for (int i = 1; i <= steps; i++)
            {
                int step = i;
                Ui(() => gesture.Send(MotionEventActions.Move, start.x + dx * step / steps, start.y + dy * step / steps));
                System.Threading.Thread.Sleep(10);
            }
            Ui(() => gesture.Send(MotionEventActions.Up, start.x + dx, start.y + dy));
            WaitForIdle();
        }

        private static (int x, int y) Center(View view)
        {
            var (x, y) = view.LocationOnScreen();
            return (x + view.Width / 2, y + view.Height / 2);
        }

        /// <summary>
        /// One touch gesture, delivered as Android does along the path from the window's root to the touched view:
        /// parents may intercept it, and what the touched view does not take goes back up to its parents.
        /// </summary>
        private sealed class Gesture
        {
            private readonly Device device;
            private readonly View target;
            private readonly List<View> path = new List<View>();
            private readonly long downTime = SystemClock.UptimeMillis();
            private View handler;

            public Gesture(Device device, View target)
            {
                this.device = device;
                this.target = target;
                for (View v = target; v != null; v = v.Parent as View)
                {
                    path.Insert(0, v);
                }
            }

            public void Send(MotionEventActions action, int x, int y)
            {
                var e = new MotionEvent(action, x, y, downTime);
                if (action == MotionEventActions.Down)
                {
                    handler = null;
                    foreach (var group in path.Take(path.Count - 1).OfType<ViewGroup>())
                    {
                        if (group.OnInterceptTouchEvent(e.For(group)))
                        {
                            handler = group;
                            break;
                        }
                    }
                    if (handler == null)
                    {
                        for (int i = path.Count - 1; i >= 0 && handler == null; i--)
                        {
                            if (path[i].DispatchTouchEvent(e.For(path[i])))
                            {
                                handler = path[i];
                            }
                        }
                    }
                    else
                    {
                        handler.DispatchTouchEvent(e.For(handler));
                    }
                    return;
                }
                if (handler == null)
                {
                    return;
                }
                int index = path.IndexOf(handler);
                // A view taken off the screen mid-gesture gets a cancel; the rest goes to the parent that lost it, as on Android.
                int kept = 0;
                while (kept < index && path[kept + 1].Parent == path[kept])
                {
                    kept++;
                }
                if (kept < index)
                {
                    handler.DispatchTouchEvent(new MotionEvent(MotionEventActions.Cancel, x, y, downTime).For(handler));
                    handler = path[kept];
                    index = kept;
                }
                foreach (var group in path.Take(index).OfType<ViewGroup>())
                {
                    if (!group.DisallowIntercept && group.OnInterceptTouchEvent(e.For(group)))
                    {
                        var cancel = new MotionEvent(MotionEventActions.Cancel, x, y, downTime);
                        handler.DispatchTouchEvent(cancel.For(handler));
                        handler = group;
                        break;
                    }
                }
                bool taken = handler.DispatchTouchEvent(e.For(handler));
                if (action == MotionEventActions.Up && handler is ListView list && taken)
                {
                    list.ClickRowOf(target);
                }
            }
        }

        /// <summary>Types text into the view (an EditText or a SearchView), which takes the focus.</summary>
        public void Type(string target, string text)
        {
            var view = Require(target);
            Ui(() =>
            {
                view.RequestFocus();
                SoftKeyboardShown = true;
                switch (view)
                {
                    case SearchView search: search.SetQuery(text, false); break;
                    case TextView edit: edit.Text = text; break;
                    case ViewGroup group when Descendants(group).OfType<SearchView>().FirstOrDefault() is SearchView inner:
                        inner.RequestFocus();
                        inner.SetQuery(text, false);
                        break;
                    default: throw new ArgumentException("'" + target + "' does not take text.");
                }
            });
            WaitForIdle();
        }

        /// <summary>Moves a seek bar to a value, as the user's finger does.</summary>
        public void Slide(string target, int value)
        {
            var view = Require(target) as SeekBar ?? throw new ArgumentException("'" + target + "' is not a seek bar.");
            Ui(() => view.UserSetProgress(value));
            WaitForIdle();
        }

        /// <summary>A key of a hardware keyboard: the focused text field takes Enter, otherwise the activity gets it.</summary>
        public void Key(Keycode code, bool ctrl = false)
        {
            Ui(() =>
            {
                if (code == Keycode.Enter && FocusedView is SearchView search)
                {
                    search.Submit();
                    return;
                }
                if (code == Keycode.Enter && FocusedView is EditText edit && edit.OnEditorAction(Android.Views.InputMethods.ImeAction.Done))
                {
                    return;
                }
                if (activity == null || !activity.Resumed)
                {
                    return;
                }
                if (ctrl)
                {
                    // A keyboard sends the Ctrl key itself around the key it modifies.
                    activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.CtrlLeft) { IsCtrlPressed = true });
                }
                activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, code) { IsCtrlPressed = ctrl });
                activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, code) { IsCtrlPressed = ctrl });
                if (ctrl)
                {
                    activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.CtrlLeft));
                }
            });
            WaitForIdle();
        }

        /// <summary>The Back key; on a screen started for a result (in front of the launcher) it closes it as cancelled.</summary>
        public void Back()
        {
            if (activity != null && Foreground != activity.GetType().Name && PendingResults.Count > 0)
            {
                AnswerActivity(PendingResults[^1].requestCode, Result.Canceled);
                return;
            }
            Key(Keycode.Back);
        }

        private View hovered;

        /// <summary>
        /// A mouse right-click on the view: the pointer moves onto it (a hover enter to the first view up from it that
        /// listens for hovers, a hover exit to the one before), then the button comes as Android hands it on: a Back
        /// key whose source is the mouse.
        /// </summary>
        public void RightClick(string target)
        {
            var view = Require(target);
            Ui(() =>
            {
                var (x, y) = Center(view);
                hovered?.DispatchHover(new MotionEvent(MotionEventActions.HoverExit, x, y, SystemClock.UptimeMillis()) { Source = InputSourceType.Mouse }.For(hovered));
                hovered = null;
                for (View v = view; v != null && hovered == null; v = v.Parent as View)
                {
                    hovered = v.DispatchHover(new MotionEvent(MotionEventActions.HoverEnter, x, y, SystemClock.UptimeMillis()) { Source = InputSourceType.Mouse }.For(v)) ? v : null;
                }
                if (activity != null && activity.Resumed)
                {
                    activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back) { Source = InputSourceType.Mouse });
                    activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back) { Source = InputSourceType.Mouse });
                }
            });
            WaitForIdle();
        }

        /// <summary>The Home button: the home activity comes to the front (paused and resumed if it already is).</summary>
        public void Home()
        {
            Ui(() =>
            {
                if (activity == null)
                {
                    return;
                }
                foreach (var window in windows.Where(w => w.Owner is PopupWindow).ToList())
                {
                    ((PopupWindow)window.Owner).Dismiss();
                }
                var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryHome);
                if (activity.Resumed)
                {
                    activity.PerformPause();
                    activity.PerformNewIntent(intent);
                    activity.PerformResume();
                }
                else
                {
                    BringLauncherToFront(intent);
                }
                ScheduleFrame();
            });
            WaitForIdle();
        }

        private void BringLauncherToFront(Intent intent)
        {
            Foreground = activity.GetType().Name;
            ConnectNotificationListeners();
            if (!activity.Started)
            {
                activity.PerformRestart();
                activity.PerformStart();
            }
            if (intent != null)
            {
                activity.PerformNewIntent(intent);
            }
            activity.PerformResume();
        }

        /// <summary>Turns the device to landscape or portrait.</summary>
        public void Rotate()
        {
            Ui(() =>
            {
                (State.ScreenWidth, State.ScreenHeight) = (State.ScreenHeight, State.ScreenWidth);
                DisplayMetrics.WidthPixels = State.ScreenWidth;
                DisplayMetrics.HeightPixels = State.ScreenHeight;
                ScheduleFrame();
            });
            WaitForIdle();
        }

        #endregion

        #region What the apps ask of the device

        public void Record(string what)
        {
            lock (Log)
            {
                Log.Add(what);
            }
        }

        internal void Toast(string text)
        {
            Toasts.Add(text);
            Record("toast " + text);
        }

        internal void LockScreen()
        {
            ScreenLocked = true;
            Record("screen locked");
        }

        internal void RemoveAdmin(ComponentName admin)
        {
            State.ActiveAdmins.Remove(admin.FlattenToString());
            SaveGrants();
            Record("device admin removed " + admin.FlattenToString());
        }

        internal bool UserAuthenticatedWithin(int seconds) => (DateTime.UtcNow - lastUserAuthentication).TotalSeconds <= seconds;

        internal bool HasPlatformClass(string className) => platformClasses.ContainsKey(className);

        internal InstalledApp FindApp(string packageName) => State.Apps.FirstOrDefault(a => a.Package == packageName);

        internal Java.Lang.Object GetSystemService(string name, Context context)
        {
            if (name == Context.LayoutInflaterService)
            {
                return LayoutInflater.From(context);
            }
            lock (systemServices)
            {
                if (!systemServices.TryGetValue(name, out object service))
                {
                    service = name switch
                    {
                        Context.ActivityService => new ActivityManager(),
                        Context.KeyguardService => new KeyguardManager(),
                        Context.NotificationService => new NotificationManager(),
                        Context.LauncherAppsService => new LauncherApps(),
                        Context.UserService => new UserManager(),
                        Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                        Context.DevicePolicyService => new Android.App.Admin.DevicePolicyManager(),
                        Context.WindowService => WindowManager,
                        "statusbar" => new StatusBarManager(),
                        _ => SystemServices.Create(name),
                    };
                    systemServices[name] = service;
                }
                return (Java.Lang.Object)service;
            }
        }

        internal Android.Content.PM.Permission CheckPermission(string permission) =>
            State.GrantedPermissions.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;

        internal bool PermissionDenied(string permission) => deniedPermissions.Contains(permission);

        /// <summary>
        /// The system's permission prompt: granted when the app's manifest declares the permission. While the prompt is
        /// on the screen the activity is paused; it gets the answer when the prompt closes, then is resumed.
        /// </summary>
        internal void RequestPermissions(Activity from, string[] permissions, int requestCode)
        {
            Record("permissions requested " + string.Join(",", permissions));
            bool prompt = from.Resumed && permissions.Any(p => manifestPermissions.Contains(p) && !State.GrantedPermissions.Contains(p));
            if (prompt)
            {
                looper.Enqueue(from.PerformPause, 0);
            }
            var results = permissions.Select(p =>
            {
                if (manifestPermissions.Contains(p))
                {
                    if (!State.GrantedPermissions.Contains(p))
                    {
                        State.GrantedPermissions.Add(p);
                        SaveGrants();
                    }
                    return Android.Content.PM.Permission.Granted;
                }
                deniedPermissions.Add(p);
                return Android.Content.PM.Permission.Denied;
            }).ToArray();
            looper.Enqueue(() =>
            {
                from.OnRequestPermissionsResult(requestCode, permissions, results);
                if (prompt && !from.Resumed)
                {
                    from.PerformResume();
                }
            }, 0);
        }

        /// <summary>
        /// Starts an activity: the device records the intent and opens what it names — an installed app, a web page,
        /// a system screen — which then is in front of the launcher. Some system screens answer at once (uninstall);
        /// the others that were started for a result wait for <see cref="AnswerActivity"/>.
        /// </summary>
        internal void StartActivity(Context from, Intent intent, int? requestCode)
        {
            if (intent == null)
            {
                throw new ArgumentNullException(nameof(intent));
            }
            var target = intent;
            if (intent.Action == Intent.ActionChooser && intent.GetParcelableExtra(Intent.ExtraIntent) is Intent shared)
            {
                target = shared;
                if (shared.Action?.StartsWith(Intent.ActionSend) == true)
                {
                    Shares.Add(DescribeShare(shared));
                    Record("share " + Shares[Shares.Count - 1]);
                }
            }
            if (target.Component != null && target.Component.PackageName != PackageName && FindApp(target.Component.PackageName) == null)
            {
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }
            if (intent.Component == null && !systemScreens.Contains(intent.Action) && PackageManager.ResolveActivity(intent, 0) == null)
            {
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }
            StartedIntents.Add(intent);
            Record("start " + intent);
            if (target.Component?.PackageName == PackageName)
            {
                return;
            }
            if (target.Action == Intent.ActionView && target.Data != null && (target.Data.Scheme == "http" || target.Data.Scheme == "https"))
            {
                OpenedUrls.Add(target.Data.ToString());
            }
            if (target.Action == Intent.ActionUninstallPackage || target.Action == "android.intent.action.DELETE")
            {
                string package = target.Data?.SchemeSpecificPart;
                if (package != null && FindApp(package) != null)
                {
                    Uninstall(package);
                    if (requestCode.HasValue && from is Activity a)
                    {
                        looper.Enqueue(() => a.PerformActivityResult(requestCode.Value, Result.Ok, null), 0);
                    }
                }
                return;
            }
            if (requestCode.HasValue)
            {
                PendingResults.Add((requestCode.Value, intent));
                Record("waits for result " + requestCode.Value);
            }
            LeaveLauncher(target.Component?.PackageName ?? target.Action ?? "activity");
        }

        private static string DescribeShare(Intent shared)
        {
            var extra = shared.GetExtra(Intent.ExtraText) ?? shared.GetExtra(Intent.ExtraStream);
            return (shared.Type ?? "*/*") + " " + (extra is System.Collections.IEnumerable list && !(extra is string) ? string.Join(",", list.Cast<object>()) : extra);
        }

        /// <summary>Another screen comes to the front: the launcher is paused and stopped.</summary>
        private void LeaveLauncher(string foreground)
        {
            Foreground = foreground;
            if (activity == null)
            {
                return;
            }
            looper.Enqueue(() =>
            {
                if (activity.Resumed)
                {
                    activity.PerformPause();
                }
                if (activity.Started && Foreground != activity.GetType().Name)
                {
                    activity.PerformStop();
                }
                ScheduleFrame();
            }, 0);
        }

        /// <summary>The screen started for a result is done: the launcher comes back and gets the answer. A device-admin screen answered Ok makes its admin active.</summary>
        public void AnswerActivity(int requestCode, Result result, Intent data = null)
        {
            Ui(() =>
            {
                if (!PendingResults.Any(p => p.requestCode == requestCode))
                {
                    throw new ArgumentException("Nothing waits for result " + requestCode + ".");
                }
                var answered = PendingResults.FirstOrDefault(p => p.requestCode == requestCode).intent;
                if (result == Result.Ok && answered?.Action == Android.App.Admin.DevicePolicyManager.ActionAddDeviceAdmin && answered.GetParcelableExtra(Android.App.Admin.DevicePolicyManager.ExtraDeviceAdmin) is ComponentName admin)
                {
                    State.ActiveAdmins.Add(admin.FlattenToString());
                    SaveGrants();
                    Record("device admin added " + admin.FlattenToString());
                }
                if (answered?.Action == Android.Appwidget.AppWidgetManager.ActionAppwidgetBind || answered?.Action == Android.Appwidget.AppWidgetManager.ActionAppwidgetConfigure)
                {
                    // The bind and configure screens hand back their widget id; allowing the bind lets the launcher bind widgets from then on.
                    data ??= answered;
                    State.WidgetBindAllowed |= result == Result.Ok && answered.Action == Android.Appwidget.AppWidgetManager.ActionAppwidgetBind;
                }
                PendingResults.RemoveAll(p => p.requestCode == requestCode);
                if (result == Result.Ok && answered.Action == Android.App.KeyguardManager.ActionConfirmDeviceCredential)
                {
                    lastUserAuthentication = DateTime.UtcNow;
                }
                if (activity != null && !activity.Resumed)
                {
                    Foreground = activity.GetType().Name;
                    if (!activity.Started)
                    {
                        activity.PerformRestart();
                        activity.PerformStart();
                    }
                    activity.PerformActivityResult(requestCode, result, data);
                    activity.PerformResume();
                }
                else
                {
                    activity?.PerformActivityResult(requestCode, result, data);
                }
                ScheduleFrame();
            });
            WaitForIdle();
        }

        internal void SendPendingIntent(PendingIntent pending)
        {
            Record("pending intent sent " + pending.Intent);
            StartedIntents.Add(pending.Intent);
            LeaveLauncher(pending.Intent.Component?.PackageName ?? pending.Intent.Action ?? "activity");
        }

        internal void Recreate(Activity old)
        {
            looper.Enqueue(() =>
            {
                Record("activity recreated");
                if (old.Resumed) old.PerformPause();
                if (old.Started) old.PerformStop();
                old.PerformDestroy();
                CloseWindow(old);
                old.Decor.DispatchAttached(false);
                var fresh = (Activity)Activator.CreateInstance(old.GetType());
                fresh.Intent = old.Intent;
                activity = fresh;
                windows.Insert(0, new Window(fresh, fresh.Decor, 0, 0, false));
                fresh.Decor.DispatchAttached(true);
                fresh.PerformCreate(null);
                fresh.PerformStart();
                fresh.PerformResume();
                ScheduleFrame();
            }, 0);
        }

        internal ComponentName StartService(Intent intent)
        {
            var type = LayoutInflater.FindType(intent.Component?.ClassName ?? string.Empty);
            if (type == null)
            {
                return null;
            }
            Record("service started " + type.Name);
            if (!services.TryGetValue(type, out var service))
            {
                service = (Android.App.Service)Activator.CreateInstance(type);
                services[type] = service;
                service.OnCreate();
                if (service is Android.Service.Notification.NotificationListenerService listener && State.NotificationAccess)
                {
                    listener.Connect();
                }
            }
            service.OnStartCommand(intent, StartCommandFlags.None, 1);
            return intent.Component;
        }

        /// <summary>The system binds the running notification listeners once the user has given access (on a settings screen).</summary>
        private void ConnectNotificationListeners()
        {
            foreach (var listener in services.Values.OfType<Android.Service.Notification.NotificationListenerService>().Where(l => State.NotificationAccess && !l.Connected))
            {
                listener.Connect();
            }
        }

        internal IEnumerable<Android.App.Service> Services => services.Values;

        internal Intent RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers)
            {
                receivers.Add((receiver, filter, context));
            }
            return null;
        }

        internal void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers)
            {
                if (receivers.RemoveAll(r => r.receiver == receiver) == 0)
                {
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
                }
            }
        }

        /// <summary>Delivers a broadcast to the registered receivers whose filter matches, on the UI thread.</summary>
        public void SendBroadcast(Intent intent)
        {
            List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> matching;
            lock (receivers)
            {
                matching = receivers.Where(r => r.filter.Matches(intent)).ToList();
            }
            Record("broadcast " + intent.Action);
            foreach (var r in matching)
            {
                looper.Enqueue(() => r.receiver.OnReceive(r.context, intent), 0);
            }
        }

        #endregion

        #region The host's and tests' commands of the device

        /// <summary>Installs an app and tells the receivers (PACKAGE_ADDED).</summary>
        public void Install(string package, string label, string activityName = null)
        {
            Ui(() =>
            {
                State.Apps.RemoveAll(a => a.Package == package);
                State.Apps.Add(new InstalledApp { Package = package, Label = label, Activity = activityName ?? package + ".MainActivity", InstallTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
                SendBroadcast(new Intent(Intent.ActionPackageAdded, Android.Net.Uri.Parse("package:" + package)));
            });
            WaitForIdle();
        }

        /// <summary>Removes an app and tells the receivers (PACKAGE_REMOVED).</summary>
        public void Uninstall(string package)
        {
            void Remove()
            {
                if (State.Apps.RemoveAll(a => a.Package == package) > 0)
                {
                    Record("uninstalled " + package);
                    SendBroadcast(new Intent(Intent.ActionPackageRemoved, Android.Net.Uri.Parse("package:" + package)));
                }
            }
            if (looper.IsCurrentThread)
            {
                Remove();
                return;
            }
            Ui(Remove);
            WaitForIdle();
        }

        /// <summary>
        /// Another app posts a notification; the notification listener (if connected) gets it. Each action is a button
        /// whose PendingIntent sends that action to the app.
        /// </summary>
        public void Notify(string package, string title, string text, params string[] actions)
        {
            Ui(() =>
            {
                var notification = new Notification { ContentIntent = new PendingIntent(PackageManager.GetLaunchIntentForPackage(package) ?? new Intent(Intent.ActionMain)) };
                notification.Actions = actions.Select(a => new Notification.Action(null, a, new PendingIntent(new Intent(a).SetPackage(package)))).ToArray();
                notification.Extras.PutString(Notification.ExtraTitle, title);
                notification.Extras.PutString(Notification.ExtraText, text);
                Record("notification posted by " + package);
                foreach (var listener in services.Values.OfType<Android.Service.Notification.NotificationListenerService>())
                {
                    listener.Post(new Android.Service.Notification.StatusBarNotification(package, notification));
                }
            });
            WaitForIdle();
        }

        /// <summary>Crashes the app as `adb shell am crash` does: an exception is thrown on its UI thread.</summary>
        public void Crash()
        {
            looper.Enqueue(() => throw new Java.Lang.RuntimeException("shell-induced crash"), 0);
            WaitForIdle();
        }

        /// <summary>The screen: each window's visible views, one a line, indented by depth.</summary>
        public string Screen() => Ui(() =>
        {
            var sb = new StringBuilder();
            if (activity == null || Foreground != activity.GetType().Name)
            {
                sb.AppendLine("[in front: " + Foreground + "]");
            }
            foreach (var window in VisibleWindows)
            {
                sb.AppendLine("[" + window.Root.Title + "]");
                Dump(window.Root, 1, sb);
            }
            return sb.ToString();
        });

        private void Dump(View view, int depth, StringBuilder sb)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            string text = TextOf(view);
            bool frameworkContainer = view is ViewGroup && view.GetType().Namespace?.StartsWith("Android") == true && !(view is AdapterView) && !(view is SearchView);
            bool named = AppResources.Table.TryNameOf(view.Id, out var idName) && idName.kind == "id";
            bool show = !(view is WindowRootView) && (named || !frameworkContainer || !string.IsNullOrEmpty(text));
            if (show)
            {
                sb.Append(new string(' ', depth * 2)).Append(view.GetType().Name);
                if (named)
                {
                    sb.Append(" #").Append(idName.name);
                }
                if (!string.IsNullOrEmpty(text))
                {
                    sb.Append(" \"").Append(text.Replace("\r", string.Empty).Replace("\n", "\\n")).Append('"');
                }
                if (view is CompoundButton c && c.Checked) sb.Append(" [checked]");
                if (!view.Enabled) sb.Append(" [disabled]");
                if (view.Selected) sb.Append(" [selected]");
                if (view is ProgressBar p && !p.Indeterminate) sb.Append(" [").Append(p.Progress).Append('/').Append(p.Max).Append(']');
                if (view is ImageView image && image.Drawable is Android.Graphics.Drawables.BitmapDrawable { Bitmap: { IsRecycled: false } bitmap }) sb.Append(" [image ").Append(bitmap.Width).Append('x').Append(bitmap.Height).Append(" #").Append((bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2) & 0xFFFFFF).ToString("X6")).Append(']');
                if (view is ListView list && list.FirstVisiblePosition > 0) sb.Append(" [scrolled to row ").Append(list.FirstVisiblePosition).Append(']');
                if (view.IsFocused) sb.Append(" [focused]");
                sb.AppendLine();
                depth++;
            }
            if (view is ViewGroup group)
            {
                var children = view is AndroidX.ViewPager.Widget.ViewPager pager ? pager.ShownChildren : group.Children;
                foreach (var child in children.ToList())
                {
                    Dump(child, depth, sb);
                }
            }
        }

        #endregion
    }

}

namespace Android.Content
{
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }
}
