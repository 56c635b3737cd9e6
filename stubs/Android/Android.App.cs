// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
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

namespace Android.App
{
    public partial class Activity : ContextThemeWrapper
    {
        protected Activity() { }
        public virtual IWindowManager WindowManager { get; set; }
        public virtual LayoutInflater LayoutInflater { get; set; }
        public virtual View CurrentFocus { get; set; }
        public virtual Window Window { get; set; }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnDestroy() { }
        protected virtual void OnPause() { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public T FindViewById<T>(int id) where T : View => default;
        public virtual ISharedPreferences GetPreferences(FileCreationMode mode) => default;
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => default;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => default;
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => default;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
        public virtual void Recreate() { }
        public virtual void SetContentView(int layoutResID) { }
        public virtual void StartActivityForResult(Intent intent, int requestCode) { }
        public virtual void StartIntentSenderForResult(IntentSender intent, int requestCode, Intent fillInIntent, ActivityFlags flagsMask, ActivityFlags flagsValues, int extraFlags, Bundle options) { }
        public void RequestPermissions(string[] permissions, int requestCode) { }
        public void RunOnUiThread(Action action) { }
    }
    public partial class ActivityAttribute : Attribute
    {
        public ActivityAttribute() { }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool MainLauncher { get; set; }
        public bool StateNotNeeded { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
    }
    public partial class ActivityManager : Java.Lang.Object
    {
        protected ActivityManager() { }
        public virtual void GetMemoryInfo(ActivityManager.MemoryInfo outInfo) { }
        public partial class MemoryInfo : Java.Lang.Object, IParcelable
        {
            public MemoryInfo() { }
            public bool LowMemory { get; set; }
            public long AvailMem { get; set; }
            public long TotalMem { get; set; }
        }
    }
    public partial class AlertDialog : Dialog
    {
        protected AlertDialog() { }
    }
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        protected Dialog() { }
        public Window Window { get; set; }
        public virtual void SetTitle(string title) { }
        public virtual void Show() { }
        public void SetDismissMessage(Message msg) { }
    }
    public partial class IntentFilterAttribute : Attribute
    {
        protected IntentFilterAttribute() { }
        public IntentFilterAttribute(string[] actions) { }
        public string[] Categories { get; set; }
    }
    public enum InterruptionFilter
    {
        All = 1,
        None = 3,
    }
    public partial class KeyguardManager : Java.Lang.Object
    {
        protected KeyguardManager() { }
        public virtual bool IsKeyguardSecure { get; set; }
        public virtual Intent CreateConfirmDeviceCredentialIntent(string title, string description) => default;
    }
    public partial class MetaDataAttribute : Attribute
    {
        protected MetaDataAttribute() { }
        public MetaDataAttribute(string name) { }
        public string Resource { get; set; }
    }
    public partial class Notification : Java.Lang.Object, IParcelable
    {
        protected Notification() { }
        public const string ExtraBigText = "android.bigText";
        public const string ExtraMediaSession = "android.mediaSession";
        public const string ExtraPicture = "android.picture";
        public const string ExtraProgress = "android.progress";
        public const string ExtraProgressIndeterminate = "android.progressIndeterminate";
        public const string ExtraProgressMax = "android.progressMax";
        public const string ExtraSubText = "android.subText";
        public const string ExtraText = "android.text";
        public const string ExtraTitle = "android.title";
        public Android.Graphics.Drawables.Icon SmallIcon { get; set; }
        public Bundle Extras { get; set; }
        public ICharSequence TickerText { get; set; }
        public Notification.Action[] Actions { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public RemoteViews ContentView { get; set; }
        public int Color { get; set; }
        public string Category { get; set; }
        public Android.Graphics.Drawables.Icon GetLargeIcon() => default;
        public partial class Action : Java.Lang.Object, IParcelable
        {
            protected Action() { }
            public ICharSequence Title { get; set; }
            public PendingIntent ActionIntent { get; set; }
            public virtual Android.Graphics.Drawables.Icon Icon { get; set; }
        }
    }
    public partial class NotificationManager : Java.Lang.Object
    {
        protected NotificationManager() { }
        public InterruptionFilter CurrentInterruptionFilter { get; set; }
        public bool IsNotificationPolicyAccessGranted { get; set; }
        public void SetInterruptionFilter(InterruptionFilter interruptionFilter) { }
    }
    public partial class PendingIntent : Java.Lang.Object, IParcelable
    {
        protected PendingIntent() { }
        public IntentSender IntentSender { get; set; }
        public void Send() { }
    }
    public partial class RecoverableSecurityException : SecurityException
    {
        protected RecoverableSecurityException() { }
        public RemoteAction UserAction { get; set; }
    }
    public partial class RemoteAction : Java.Lang.Object, IParcelable
    {
        protected RemoteAction() { }
        public PendingIntent ActionIntent { get; set; }
    }
    public enum Result
    {
        Ok = -1,
    }
    public abstract partial class Service : ContextWrapper
    {
        protected Service() { }
        public virtual void OnDestroy() { }
    }
    public partial class ServiceAttribute : Attribute
    {
        public ServiceAttribute() { }
        public string Label { get; set; }
        public string Permission { get; set; }
    }
    public partial class StatusBarManager : Java.Lang.Object
    {
        protected StatusBarManager() { }
    }
    public partial class WallpaperColors : Java.Lang.Object, IParcelable
    {
        protected WallpaperColors() { }
        public ColorObject PrimaryColor { get; set; }
    }
    public partial class WallpaperManager : Java.Lang.Object
    {
        protected WallpaperManager() { }
        public virtual Drawable Drawable { get; set; }
        public static WallpaperManager GetInstance(Context context) => default;
        public virtual WallpaperColors GetWallpaperColors(WallpaperManagerFlags which) => default;
        public virtual void SetBitmap(Bitmap bitmap) { }
        public virtual void SetStream(System.IO.Stream bitmapData) { }
    }
    public enum WallpaperManagerFlags
    {
        System = 1,
    }
}
