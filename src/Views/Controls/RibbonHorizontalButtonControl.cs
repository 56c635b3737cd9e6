/*
 * A horizontal variant of RibbonButtonControl. It overrides the layout it inflates and the lookups
 * for its icon and text views, placing them side by side. It also sets the button background and
 * starts unlatched.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JoanZapata.XamarinIconify.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class RibbonHorizontalButtonControl : RibbonButtonControl
    {
        #region Constructors

        /// <summary>
        /// There are no XML attributes here, so ReadAttributeValues is called only in the
        /// constructors that receive attrs.
        /// </summary>
        public RibbonHorizontalButtonControl(Context context) : base(context) { }
        public RibbonHorizontalButtonControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.ReadAttributeValues(attrs);
        }

        public RibbonHorizontalButtonControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.ReadAttributeValues(attrs);
        }

        protected RibbonHorizontalButtonControl(nint javaReference, JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Each access performs a fresh FindViewById, and the result is not cached.
        /// </summary>
        protected override IconTextView IconTextView => this.FindViewById<IconTextView>(Resource.Id.ribbonHorizontalButtonIconView);

        protected override TextView TextView => this.FindViewById<TextView>(Resource.Id.ribbonHorizontalButtonTextView);

        #endregion Properties

        /// <summary>
        /// Sets focusability, horizontal orientation, the shared button background and an unlatched
        /// state, in addition to inflating the horizontal layout.
        /// </summary>
        protected override void DrawViews(Context context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.control_horizontal_ribbon_button, this);
            this.Focusable = true;
            this.Orientation = Android.Widget.Orientation.Horizontal;
            this.SetBackgroundResource(Resource.Drawable.button_style);
            this.Latched = false;
        }
    }
}
