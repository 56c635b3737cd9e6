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
using Android.Service.Notification;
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

namespace Android.Telephony
{
    public enum CallState
    {
        Idle = 0,
        Offhook = 2,
        Ringing = 1,
    }
    public partial class PhoneStateListener : Java.Lang.Object
    {
        public PhoneStateListener() { }
        public virtual void OnCallStateChanged(CallState state, string phoneNumber) { }
        public virtual void OnServiceStateChanged(ServiceState serviceState) { }
        public virtual void OnSignalStrengthsChanged(SignalStrength signalStrength) { }
    }
    public enum PhoneStateListenerFlags
    {
        CallState = 32,
        DataConnectionState = 64,
        ServiceState = 1,
        SignalStrengths = 256,
    }
    public partial class ServiceState : Java.Lang.Object, IParcelable
    {
        protected ServiceState() { }
        public virtual bool Roaming { get; set; }
    }
    public partial class SignalStrength : Java.Lang.Object, IParcelable
    {
        protected SignalStrength() { }
        public virtual int Level { get; set; }
    }
    public partial class TelephonyManager : Java.Lang.Object
    {
        protected TelephonyManager() { }
        public virtual string NetworkOperatorName { get; set; }
        public virtual void Listen(PhoneStateListener listener, PhoneStateListenerFlags events) { }
    }
}
