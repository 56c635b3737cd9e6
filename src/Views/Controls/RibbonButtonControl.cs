/*
 * Draws a ribbon button from an inflated layout holding an icon view and a text view, with a
 * background that shows a latched (pressed) state. The constructors read XML attribute values but
 * keep them until OnFinishInflate applies them to the child views. Every background color change
 * goes through SetBackgroundColor, which draws a rounded shape whose radius, outline and colors
 * subclasses can override. While attached to a window, the button re-applies its latched color
 * whenever the theme color or launcher style changes.
 */
using System;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using JoanZapata.XamarinIconify.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class RibbonButtonControl : LinearLayout
    {
        /// <summary>
        /// Attribute values held until OnFinishInflate. A text size of -1 means none was given.
        /// </summary>
        private string buttonTextValueFromAttr;
        private float buttonTextSizeValueFromAttr;
        private bool buttonLatchedValueFromAttr;
        private string buttonIconValueFromAttr;
        private bool latched;
        private Color backgroundColor;

        public RibbonButtonControl(Android.Content.Context context) : base(context) => DrawViews(context);

        public RibbonButtonControl(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        public RibbonButtonControl(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        protected RibbonButtonControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Both child views are looked up by id on every access.
        /// </summary>
        protected virtual IconTextView IconTextView => FindViewById<IconTextView>(Resource.Id.ic_Icon);

        protected virtual TextView TextView => FindViewById<TextView>(Resource.Id.tv_Text);

        public string ButtonIcon
        {
            set
            {
                // Exceptions are caught and ignored. A null or empty value hides the icon view.
                try
                {
                    IconTextView.Text = value;
                    IconTextView.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
                }
                catch (Exception) { }
            }
        }

        public string ButtonText
        {
            set
            {
                // Exceptions are caught and ignored. A null or empty value hides the text view.
                try
                {
                    TextView.Text = value;
                    TextView.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Last color passed to SetBackgroundColor.
        /// </summary>
        public Color BackgroundColor => backgroundColor;

        public bool Latched
        {
            get => latched;
            set
            {
                latched = value;
                // Background comes from BackGroundColorToSet, so subclasses decide the latched and
                // unlatched colors.
                SetBackgroundColor(BackGroundColorToSet(latched));
            }
        }

        protected virtual Color? GetOutlineColor()
        {
            // An outline is drawn only while latched.
            return latched ? ThemeUtilities.OutlineColor1 : (Color?)null;            
        }

        protected virtual int GetBoundaryRadius()
        {
            return 0;
        }

        protected virtual Color BackGroundColorToSet(bool latched)
        {
            return latched ? ThemeUtilities.PressedButtonColor : Color.Transparent;
        }

        /// <summary>
        /// Overrides the platform method so each color is stored and drawn as a rounded shape with
        /// the subclass radius and outline.
        /// </summary>
        public override void SetBackgroundColor(Android.Graphics.Color color)
        {
            backgroundColor = color;
            Utilities.SetRoundedViewColorAndRadius(this, color, GetBoundaryRadius(), GetOutlineColor());           
        }

        protected virtual void DrawViews(Android.Content.Context context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.ribbon_button, this);
            this.Focusable = true;
            this.SetBackgroundResource(Resource.Drawable.ribbon_button_background);
            // Setting Latched runs SetBackgroundColor, so the initial color comes from
            // BackGroundColorToSet(false).
            Latched = false;
        }

        protected void ReadAttributeValues(Android.Util.IAttributeSet attrs)
        {
            Android.Content.Res.TypedArray typedArray = Context.ObtainStyledAttributes(attrs, Resource.Styleable.ribbon_button, 0, 0);

            try
            {
                buttonIconValueFromAttr = typedArray.GetString(Resource.Styleable.ribbon_button_buttonIcon);
                buttonTextValueFromAttr = typedArray.GetString(Resource.Styleable.ribbon_button_buttonText);
                // Returns -1 when the attribute is absent, which OnFinishInflate treats as no
                // size.
                buttonTextSizeValueFromAttr = typedArray.GetDimension(Resource.Styleable.ribbon_button_buttonTextSize, -1);
                buttonLatchedValueFromAttr = typedArray.GetBoolean(Resource.Styleable.ribbon_button_buttonLatched, false);
            }
            finally
            {
                // Recycle runs in finally, so the TypedArray is returned even if a read throws.
                typedArray.Recycle();
            }
        }

        protected override void OnFinishInflate()
        {
            if (!string.IsNullOrEmpty(buttonTextValueFromAttr))
            {
                ButtonText = buttonTextValueFromAttr;
            }

            if (!string.IsNullOrEmpty(buttonIconValueFromAttr))
            {
                ButtonIcon = buttonIconValueFromAttr;
            }

            var textView = TextView;

            // Text and icon receive the same size in pixels.
            if (buttonTextSizeValueFromAttr > 0)
            {
                textView.SetTextSize(Android.Util.ComplexUnitType.Px, buttonTextSizeValueFromAttr);
                IconTextView.SetTextSize(Android.Util.ComplexUnitType.Px, buttonTextSizeValueFromAttr);
            }

            Latched = buttonLatchedValueFromAttr;
        }

        private void WinXSettingsChanged(object sender, EventArgs e)
        {
            // Reassigning the current state recomputes the colors, which may depend on the current
            // theme.
            Latched = latched;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Applied once on attach, so a change made while detached is picked up.
            WinXSettingsChanged(null, null);
            var mainActivity = MainActivity.MainActivityInstance;
            mainActivity.LauncherSettings.ThemeColorChanged += WinXSettingsChanged;
            mainActivity.LauncherSettings.LauncherStyleChanged += WinXSettingsChanged;
        }

        protected override void OnDetachedFromWindow()
        {
            // Unsubscribes so the settings events no longer reference a detached button.
            base.OnDetachedFromWindow();
            var mainActivity = MainActivity.MainActivityInstance;
            mainActivity.LauncherSettings.ThemeColorChanged -= WinXSettingsChanged;
            mainActivity.LauncherSettings.LauncherStyleChanged -= WinXSettingsChanged;
        }
    }
}
