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
using Javax.Crypto;

namespace Java.Util
{
    public abstract partial class Calendar : Java.Lang.Object
    {
        protected Calendar() { }
        public static Calendar Instance { get; set; }
        public virtual long TimeInMillis { get; set; }
        public static Calendar GetInstance(Java.Util.Locale aLocale) => default;
        public static Calendar GetInstance(Java.Util.TimeZone zone) => default;
        public virtual int Get(CalendarField field) => default;
        public void Set(int year, int month, int date) { }
        public void Set(int year, int month, int date, int hourOfDay, int minute, int second) { }
    }
    public enum CalendarField
    {
        Month = 2,
        Year = 1,
    }
    public partial class Locale : Java.Lang.Object
    {
        protected Locale() { }
        public Locale(string language, string country) { }
        public string ToLanguageTag() => default;
    }
    public partial class Scanner : Java.Lang.Object
    {
        protected Scanner() { }
        public Scanner(Java.IO.File source) { }
        public bool HasNextLine { get; set; }
        public string NextLine() => default;
    }
    public abstract partial class TimeZone : Java.Lang.Object
    {
        protected TimeZone() { }
        public static Java.Util.TimeZone Default { get; set; }
    }
}
