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
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Security.Keystore;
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

namespace Android.Service.Notification
{
    public abstract partial class NotificationListenerService : Android.App.Service
    {
        public NotificationListenerService() { }
        public virtual IBinder OnBind(Intent intent) => default;
        public virtual StatusBarNotification[] GetActiveNotifications() => default;
        public virtual void OnListenerConnected() { }
        public virtual void OnNotificationPosted(StatusBarNotification sbn) { }
        public virtual void OnNotificationRemoved(StatusBarNotification sbn) { }
        public void CancelAllNotifications() { }
        public void CancelNotifications(string[] keys) { }
    }
    public partial class StatusBarNotification : Java.Lang.Object, IParcelable
    {
        protected StatusBarNotification() { }
        public virtual Android.App.Notification Notification { get; set; }
        public virtual bool IsOngoing { get; set; }
        public virtual int UserId { get; set; }
        public virtual long PostTime { get; set; }
        public virtual string Key { get; set; }
        public virtual string PackageName { get; set; }
    }
}
