// Stand-in for Mono.Android: android.app — the activity and its lifecycle as the device runs it, dialogs,
// services, notifications, pending intents and the app-level system managers.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Activity : ContextThemeWrapper
    {
        private WindowRootView decor;
        private FrameLayout content;
        private Window window;

        public Activity() { }

        internal bool Created { get; private set; }

        internal bool Started { get; private set; }

        internal bool Resumed { get; private set; }

        internal WindowRootView Decor
        {
            get
            {
                if (decor == null)
                {
                    decor = new WindowRootView(this, GetType().Name);
                    content = new FrameLayout(this) { Id = Android.Resource.Id.Content };
                    decor.AddView(content, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                }
                return decor;
            }
        }

        public virtual Window Window => window ??= new PhoneWindow(Decor);

        public virtual IWindowManager WindowManager => Device.Current.WindowManager;

        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public virtual View CurrentFocus => Device.Current.FocusedView;

        public Intent Intent { get; set; }

        public bool IsDestroyed { get; private set; }

        public virtual void SetContentView(int layoutResID)
        {
            var root = Decor;
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, content, true);
            root.RequestLayout();
        }

        public T FindViewById<T>(int id) where T : View => Decor.FindViewById<T>(id);

        public View FindViewById(int id) => Decor.FindViewById(id);

        public virtual ISharedPreferences GetPreferences(FileCreationMode mode) => GetSharedPreferences(GetType().Name, mode);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                Looper.MainLooper.Enqueue(action, 0);
            }
        }

        #region Lifecycle

        protected virtual void OnCreate(Bundle savedInstanceState) => Created = true;

        protected virtual void OnStart() => Started = true;

        protected virtual void OnRestart() { }

        protected virtual void OnResume() => Resumed = true;

        protected virtual void OnPause() => Resumed = false;

        protected virtual void OnStop() => Started = false;

        protected virtual void OnDestroy() => IsDestroyed = true;

        protected virtual void OnNewIntent(Intent intent) { }

        protected virtual void OnSaveInstanceState(Bundle outState) { }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        public virtual void OnBackPressed() { }

        internal void PerformCreate(Bundle state) => OnCreate(state);

        internal void PerformStart() => OnStart();

        internal void PerformRestart() => OnRestart();

        internal void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();

        internal void PerformStop() => OnStop();

        internal void PerformDestroy() => OnDestroy();

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);

        internal void PerformRestoreInstanceState(Bundle state) => OnRestoreInstanceState(state);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        #endregion

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }
            return false;
        }

        public virtual bool DispatchKeyEvent(KeyEvent e) => e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);

        public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.Current.StartActivity(this, intent, requestCode);

        public virtual void StartIntentSenderForResult(IntentSender intent, int requestCode, Intent fillInIntent, ActivityFlags flagsMask, ActivityFlags flagsValues, int extraFlags, Bundle options) =>
            Device.Current.StartActivity(this, intent.Intent, requestCode);

        public void RequestPermissions(string[] permissions, int requestCode) => Device.Current.RequestPermissions(this, permissions, requestCode);

        public virtual bool ShouldShowRequestPermissionRationale(string permission) => Device.Current.PermissionDenied(permission);

        public virtual void Recreate() => Device.Current.Recreate(this);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool MainLauncher { get; set; }
        public bool StateNotNeeded { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }

        public string[] Actions { get; }

        public string[] Categories { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Label { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }

        public string Name { get; }

        public string Resource { get; set; }
    }

    public class ActivityManager : Java.Lang.Object
    {
        public virtual void GetMemoryInfo(MemoryInfo outInfo)
        {
            var state = Device.Current.State;
            outInfo.TotalMem = state.MemoryTotalMb * 1024L * 1024L;
            outInfo.AvailMem = state.MemoryAvailableMb * 1024L * 1024L;
            outInfo.LowMemory = state.MemoryAvailableMb < state.MemoryTotalMb / 10;
        }

        public class MemoryInfo : Java.Lang.Object, IParcelable
        {
            public bool LowMemory { get; set; }

            public long AvailMem { get; set; }

            public long TotalMem { get; set; }
        }
    }

    /// <summary>A dialog window; shown, it is on the device's screen above the activity.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly Context context;
        private View content;
        private Window window;
        private string title;

        public Dialog(Context context) { this.context = context; }

        public Window Window => window ??= new DialogWindow(this);

        public bool IsShowing { get; private set; }

        public event EventHandler DismissEvent;

        public virtual void SetTitle(string title) => this.title = title;

        internal string Title => title;

        public void SetContentView(View view) => content = view;

        internal virtual View ContentView => content;

        public void SetCancelable(bool flag) => Cancelable = flag;

        internal bool Cancelable { get; private set; } = true;

        public void SetDismissMessage(Message msg) { }

        public virtual void Show()
        {
            if (!IsShowing)
            {
                IsShowing = true;
                Device.Current.ShowWindow(this, ContentView, -1, -1, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, title);
            }
        }

        public virtual void Dismiss()
        {
            if (IsShowing)
            {
                IsShowing = false;
                Device.Current.CloseWindow(this);
                DismissEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        private sealed class DialogWindow : Window
        {
            private readonly Dialog dialog;

            public DialogWindow(Dialog dialog) { this.dialog = dialog; }

            public override View DecorView => dialog.ContentView;
        }
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }
    }

    public enum InterruptionFilter
    {
        All = 1,
        None = 3,
    }

    public class KeyguardManager : Java.Lang.Object
    {
        public const string ActionConfirmDeviceCredential = "android.app.action.CONFIRM_DEVICE_CREDENTIAL";

        public virtual bool IsKeyguardSecure => Device.Current.State.DeviceLockSet;

        public virtual Intent CreateConfirmDeviceCredentialIntent(string title, string description) =>
            IsKeyguardSecure ? new Intent(ActionConfirmDeviceCredential).PutExtra("android.app.extra.TITLE", title).PutExtra("android.app.extra.DESCRIPTION", description) : null;
    }

    public class Notification : Java.Lang.Object, IParcelable
    {
        public const string ExtraBigText = "android.bigText";
        public const string ExtraMediaSession = "android.mediaSession";
        public const string ExtraPicture = "android.picture";
        public const string ExtraProgress = "android.progress";
        public const string ExtraProgressIndeterminate = "android.progressIndeterminate";
        public const string ExtraProgressMax = "android.progressMax";
        public const string ExtraSubText = "android.subText";
        public const string ExtraText = "android.text";
        public const string ExtraTitle = "android.title";

        public Notification() { }

        public Android.Graphics.Drawables.Icon SmallIcon { get; set; }

        public Android.Graphics.Drawables.Icon LargeIcon { get; set; }

        public Bundle Extras { get; set; } = new Bundle();

        public ICharSequence TickerText { get; set; }

        public Action[] Actions { get; set; }

        public PendingIntent ContentIntent { get; set; }

        public RemoteViews ContentView { get; set; }

        public int Color { get; set; }

        public string Category { get; set; }

        public Android.Graphics.Drawables.Icon GetLargeIcon() => LargeIcon;

        public class Action : Java.Lang.Object, IParcelable
        {
            public Action(Android.Graphics.Drawables.Icon icon, string title, PendingIntent intent)
            {
                Icon = icon;
                Title = new Java.Lang.String(title);
                ActionIntent = intent;
            }

            public ICharSequence Title { get; set; }

            public PendingIntent ActionIntent { get; set; }

            public virtual Android.Graphics.Drawables.Icon Icon { get; }
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        public InterruptionFilter CurrentInterruptionFilter => Device.Current.State.DoNotDisturb ? InterruptionFilter.None : InterruptionFilter.All;

        public bool IsNotificationPolicyAccessGranted => Device.Current.State.NotificationPolicyAccess;

        public void SetInterruptionFilter(InterruptionFilter interruptionFilter)
        {
            if (!IsNotificationPolicyAccessGranted)
            {
                throw new SecurityException("Notification policy access denied");
            }
            Device.Current.State.DoNotDisturb = interruptionFilter == InterruptionFilter.None;
            Device.Current.Record("interruption filter " + interruptionFilter);
        }
    }

    /// <summary>An intent another app gave to be sent later; the device records the send.</summary>
    public sealed class PendingIntent : Java.Lang.Object, IParcelable
    {
        internal PendingIntent(Intent intent) { Intent = intent; }

        internal Intent Intent { get; }

        public IntentSender IntentSender => new IntentSender(Intent);

        public void Send() => Device.Current.SendPendingIntent(this);
    }

    public sealed class RecoverableSecurityException : SecurityException
    {
        public RecoverableSecurityException(string message, RemoteAction userAction) : base(message) { UserAction = userAction; }

        public RemoteAction UserAction { get; }
    }

    public sealed class RemoteAction : Java.Lang.Object, IParcelable
    {
        public PendingIntent ActionIntent { get; }
    }

    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate() { }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public virtual void OnDestroy() { }
    }

    public enum StartCommandResult
    {
        Sticky = 1,
    }

    [Flags]
    public enum StartCommandFlags
    {
        None = 0,
    }

    public class StatusBarManager : Java.Lang.Object { }

    public sealed class WallpaperColors : Java.Lang.Object, IParcelable
    {
        internal WallpaperColors(ColorObject primary) { PrimaryColor = primary; }

        public ColorObject PrimaryColor { get; }
    }

    public enum WallpaperManagerFlags
    {
        System = 1,
    }

    /// <summary>The device's wallpaper: an image kept in the device's data folder.</summary>
    public class WallpaperManager : Java.Lang.Object
    {
        public static WallpaperManager GetInstance(Context context) => new WallpaperManager();

        private static string FilePath => Path.Combine(Device.Current.Root, "system", "wallpaper.png");

        public virtual Drawable Drawable
        {
            get
            {
                if (!File.Exists(FilePath))
                {
                    return new ColorDrawable(Android.Graphics.Color.Black);
                }
                using var stream = File.OpenRead(FilePath);
                return new BitmapDrawable(Device.Current.AppResources, BitmapFactory.DecodeStream(stream));
            }
        }

        public virtual void SetBitmap(Bitmap bitmap)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var stream = File.Create(FilePath))
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
            }
            Device.Current.Record("wallpaper set " + bitmap.Width + "x" + bitmap.Height);
        }

        public virtual void SetStream(Stream bitmapData) => SetBitmap(BitmapFactory.DecodeStream(bitmapData));

        public virtual WallpaperColors GetWallpaperColors(WallpaperManagerFlags which)
        {
            if (!(Drawable is BitmapDrawable bitmap))
            {
                return null;
            }
            var swatch = AndroidX.Palette.Graphics.Palette.From(bitmap.Bitmap).Generate().DominantSwatch;
            return swatch == null ? null : new WallpaperColors(ColorObject.ValueOf(swatch.Rgb));
        }
    }
}

