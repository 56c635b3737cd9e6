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
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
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

namespace Android.Util
{
    public partial class AndroidException : Java.Lang.Exception { }
    public enum ComplexUnitType
    {
        Px = 0,
        Sp = 2,
    }
    public partial class DisplayMetrics : Java.Lang.Object
    {
        protected DisplayMetrics() { }
        public float Density { get; set; }
    }
    public partial interface IAttributeSet : IJavaObject
    {
    }
    public partial class Log : Java.Lang.Object
    {
        protected Log() { }
        public static int Debug(string tag, string format, params object[] args) => default;
        public static int Debug(string tag, string msg) => default;
        public static int Error(string tag, string msg) => default;
        public static int Info(string tag, string msg) => default;
    }
    public partial class Size : Java.Lang.Object
    {
        protected Size() { }
        public Size(int width, int height) { }
    }
    public partial class TypedValue : Java.Lang.Object
    {
        public TypedValue() { }
        public int Data { get; set; }
    }
}
