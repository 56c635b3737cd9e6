// Stand-in for Mono.Android: android.util — display metrics of the device's screen, the log, small value types.
using System;

namespace Android.Util
{
    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException(string message) : base(message) { }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }

        public float ScaledDensity { get; set; }

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }

    public interface IAttributeSet : Android.Runtime.IJavaObject { }

    /// <summary>The device log; written to standard error when the setting WINX_LOG is set.</summary>
    public class Log : Java.Lang.Object
    {
        private static int Write(string level, string tag, string msg)
        {
            if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("WINX_LOG")))
            {
                Console.Error.WriteLine(level + "/" + tag + ": " + msg);
            }
            return 0;
        }

        public static int Debug(string tag, string msg) => Write("D", tag, msg);

        public static int Debug(string tag, string format, params object[] args) => Write("D", tag, args.Length == 0 ? format : string.Format(format, args));

        public static int Info(string tag, string msg) => Write("I", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);
    }

    public class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }
    }
}

namespace Android.Text.Format
{
    public class DateFormat : Java.Lang.Object
    {
        public static bool Is24HourFormat(Android.Content.Context context) => Device.Current.Use24HourFormat;
    }
}
