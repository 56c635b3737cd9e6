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
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Java.Lang
{
    public partial class RuntimeException : Exception { }
    public partial class Throwable : System.Exception { }
    public partial class Class : Java.Lang.Object
    {
        protected Class() { }
        public Method GetMethod(string name, params Class[] parameterTypes) => default;
        public static Class ForName(string className) => default;
        public static Class FromType(Type type) => default;
    }
    public partial class Exception : Throwable
    {
        protected Exception() { }
    }
    public partial interface ICharSequence : IJavaObject
    {
        public int Length();
    }
    public partial class Object : IJavaObject, IDisposable
    {
        public Object() { }
        public T[] ToArray<T>() => default;
        public static Java.Lang.Object FromArray<T>(T[] value) => default;
        public void Dispose() { }
        public static explicit operator int(Java.Lang.Object value) => default;
        public static explicit operator string(Java.Lang.Object value) => default;
        public static implicit operator Java.Lang.Object(int value) => default;
        public static implicit operator Java.Lang.Object(string value) => default;
    }
    public partial class SecurityException : RuntimeException
    {
        protected SecurityException() { }
    }
    public partial class String : Java.Lang.Object, ICharSequence
    {
        protected String() { }
        public String(string value) { }
        public int Length() => default;
    }
}
