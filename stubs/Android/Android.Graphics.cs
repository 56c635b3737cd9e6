// Stand-in for Mono.Android: android.graphics and its drawables — colours, and bitmaps that really hold pixels
// (decoded, drawn, scaled and encoded with SkiaSharp). Nothing is drawn to a screen.
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly uint argb;

        public Color(int argb) { this.argb = unchecked((uint)argb); }

        public Color(int r, int g, int b) : this(r, g, b, 255) { }

        public Color(int r, int g, int b, int a) { argb = (uint)(((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF)); }

        public byte A => (byte)(argb >> 24);

        public byte R => (byte)(argb >> 16);

        public byte G => (byte)(argb >> 8);

        public byte B => (byte)argb;

        public int ToArgb() => unchecked((int)argb);

        public static Color Aqua => new Color(unchecked((int)0xFF00FFFF));
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color DarkGray => new Color(unchecked((int)0xFF444444));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Transparent => new Color(0);
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color ParseColor(string colorString)
        {
            if (string.IsNullOrEmpty(colorString) || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
            {
                throw new Java.Lang.IllegalArgumentException("Unknown color");
            }
            uint v = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new Color(unchecked((int)(colorString.Length == 7 ? v | 0xFF000000 : v)));
        }

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;

        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;

        public static int GetBlueComponent(int color) => color & 0xFF;

        public static implicit operator int(Color color) => color.ToArgb();

        public override string ToString() => "#" + argb.ToString("X8");
    }

    public class ColorObject : Java.Lang.Object
    {
        private readonly int argb;

        private ColorObject(int argb) { this.argb = argb; }

        public static ColorObject ValueOf(int color) => new ColorObject(color);

        public float Red() => Color.GetRedComponent(argb) / 255f;

        public float Green() => Color.GetGreenComponent(argb) / 255f;

        public float Blue() => Color.GetBlueComponent(argb) / 255f;
    }

    public class Point : Java.Lang.Object, Android.OS.IParcelable
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public override string ToString() => "Point(" + X + ", " + Y + ")";
    }

    public class Rect : Java.Lang.Object, Android.OS.IParcelable
    {
        public Rect() { }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }

    /// <summary>A bitmap with real pixels.</summary>
    public sealed class Bitmap : Java.Lang.Object, Android.OS.IParcelable
    {
        internal Bitmap(SKBitmap skia) { Skia = skia; }

        internal SKBitmap Skia { get; private set; }

        public int Width => Skia.Width;

        public int Height => Skia.Height;

        public bool IsRecycled => Skia == null;

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(new SKBitmap(Math.Max(1, width), Math.Max(1, height), SKColorType.Rgba8888, SKAlphaType.Premul));

        internal static Bitmap CreateBitmap(int width, int height, Config config, int color)
        {
            var bitmap = CreateBitmap(width, height, config);
            bitmap.Skia.Erase(new SKColor(unchecked((uint)color)));
            return bitmap;
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new Bitmap(src.Skia.Resize(new SKImageInfo(Math.Max(1, dstWidth), Math.Max(1, dstHeight), SKColorType.Rgba8888, SKAlphaType.Premul), new SKSamplingOptions(filter ? SKFilterMode.Linear : SKFilterMode.Nearest)));

        public int GetPixel(int x, int y) => unchecked((int)(uint)Skia.GetPixel(x, y));

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using var image = SKImage.FromBitmap(Skia);
            using var data = image.Encode(format.Skia, quality);
            data.SaveTo(stream);
            return true;
        }

        public void Recycle() { }

        public sealed class CompressFormat : Java.Lang.Object
        {
            private CompressFormat(SKEncodedImageFormat skia) { Skia = skia; }

            internal SKEncodedImageFormat Skia { get; }

            public static CompressFormat Png { get; } = new CompressFormat(SKEncodedImageFormat.Png);

            public static CompressFormat Jpeg { get; } = new CompressFormat(SKEncodedImageFormat.Jpeg);
        }

        public sealed class Config : Java.Lang.Object
        {
            private Config() { }

            public static Config Argb8888 { get; } = new Config();
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
        }

        private static Bitmap Decode(SKBitmap skia) => skia == null ? null : new Bitmap(skia);

        public static Bitmap DecodeStream(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            return Decode(SKBitmap.Decode(copy));
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Decode(SKBitmap.Decode(new MemoryStream(data, offset, length)));

        public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? Decode(SKBitmap.Decode(pathName)) : null;

        public static Task<Bitmap> DecodeFileAsync(string pathName) => Task.Run(() => DecodeFile(pathName));

        public static Bitmap DecodeResource(Resources res, int id) => (res.GetDrawable(id) as Android.Graphics.Drawables.BitmapDrawable)?.Bitmap;
    }

    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix Skia = SKMatrix.Identity;

        public virtual void Reset() => Skia = SKMatrix.Identity;

        public virtual bool PostScale(float sx, float sy)
        {
            Skia = Skia.PostConcat(SKMatrix.CreateScale(sx, sy));
            return true;
        }

        public virtual bool PostTranslate(float dx, float dy)
        {
            Skia = Skia.PostConcat(SKMatrix.CreateTranslation(dx, dy));
            return true;
        }
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }

        public Paint(PaintFlags flags) { AntiAlias = flags.HasFlag(PaintFlags.AntiAlias); }

        public bool AntiAlias { get; set; }

        public Color Color { get; set; } = Color.Black;

        internal Xfermode Xfermode { get; private set; }

        internal ColorFilter ColorFilter { get; set; }

        public virtual Xfermode SetXfermode(Xfermode xfermode) => Xfermode = xfermode;

        internal SKPaint ToSkia() => new SKPaint
        {
            IsAntialias = AntiAlias,
            Color = new SKColor(unchecked((uint)Color.ToArgb())),
            BlendMode = (Xfermode as PorterDuffXfermode)?.Mode.Blend ?? SKBlendMode.SrcOver,
            ColorFilter = (ColorFilter as PorterDuffColorFilter)?.ToSkia(),
        };
    }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            private Mode(SKBlendMode blend) { Blend = blend; }

            internal SKBlendMode Blend { get; }

            public static Mode SrcIn { get; } = new Mode(SKBlendMode.SrcIn);

            public static Mode DstOut { get; } = new Mode(SKBlendMode.DstOut);
        }
    }

    public class ColorFilter : Java.Lang.Object { }

    public class PorterDuffColorFilter : ColorFilter
    {
        private readonly Color color;
        private readonly PorterDuff.Mode mode;

        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            this.color = color;
            this.mode = mode;
        }

        internal SKColorFilter ToSkia() => SKColorFilter.CreateBlendMode(new SKColor(unchecked((uint)color.ToArgb())), mode.Blend);
    }

    public class Xfermode : Java.Lang.Object { }

    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode) { Mode = mode; }

        internal PorterDuff.Mode Mode { get; }
    }

    /// <summary>Drawing on a bitmap; a canvas without one (the screen's) draws nothing.</summary>
    public class Canvas : Java.Lang.Object
    {
        private readonly Bitmap bitmap;
        private readonly SKCanvas skia;

        internal Canvas() { }

        public Canvas(Bitmap bitmap)
        {
            this.bitmap = bitmap;
            skia = new SKCanvas(bitmap.Skia);
        }

        internal SKCanvas Skia => skia;

        public virtual int Width => bitmap?.Width ?? 0;

        public virtual int Height => bitmap?.Height ?? 0;

        public virtual void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            using var p = paint?.ToSkia();
            skia?.DrawBitmap(bitmap.Skia, left, top, p);
            skia?.Flush();
        }

        public virtual void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
            if (skia == null)
            {
                return;
            }
            using var p = paint?.ToSkia();
            skia.Save();
            skia.Concat(matrix.Skia);
            skia.DrawBitmap(bitmap.Skia, 0, 0, p);
            skia.Restore();
            skia.Flush();
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
            using var p = paint?.ToSkia();
            skia?.DrawBitmap(bitmap.Skia, src == null ? new SKRect(0, 0, bitmap.Width, bitmap.Height) : new SKRect(src.Left, src.Top, src.Right, src.Bottom), new SKRect(dst.Left, dst.Top, dst.Right, dst.Bottom), p);
            skia?.Flush();
        }

        public void DrawColor(Color color)
        {
            skia?.Clear(new SKColor(unchecked((uint)color.ToArgb())));
            skia?.Flush();
        }

        internal void FillRect(Rect rect, int color)
        {
            using var paint = new SKPaint { Color = new SKColor(unchecked((uint)color)) };
            skia?.DrawRect(new SKRect(rect.Left, rect.Top, rect.Right, rect.Bottom), paint);
            skia?.Flush();
        }
    }
}

