// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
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

namespace Android.Content
{
    public partial class ContextWrapper : Context { }
    public enum ActivityFlags
    {
        GrantPersistableUriPermission = 64,
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
        NewTask = 268435456,
        None = 0,
    }
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        public BroadcastReceiver() { }
        public virtual void OnReceive(Context context, Intent intent) { }
    }
    public partial class BroadcastReceiverAttribute : Attribute
    {
        public BroadcastReceiverAttribute() { }
        public string Permission { get; set; }
    }
    public partial class ComponentName : Java.Lang.Object, IParcelable
    {
        protected ComponentName() { }
        public ComponentName(Context pkg, Class cls) { }
        public ComponentName(string pkg, string cls) { }
        public string ClassName { get; set; }
        public string PackageName { get; set; }
        public string ShortClassName { get; set; }
        public static ComponentName UnflattenFromString(string str) => default;
    }
    public abstract partial class ContentResolver : Java.Lang.Object
    {
        protected ContentResolver() { }
        public Bitmap LoadThumbnail(Android.Net.Uri uri, Size size, Java.Lang.Object signal) => default;
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => default;
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => default;
        public int Delete(Android.Net.Uri url, string where, string[] selectionArgs) => default;
    }
    public partial class ContentUris : Java.Lang.Object
    {
        protected ContentUris() { }
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => default;
        public static Android.Net.Uri.Builder AppendId(Android.Net.Uri.Builder builder, long id) => default;
    }
    public abstract partial class Context : Java.Lang.Object
    {
        protected Context() { }
        public const string AudioService = "audio";
        public const string ConnectivityService = "connectivity";
        public const string DevicePolicyService = "device_policy";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LauncherAppsService = "launcherapps";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public const string UserService = "user";
        public const string VibratorService = "vibrator";
        public const string WifiService = "wifi";
        public virtual ContentResolver ContentResolver { get; set; }
        public virtual Context ApplicationContext { get; set; }
        public virtual PackageManager PackageManager { get; set; }
        public virtual Resources Resources { get; set; }
        public virtual Resources.Theme Theme { get; set; }
        public virtual string PackageName { get; set; }
        public Drawable GetDrawable(int id) => default;
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => default;
        public string GetString(int resId) => default;
        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission) => default;
        public virtual ComponentName StartService(Intent service) => default;
        public virtual Context CreatePackageContext(string packageName, PackageContextFlags flags) => default;
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => default;
        public virtual Java.Lang.Object GetSystemService(string name) => default;
        public virtual void SetTheme(int resid) { }
        public virtual void StartActivity(Intent intent) { }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) { }
    }
    public enum FileCreationMode
    {
        Private = 0,
    }
    public partial interface IDialogInterface : IJavaObject
    {
    }
    public partial interface ISharedPreferences : IJavaObject
    {
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues);
        public ISharedPreferencesEditor Edit();
        public string GetString(string key, string defValue);
    }
    public partial interface ISharedPreferencesEditor : IJavaObject
    {
        public ISharedPreferencesEditor PutString(string key, string value);
        public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        public ISharedPreferencesEditor Remove(string key);
        public bool Commit();
        public void Apply();
    }
    public partial class Intent : Java.Lang.Object, IParcelable
    {
        public Intent() { }
        public Intent(Context packageContext, Type type) { }
        public Intent(string action) { }
        public Intent(string action, Android.Net.Uri uri) { }
        public const string ActionBatteryLow = "android.intent.action.BATTERY_LOW";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionCreateShortcut = "android.intent.action.CREATE_SHORTCUT";
        public const string ActionInstallPackage = "android.intent.action.INSTALL_PACKAGE";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionPackageAdded = "android.intent.action.PACKAGE_ADDED";
        public const string ActionPackageChanged = "android.intent.action.PACKAGE_CHANGED";
        public const string ActionPackageRemoved = "android.intent.action.PACKAGE_REMOVED";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionPickActivity = "android.intent.action.PICK_ACTIVITY";
        public const string ActionPowerConnected = "android.intent.action.ACTION_POWER_CONNECTED";
        public const string ActionPowerDisconnected = "android.intent.action.ACTION_POWER_DISCONNECTED";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionUninstallPackage = "android.intent.action.UNINSTALL_PACKAGE";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraReturnResult = "android.intent.extra.RETURN_RESULT";
        public const string ExtraShortcutIcon = "android.intent.extra.shortcut.ICON";
        public const string ExtraShortcutIconResource = "android.intent.extra.shortcut.ICON_RESOURCE";
        public const string ExtraShortcutIntent = "android.intent.extra.shortcut.INTENT";
        public const string ExtraShortcutName = "android.intent.extra.shortcut.NAME";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public virtual Android.Net.Uri Data { get; set; }
        public virtual Bundle Extras { get; set; }
        public virtual ComponentName Component { get; set; }
        public virtual string Action { get; set; }
        public static Intent CreateChooser(Intent target, string title) => default;
        public static Intent ParseUri(string uri, IntentUriType flags) => default;
        public virtual ComponentName ResolveActivity(PackageManager pm) => default;
        public virtual Intent AddCategory(string category) => default;
        public virtual Intent PutExtra(string name, IParcelable value) => default;
        public virtual Intent PutExtra(string name, bool value) => default;
        public virtual Intent PutExtra(string name, int value) => default;
        public virtual Intent PutExtra(string name, string value) => default;
        public virtual Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => default;
        public virtual Intent SetComponent(ComponentName component) => default;
        public virtual Intent SetData(Android.Net.Uri data) => default;
        public virtual Intent SetDataAndTypeAndNormalize(Android.Net.Uri data, string type) => default;
        public virtual Intent SetFlags(ActivityFlags flags) => default;
        public virtual Intent SetType(string type) => default;
        public virtual Java.Lang.Object GetParcelableExtra(string name) => default;
        public virtual int GetIntExtra(string name, int defaultValue) => default;
        public virtual string GetStringExtra(string name) => default;
        public virtual string ToUri(IntentUriType flags) => default;
        public partial class ShortcutIconResource : Java.Lang.Object, IParcelable
        {
            protected ShortcutIconResource() { }
            public string PackageName { get; set; }
            public string ResourceName { get; set; }
        }
    }
    public partial class IntentFilter : Java.Lang.Object
    {
        public IntentFilter() { }
        public IntentFilter(string action) { }
        public void AddAction(string action) { }
        public void AddDataScheme(string scheme) { }
    }
    public partial class IntentSender : Java.Lang.Object
    {
        protected IntentSender() { }
    }
    public enum IntentUriType
    {
        None = 0,
    }
    public enum PackageContextFlags
    {
        IgnoreSecurity = 2,
    }
    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
