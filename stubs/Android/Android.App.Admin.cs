// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android;
using Android.App;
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

namespace Android.App.Admin
{
    public partial class DeviceAdminReceiver : BroadcastReceiver
    {
        public DeviceAdminReceiver() { }
        public virtual void OnDisabled(Context context, Intent intent) { }
        public virtual void OnEnabled(Context context, Intent intent) { }
    }
    public partial class DevicePolicyManager : Java.Lang.Object
    {
        protected DevicePolicyManager() { }
        public const string ActionAddDeviceAdmin = "android.app.action.ADD_DEVICE_ADMIN";
        public const string ExtraAddExplanation = "android.app.extra.ADD_EXPLANATION";
        public const string ExtraDeviceAdmin = "android.app.extra.DEVICE_ADMIN";
        public virtual bool IsAdminActive(ComponentName admin) => default;
        public virtual void LockNow() { }
        public virtual void RemoveActiveAdmin(ComponentName admin) { }
    }
}
