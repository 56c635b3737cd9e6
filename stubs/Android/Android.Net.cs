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

namespace Android.Net
{
    public partial class ConnectivityManager : Java.Lang.Object
    {
        protected ConnectivityManager() { }
        public virtual Network ActiveNetwork { get; set; }
        public virtual NetworkInfo ActiveNetworkInfo { get; set; }
        public virtual NetworkCapabilities GetNetworkCapabilities(Network network) => default;
    }
    public enum ConnectivityType
    {
        Wifi = 1,
    }
    public partial class Network : Java.Lang.Object, IParcelable
    {
        protected Network() { }
    }
    public partial class NetworkCapabilities : Java.Lang.Object, IParcelable
    {
        protected NetworkCapabilities() { }
        public bool HasTransport(TransportType transportType) => default;
    }
    public partial class NetworkInfo : Java.Lang.Object, IParcelable
    {
        protected NetworkInfo() { }
        public virtual ConnectivityType Type { get; set; }
    }
    public enum TransportType
    {
        Wifi = 1,
    }
    public abstract partial class Uri : Java.Lang.Object, IParcelable
    {
        protected Uri() { }
        public virtual string SchemeSpecificPart { get; set; }
        public static Android.Net.Uri FromFile(Java.IO.File file) => default;
        public static Android.Net.Uri Parse(string uriString) => default;
        public virtual Android.Net.Uri.Builder BuildUpon() => default;
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public Android.Net.Uri Build() => default;
            public Android.Net.Uri.Builder AppendPath(string newSegment) => default;
        }
    }
}
