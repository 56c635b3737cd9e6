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

namespace Android.Net.Wifi
{
    public partial class ScanResult : Java.Lang.Object, IParcelable
    {
        protected ScanResult() { }
        public int Level { get; set; }
        public string Capabilities { get; set; }
        public string Ssid { get; set; }
    }
    public partial class WifiInfo : Java.Lang.Object, IParcelable
    {
        protected WifiInfo() { }
        public virtual int Rssi { get; set; }
        public virtual string SSID { get; set; }
    }
    public partial class WifiManager : Java.Lang.Object
    {
        protected WifiManager() { }
        public const string ScanResultsAvailableAction = "android.net.wifi.SCAN_RESULTS";
        public virtual IList<ScanResult> ScanResults { get; set; }
        public virtual WifiInfo ConnectionInfo { get; set; }
        public virtual bool SetWifiEnabled(bool enabled) => default;
        public virtual bool StartScan() => default;
    }
}
