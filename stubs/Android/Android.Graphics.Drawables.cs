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

namespace Android.Graphics.Drawables
{
    public partial class DrawableContainer : Drawable { }
    public partial class AdaptiveIconDrawable : Drawable
    {
        protected AdaptiveIconDrawable() { }
    }
    public partial class BitmapDrawable : Drawable
    {
        protected BitmapDrawable() { }
        public BitmapDrawable(Resources res, Bitmap bitmap) { }
        public Bitmap Bitmap { get; set; }
    }
    public partial class ColorDrawable : Drawable
    {
        protected ColorDrawable() { }
        public virtual Color Color { get; set; }
    }
    public abstract partial class Drawable : Java.Lang.Object
    {
        protected Drawable() { }
        public virtual Drawable Current { get; set; }
        public virtual int IntrinsicHeight { get; set; }
        public virtual int IntrinsicWidth { get; set; }
        public virtual Drawable Mutate() => default;
        public virtual void Draw(Canvas canvas) { }
        public virtual void SetBounds(int left, int top, int right, int bottom) { }
        public virtual void SetColorFilter(ColorFilter colorFilter) { }
    }
    public partial class GradientDrawable : Drawable
    {
        protected GradientDrawable() { }
        public virtual void SetColor(int argb) { }
        public virtual void SetCornerRadius(float radius) { }
        public virtual void SetStroke(int width, Color color) { }
    }
    public partial class Icon : Java.Lang.Object, IParcelable
    {
        protected Icon() { }
        public Drawable LoadDrawable(Context context) => default;
    }
    public partial class StateListDrawable : DrawableContainer
    {
        protected StateListDrawable() { }
    }
}