namespace Android.App.Admin
{
    public class DeviceAdminReceiver : BroadcastReceiver
    {
        public virtual void OnEnabled(Context context, Intent intent) { }

        public virtual void OnDisabled(Context context, Intent intent) { }
    }

    /// <summary>Device administration: the admin the user enabled may lock the screen.</summary>
    public class DevicePolicyManager : Java.Lang.Object
    {
        public const string ActionAddDeviceAdmin = "android.app.action.ADD_DEVICE_ADMIN";
        public const string ExtraAddExplanation = "android.app.extra.ADD_EXPLANATION";
        public const string ExtraDeviceAdmin = "android.app.extra.DEVICE_ADMIN";

        public virtual bool IsAdminActive(ComponentName admin) => admin != null && Device.Current.State.ActiveAdmins.Contains(admin.FlattenToString());

        public virtual void LockNow()
        {
            if (Device.Current.State.ActiveAdmins.Count == 0)
            {
                throw new SecurityException("No active admin owned by uid");
            }
            Device.Current.LockScreen();
        }

        public virtual void RemoveActiveAdmin(ComponentName admin) => Device.Current.RemoveAdmin(admin);
    }
}

namespace Android
{
    public sealed class Manifest : Java.Lang.Object
    {
        public sealed class Permission : Java.Lang.Object
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessNotificationPolicy = "android.permission.ACCESS_NOTIFICATION_POLICY";
            public const string BindDeviceAdmin = "android.permission.BIND_DEVICE_ADMIN";
            public const string CallPhone = "android.permission.CALL_PHONE";
            public const string Camera = "android.permission.CAMERA";
            public const string ReadCalendar = "android.permission.READ_CALENDAR";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    /// <summary>The framework's own resource ids.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 0x01020002;
        }
    }
}
