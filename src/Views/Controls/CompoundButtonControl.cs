/*
 * Builds a rounded, latchable button from the widget_compound_button layout, with an icon and a
 * label. The constructors inflate the layout and reset the latch. ReadAttributeValues stores the
 * XML values for icon, text and text size, and OnFinishInflate applies them. Latched and
 * SetBackgroundColor recolor the root view, and EditMode dims the text and shows a drag indicator.
 * While the view is attached to a window, the corner radius follows the launcher style through the
 * LauncherStyleChanged subscription.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using JoanZapata.XamarinIconify.Widget;
using System;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class CompoundButtonControl : LinearLayout
    {
        /// <summary>
        /// Raw attribute values are held between the constructor and OnFinishInflate. A missing
        /// text size stays at -1 and is ignored.
        /// </summary>
        string buttonTextValueFromAttr;
        float buttonTextSizeValueFromAttr;
        string buttonIconValueFromAttr;
        bool latched = false;
        bool editMode = false;
        /// <summary>
        /// This is taken from the constructor context, so the control can only be created with a
        /// MainActivity as its context.
        /// </summary>
        MainActivity mainActivity;
        Android.Graphics.Color backgroundColor;
        public CompoundButtonControl(Context context) : base(context)
        {
            DrawViews(context);
        }

        /// <summary>
        /// Attributes are read after DrawViews so the layout exists, but they are applied later in
        /// OnFinishInflate.
        /// </summary>
        public CompoundButtonControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        public CompoundButtonControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        /// <summary>
        /// The Xamarin runtime uses this constructor to wrap an existing Java peer. It inflates
        /// nothing and leaves every field at its default.
        /// </summary>
        protected CompoundButtonControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string ButtonIcon
        {
            set
            {
                ((TextView)FindViewById<IconTextView>(Resource.Id.CompoundButtonControlIconTextView)).Text = value;
            }
        }

        public Android.Graphics.Color BackgroundColor => backgroundColor;

        /// <summary>
        /// Looked up on each access; this is the view that gets the rounded background and the
        /// radius.
        /// </summary>
        public LinearLayout Root => FindViewById<LinearLayout>(Resource.Id.CompoundButtonControlRoot);


        public string ButtonText
        {
            set
            {
                FindViewById<TextView>(Resource.Id.CompoundButtonControlTextView).Text = value;
            }
        }
        public bool EditMode
        {
            get
            {
                return editMode;
            }
            set
            {
                editMode = value;
                // Edit mode shows the drag indicator and dims both the label and the icon. Leaving
                // edit mode restores the normal text color.
                FindViewById<IconTextView>(Resource.Id.compoundButtonControlDragIndicator).Visibility = editMode ? Android.Views.ViewStates.Visible: Android.Views.ViewStates.Gone;
                var color = editMode ? ThemeUtilities.MyDullTextColor : ThemeUtilities.MyTextColor;
                FindViewById<TextView>(Resource.Id.CompoundButtonControlTextView).SetTextColor(color);
                ((TextView)FindViewById<IconTextView>(Resource.Id.CompoundButtonControlIconTextView)).SetTextColor(color);
            }
        }
        public bool Latched
        {
            get
            {
                return latched;
            }
            set
            {
                latched = value;
                // Latching only changes the background, through the overridden SetBackgroundColor
                // below.
                Android.Graphics.Color latchableColor = latched ? ThemeUtilities.PressedButtonColor : ThemeUtilities.UnpressedButtonColor;
                SetBackgroundColor(latchableColor);
            }
        }

        /// <summary>
        /// The color goes to the rounded Root rather than this view, and it is remembered for
        /// BackgroundColor. The helper gets -1 as its radius argument.
        /// </summary>
        public override void SetBackgroundColor(Android.Graphics.Color color)
        {
            backgroundColor = color;
            Utilities.SetRoundedViewColorAndRadius(Root, color, -1);
        }
        private void DrawViews(Context context)
        {
            var layoutInflator = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            layoutInflator.Inflate(Resource.Layout.widget_compound_button, this);

            // Setup variables
            Latched = false;
            Focusable = true;
            mainActivity = (MainActivity)context;
            // This runs after Latched = false, so BackgroundColor reports this value rather than
            // the unpressed color just applied to Root.
            backgroundColor = Utilities.GetColorFromRGBA(255, 255, 255, 0, false);
        }
        /// <summary>
        /// LayoutParameters must already exist, from a parent or an earlier assignment, or the
        /// width write throws. Assigning them back is what makes the view lay out again at the new
        /// width.
        /// </summary>
        public void SetWidth(int width = ViewGroup.LayoutParams.MatchParent)
        {
            var layoutParams = LayoutParameters;
            layoutParams.Width = width;
            LayoutParameters = layoutParams;
        }

        private void ReadAttributeValues(IAttributeSet attrs)
        {
            global::Android.Content.Res.TypedArray a = Context.ObtainStyledAttributes(attrs, Resource.Styleable.compound_button, 0, 0);
            try
            {
                buttonIconValueFromAttr = a.GetString(Resource.Styleable.compound_button_compound_button_icon);
                buttonTextValueFromAttr = a.GetString(Resource.Styleable.compound_button_compound_button_text);
                // GetDimension returns pixels, which is why OnFinishInflate applies the size with
                // ComplexUnitType.Px. The -1 default marks an absent attribute.
                buttonTextSizeValueFromAttr = a.GetDimension(Resource.Styleable.compound_button_compound_button_text_size, -1f);
            }
            finally
            {
                // Recycling happens in finally so the TypedArray is returned even if a read
                // throws.
                a.Recycle();
            }
        }
        /// <summary>
        /// The optional parameters let this serve both as the LauncherStyleChanged handler and as a
        /// direct call. Legacy Windows 10 mode gives square corners (radius 0); otherwise the
        /// device's narrow radius is used. Only a radius is passed, no color.
        /// </summary>
        private void WinXSettingsChanged(object sender = null, EventArgs e = null)
        {
            int narrowRadius = mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.NarrowRadius;
            Utilities.SetRoundedViewColorAndRadius(Root, null, narrowRadius);
        }
        /// <summary>
        /// Empty or missing text and icon values leave the layout's defaults in place.
        /// </summary>
        protected override void OnFinishInflate() // call back called after xml db have parse
        {
            if (!string.IsNullOrEmpty(buttonTextValueFromAttr))
            {
                ButtonText = buttonTextValueFromAttr;
            }
            if (!string.IsNullOrEmpty(buttonIconValueFromAttr))
            {
                ButtonIcon = buttonIconValueFromAttr;
            }
            var textView = FindViewById<TextView>(Resource.Id.CompoundButtonControlTextView);
            if (buttonTextSizeValueFromAttr > 0)
            {
                textView.SetTextSize(ComplexUnitType.Px, buttonTextSizeValueFromAttr);
            }
            var rootLayout = FindViewById<FrameLayout>(Resource.Id.compoundButtonControlRootLayout);
            // Resets the latch, so the unpressed background is applied again after the attributes.
            Latched = false;
        }

        protected override void OnAttachedToWindow()
        {
            // The current style is applied once before subscribing, so the radius is correct even
            // if the style never changes while the view is attached.
            base.OnAttachedToWindow();
            WinXSettingsChanged();
            mainActivity.LauncherSettings.LauncherStyleChanged += WinXSettingsChanged;
        }
        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // This pairs with OnAttachedToWindow. Without it, a detached control would keep
            // getting style changes, and a reattach would add a second handler.
            mainActivity.LauncherSettings.LauncherStyleChanged -= WinXSettingsChanged;
        }
    }
}
