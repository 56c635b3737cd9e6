// Stand-in for Play Core in-app review.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Com.Google.Android.Play.Core.Review;
using Com.Google.Android.Play.Core.Review.Testing;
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
using Java.Util;
using Javax.Crypto;

namespace Com.Google.Android.Play.Core.Tasks
{
    public partial interface IOnCompleteListener : IJavaObject
    {
        public void OnComplete(Com.Google.Android.Play.Core.Tasks.Task task);
    }
    public abstract partial class Task : Java.Lang.Object
    {
        protected Task() { }
        public virtual bool IsSuccessful { get; set; }
        public virtual Com.Google.Android.Play.Core.Tasks.Task AddOnCompleteListener(IOnCompleteListener listener) => default;
        public virtual Java.Lang.Object GetResult(Class exceptionType) => default;
    }
}
