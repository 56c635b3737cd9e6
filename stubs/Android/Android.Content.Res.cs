// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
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

namespace Android.Content.Res
{
    public partial class Configuration : Java.Lang.Object
    {
        protected Configuration() { }
        public Android.Content.Res.Orientation Orientation { get; set; }
        public Java.Util.Locale Locale { get; set; }
        public LocaleList Locales { get; set; }
        public UiMode UiMode { get; set; }
    }
    public enum Orientation
    {
        Landscape = 2,
        Portrait = 1,
    }
    public partial class Resources : Java.Lang.Object
    {
        protected Resources() { }
        public virtual Configuration Configuration { get; set; }
        public virtual DisplayMetrics DisplayMetrics { get; set; }
        public virtual Drawable GetDrawable(int id) => default;
        public virtual XmlReader GetXml(int id) => default;
        public virtual bool GetBoolean(int id) => default;
        public virtual float GetDimension(int id) => default;
        public virtual int GetIdentifier(string name, string defType, string defPackage) => default;
        public virtual int GetInteger(int id) => default;
        public virtual string GetString(int id) => default;
        public virtual string[] GetTextArray(int id) => default;
        public partial class Theme : Java.Lang.Object
        {
            protected Theme() { }
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) => default;
        }
    }
    public partial class TypedArray : Java.Lang.Object
    {
        protected TypedArray() { }
        public virtual Color GetColor(int index, Color defValue) => default;
        public virtual bool GetBoolean(int index, bool defValue) => default;
        public virtual float GetDimension(int index, float defValue) => default;
        public virtual string GetString(int index) => default;
        public virtual void Recycle() { }
    }
    public enum UiMode
    {
        NightYes = 32,
    }
}
