// Stand-in for the AndroidX / Material bindings.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using AndroidX.Core.Content;
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Core.OS;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Palette.Graphics;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.AppBar;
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

namespace AndroidX.AppCompat.App
{
    public partial class AppCompatDialog : Android.App.Dialog { }
    public partial class AlertDialog : AppCompatDialog
    {
        protected AlertDialog() { }
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public Builder(Context context) { }
            public virtual AndroidX.AppCompat.App.AlertDialog Create() => default;
            public virtual AndroidX.AppCompat.App.AlertDialog.Builder SetCancelable(bool cancelable) => default;
            public virtual AndroidX.AppCompat.App.AlertDialog.Builder SetMessage(int messageId) => default;
            public virtual AndroidX.AppCompat.App.AlertDialog.Builder SetMessage(string message) => default;
            public virtual AndroidX.AppCompat.App.AlertDialog.Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => default;
            public virtual AndroidX.AppCompat.App.AlertDialog.Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => default;
            public virtual AndroidX.AppCompat.App.AlertDialog.Builder SetTitle(int titleId) => default;
        }
    }
    public partial class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity() { }
    }
    public partial class AppCompatDialogFragment : DialogFragment
    {
        public AppCompatDialogFragment() { }
    }
}
