/*
 * A thumbnail that shows a solid colour swatch. Initialize(string) runs the base initialization,
 * keeps the colour string, paints the swatch layout with it and sizes the control as a square of
 * the device's palette size.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Graphics;
using Android.Views;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class ThumbnailColorControl : ThumbnailControl
    {

        public ThumbnailColorControl(Context context) : base(context)
        {
        }
        public ThumbnailColorControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        public ThumbnailColorControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
        protected ThumbnailColorControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }


        LinearLayout themeColorLayout;

        public string ThemeColor { get; private set; }

        public void Initialize(string color)
        {
            Initialize();
            ThemeColor = color;
            themeColorLayout = FindViewById<LinearLayout>(Resource.Id.color);
            // The string must be in a form Color.ParseColor accepts, such as #RRGGBB, or the parse
            // throws.
            themeColorLayout.SetBackgroundColor(Color.ParseColor(color));
            var controlSize = mainActivity.DeviceConstants.ThumbnailPalatteSize;
            // The same size is used for width and height, so each swatch is square.
            LayoutParameters = new LinearLayout.LayoutParams(controlSize, controlSize);

        }
    }
}
