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
using Android.Content;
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

namespace Android.Content.PM
{
    public partial class ApplicationInfo : PackageItemInfo, IParcelable
    {
        protected ApplicationInfo() { }
        public string DataDir { get; set; }
    }
    public enum ConfigChanges
    {
        KeyboardHidden = 32,
        LayoutDirection = 8192,
        Navigation = 64,
        Orientation = 128,
        ScreenLayout = 256,
        ScreenSize = 1024,
        UiMode = 512,
    }
    public enum LaunchMode
    {
        SingleTask = 2,
    }
    public partial class LauncherActivityInfo : Java.Lang.Object
    {
        protected LauncherActivityInfo() { }
        public virtual ApplicationInfo ApplicationInfo { get; set; }
        public virtual string Label { get; set; }
        public virtual string Name { get; set; }
        public virtual Drawable GetBadgedIcon(int density) => default;
    }
    public partial class LauncherApps : Java.Lang.Object
    {
        protected LauncherApps() { }
        public virtual IList<LauncherActivityInfo> GetActivityList(string packageName, UserHandle user) => default;
        public virtual void StartMainActivity(ComponentName component, UserHandle user, Rect sourceBounds, Bundle opts) { }
    }
    public partial class PackageInfo : Java.Lang.Object
    {
        protected PackageInfo() { }
        public ApplicationInfo ApplicationInfo { get; set; }
        public string VersionName { get; set; }
    }
    public enum PackageInfoFlags
    {
    }
    public partial class PackageItemInfo : Java.Lang.Object
    {
        protected PackageItemInfo() { }
        public string PackageName { get; set; }
        public virtual Drawable LoadIcon(PackageManager pm) => default;
        public virtual string LoadLabel(PackageManager pm) => default;
    }
    public abstract partial class PackageManager : Java.Lang.Object
    {
        protected PackageManager() { }
        public const string FeatureBluetooth = "android.hardware.bluetooth";
        public const string FeatureCameraFlash = "android.hardware.camera.flash";
        public const string FeatureTelephony = "android.hardware.telephony";
        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => default;
        public virtual Intent GetLaunchIntentForPackage(string packageName) => default;
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => default;
        public virtual Resources GetResourcesForApplication(string packageName) => default;
        public virtual bool HasSystemFeature(string featureName) => default;
        public partial class NameNotFoundException : AndroidException
        {
            protected NameNotFoundException() { }
        }
    }
    public enum Permission
    {
        Granted = 0,
    }
    public partial class ResolveInfo : Java.Lang.Object
    {
        protected ResolveInfo() { }
        public ActivityInfo ActivityInfo { get; set; }
    }
    public partial class ActivityInfo : PackageItemInfo { }
}