namespace Android.Content.Res
{
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        internal Rect Bounds { get; } = new Rect();

        internal ColorFilter ColorFilter { get; private set; }

        public virtual Drawable Current => this;

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public virtual Drawable Mutate() => this;

        public virtual void SetBounds(int left, int top, int right, int bottom)
        {
            Bounds.Left = left;
            Bounds.Top = top;
            Bounds.Right = right;
            Bounds.Bottom = bottom;
        }

        public virtual void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

        public virtual void Draw(Canvas canvas) { }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }

        public virtual Color Color { get; set; }

        public override void Draw(Canvas canvas) => canvas.FillRect(Bounds, Color.ToArgb());
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }

        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;

        public override void Draw(Canvas canvas)
        {
            if (Bitmap != null)
            {
                canvas.DrawBitmap(Bitmap, null, Bounds, new Paint { ColorFilter = ColorFilter });
            }
        }
    }

    /// <summary>A &lt;shape&gt;: a fill colour, corner radius and stroke.</summary>
    public class GradientDrawable : Drawable
    {
        public int FillColor { get; private set; }

        public float CornerRadius { get; private set; }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }

        public virtual void SetColor(int argb) => FillColor = argb;

        public virtual void SetCornerRadius(float radius) => CornerRadius = radius;

        public virtual void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public override Drawable Mutate()
        {
            var copy = new GradientDrawable { FillColor = FillColor, CornerRadius = CornerRadius, StrokeWidth = StrokeWidth, StrokeColor = StrokeColor };
            copy.SetBounds(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom);
            return copy;
        }

        public override void Draw(Canvas canvas) => canvas.FillRect(Bounds, FillColor);
    }

    public class DrawableContainer : Drawable { }

    public class StateListDrawable : DrawableContainer { }

    /// <summary>An app icon made of layers; here one layer, drawn as its bitmap.</summary>
    public class AdaptiveIconDrawable : Drawable
    {
        private readonly Bitmap bitmap;

        internal AdaptiveIconDrawable(Bitmap bitmap) { this.bitmap = bitmap; }

        public override int IntrinsicWidth => bitmap.Width;

        public override int IntrinsicHeight => bitmap.Height;

        public override void Draw(Canvas canvas) => canvas.DrawBitmap(bitmap, null, Bounds, null);
    }

    /// <summary>An icon of a notification: a bitmap, drawn as one.</summary>
    public class Icon : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly Bitmap bitmap;

        private Icon(Bitmap bitmap) { this.bitmap = bitmap; }

        public Drawable LoadDrawable(Context context) => new BitmapDrawable(bitmap);
    }
}
