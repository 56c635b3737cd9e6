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

namespace Android.Graphics
{
    public partial class ColorFilter : Java.Lang.Object { }
    public partial class Xfermode : Java.Lang.Object { }
    public partial class Bitmap : Java.Lang.Object, IParcelable
    {
        protected Bitmap() { }
        public int Height { get; set; }
        public int Width { get; set; }
        public bool Compress(Bitmap.CompressFormat format, int quality, System.IO.Stream stream) => default;
        public static Bitmap CreateBitmap(int width, int height, Bitmap.Config config) => default;
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => default;
        public void Recycle() { }
        public partial class CompressFormat : Java.Lang.Object
        {
            protected CompressFormat() { }
            public static Bitmap.CompressFormat Png { get; set; }
        }
        public partial class Config : Java.Lang.Object
        {
            protected Config() { }
            public static Bitmap.Config Argb8888 { get; set; }
        }
    }
    public partial class BitmapFactory : Java.Lang.Object
    {
        protected BitmapFactory() { }
        public partial class Options : Java.Lang.Object { }
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => default;
        public static Bitmap DecodeResource(Resources res, int id) => default;
        public static Bitmap DecodeStream(System.IO.Stream stream) => default;
        public static System.Threading.Tasks.Task<Bitmap> DecodeFileAsync(string pathName) => default;
    }
    public partial class Canvas : Java.Lang.Object
    {
        protected Canvas() { }
        public Canvas(Bitmap bitmap) { }
        public virtual int Height { get; set; }
        public virtual int Width { get; set; }
        public virtual void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) { }
        public virtual void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
    }
    public partial struct Color
    {
        public Color(int argb) { }
        public byte A { get; set; }
        public byte B { get; set; }
        public byte G { get; set; }
        public byte R { get; set; }
        public static Color Aqua { get; set; }
        public static Color Black { get; set; }
        public static Color DarkGray { get; set; }
        public static Color Gray { get; set; }
        public static Color Red { get; set; }
        public static Color Transparent { get; set; }
        public static Color White { get; set; }
        public static Color ParseColor(string colorString) => default;
        public static Color Rgb(int red, int green, int blue) => default;
        public static int GetBlueComponent(int color) => default;
        public static int GetGreenComponent(int color) => default;
        public static int GetRedComponent(int color) => default;
        public static implicit operator int(Color color) => default;
    }
    public partial class ColorObject : Java.Lang.Object
    {
        protected ColorObject() { }
        public float Blue() => default;
        public float Green() => default;
        public float Red() => default;
    }
    public partial class Matrix : Java.Lang.Object
    {
        public Matrix() { }
        public virtual bool PostScale(float sx, float sy) => default;
        public virtual bool PostTranslate(float dx, float dy) => default;
        public virtual void Reset() { }
    }
    public partial class Paint : Java.Lang.Object
    {
        protected Paint() { }
        public Paint(PaintFlags flags) { }
        public bool AntiAlias { get; set; }
        public virtual Xfermode SetXfermode(Xfermode xfermode) => default;
    }
    public enum PaintFlags
    {
        FilterBitmap = 2,
    }
    public partial class Point : Java.Lang.Object, IParcelable
    {
        protected Point() { }
        public Point(int x, int y) { }
        public int X { get; set; }
        public int Y { get; set; }
    }
    public partial class PorterDuff : Java.Lang.Object
    {
        protected PorterDuff() { }
        public partial class Mode : Java.Lang.Object
        {
            protected Mode() { }
            public static PorterDuff.Mode DstOut { get; set; }
            public static PorterDuff.Mode SrcIn { get; set; }
        }
    }
    public partial class PorterDuffColorFilter : ColorFilter
    {
        protected PorterDuffColorFilter() { }
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { }
    }
    public partial class PorterDuffXfermode : Xfermode
    {
        protected PorterDuffXfermode() { }
        public PorterDuffXfermode(PorterDuff.Mode mode) { }
    }
    public partial class Rect : Java.Lang.Object, IParcelable
    {
        public Rect() { }
        public int Bottom { get; set; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
    }
}
