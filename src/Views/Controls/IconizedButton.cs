/*
 * Turns RibbonHorizontalButtonControl into a borderless icon-and-text button inflated from
 * widget_iconized_button. It fills in the base class's hooks: the icon and text views, a corner
 * radius that follows the launcher's legacy mode, a fixed outline color, and a background color
 * that ignores the latch state. Setting Enabled switches both views between the normal text color
 * and the dull contrast color.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using JoanZapata.XamarinIconify.Widget;
using System;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class IconizedButton : RibbonHorizontalButtonControl
    {
        /// <summary>
        /// Both views are looked up on every access, so they stay null until DrawViews has inflated
        /// the layout.
        /// </summary>
        protected override IconTextView IconTextView => FindViewById<IconTextView>(Resource.Id.widgetIconizedButtonIconColumnIconField);
        protected override TextView TextView => FindViewById<TextView>(Resource.Id.widgetIconizedButtonTextColumnTextField);

        public IconizedButton(Context context) : base(context)
        {
        }

        public IconizedButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ReadAttributeValues(attrs);
        }

        public IconizedButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            ReadAttributeValues(attrs);
        }

        protected IconizedButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        protected override int GetBoundaryRadius()
        {
            // Reads the static activity instance rather than this view's context. Legacy Windows
            // 10 mode gives radius 0.
            MainActivity mainActivity = MainActivity.MainActivityInstance;
            return mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.NarrowRadius;
        }
        protected override Android.Graphics.Color? GetOutlineColor()
        {
            return ThemeUtilities.OutlineColor1;
        }
        protected override Android.Graphics.Color BackGroundColorToSet(bool latched)
        {
            // The latched argument is ignored, so latched and unlatched buttons share the
            // unpressed color.
            return ThemeUtilities.UnpressedButtonColor;
        }
        protected override void DrawViews(Context context)
        {
            var layoutInflator = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            layoutInflator.Inflate(Resource.Layout.widget_iconized_button, this);

            Focusable = true;
            Clickable = true;
            Orientation = Orientation.Horizontal;
            SetBackgroundResource(Resource.Drawable.borderless_button);
            Latched = false;
        }

        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Both views are recolored on every set, even when the value does not change, and
                // the colors are set before the base state is updated.
                Android.Graphics.Color color = value ? ThemeUtilities.MyTextColor : ThemeUtilities.MyDullTextContrastColor;
                TextView.SetTextColor(color);
                IconTextView.SetTextColor(color);
                base.Enabled = value;
            }
        }
    }
}
