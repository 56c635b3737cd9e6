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

namespace Android.OS
{
    public partial class BaseBundle : Java.Lang.Object { }
    public partial class Build : Java.Lang.Object
    {
        protected Build() { }
        public partial class VERSION : Java.Lang.Object
        {
            protected VERSION() { }
            public static BuildVersionCodes SdkInt { get; set; }
        }
        public static partial class VersionCodes
        {
            public const int M = 23;
        }
    }
    public enum BuildVersionCodes
    {
        M = 23,
        Q = 29,
        R = 30,
    }
    public partial class Bundle : BaseBundle, IParcelable
    {
        protected Bundle() { }
        public Java.Lang.Object Get(string key) => default;
        public Java.Lang.Object GetParcelable(string key) => default;
        public bool GetBoolean(string key, bool defaultValue) => default;
        public int GetInt(string key, int defaultValue) => default;
    }
    public partial class Environment : Java.Lang.Object
    {
        protected Environment() { }
        public static Java.IO.File DataDirectory { get; set; }
        public static Java.IO.File ExternalStorageDirectory { get; set; }
        public static string DirectoryDocuments { get; set; }
        public static string DirectoryDownloads { get; set; }
        public static string ExternalStorageState { get; set; }
        public static string MediaMounted { get; set; }
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => default;
    }
    public partial class Handler : Java.Lang.Object
    {
        protected Handler() { }
        public Handler(Looper looper) { }
        public bool PostDelayed(Action action, long delayMillis) => default;
    }
    public partial interface IBinder : IJavaObject
    {
    }
    public partial interface IParcelable : IJavaObject
    {
    }
    public partial class LocaleList : Java.Lang.Object, IParcelable
    {
        protected LocaleList() { }
        public Java.Util.Locale Get(int index) => default;
    }
    public partial class Looper : Java.Lang.Object
    {
        protected Looper() { }
        public static Looper MainLooper { get; set; }
    }
    public partial class Process : Java.Lang.Object
    {
        protected Process() { }
        public static UserHandle MyUserHandle() => default;
    }
    public partial class StatFs : Java.Lang.Object
    {
        protected StatFs() { }
        public StatFs(string path) { }
        public virtual long AvailableBlocksLong { get; set; }
        public virtual long BlockCountLong { get; set; }
        public virtual long BlockSizeLong { get; set; }
    }
    public partial class StrictMode : Java.Lang.Object
    {
        protected StrictMode() { }
        public static void SetVmPolicy(StrictMode.VmPolicy policy) { }
        public partial class VmPolicy : Java.Lang.Object
        {
            protected VmPolicy() { }
            public partial class Builder : Java.Lang.Object
            {
                public Builder() { }
                public StrictMode.VmPolicy Build() => default;
            }
        }
    }
    public partial class UserHandle : Java.Lang.Object, IParcelable
    {
        protected UserHandle() { }
    }
    public partial class UserManager : Java.Lang.Object
    {
        protected UserManager() { }
        public virtual IList<UserHandle> UserProfiles { get; set; }
        public virtual long GetSerialNumberForUser(UserHandle user) => default;
    }
    public abstract partial class Vibrator : Java.Lang.Object
    {
        protected Vibrator() { }
        public virtual bool HasVibrator { get; set; }
    }
    public partial class Message : Java.Lang.Object { }
}
