/*
 * Shows one icon glyph on a rounded, colored background inflated from a layout resource.
 * Constructors given XML attributes read the icon text and a color that defaults to white.
 * OnFinishInflate applies both once the layout is in place, and SetRoundedBackgroundColor recolors
 * the container's background drawable.
 */
using System;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using JoanZapata.XamarinIconify.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class RoundedIcon : LinearLayout
    {
        private string buttonIconValueFromAttr;
        private Color buttonColorValueFromAttr;

        public RoundedIcon(Android.Content.Context context) : base(context) => DrawViews(context);

        public RoundedIcon(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        public RoundedIcon(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        protected RoundedIcon(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Setter only; it looks up the icon view on each assignment.
        /// </summary>
        public string ButtonIcon { set => FindViewById<IconTextView>(Resource.Id.ic_Icon).Text = value; }

        private void DrawViews(Android.Content.Context context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.rounded_icon, this);
            this.Focusable = true;
        }

        public void SetRoundedBackgroundColor(Color color)
        {
            View containerView = FindViewById<LinearLayout>(Resource.Id.container);
            // Mutate gives this view its own copy of the drawable, so the new color does not
            // change other views sharing the resource. The cast expects the container's background
            // to be a GradientDrawable.
            GradientDrawable bgShape = containerView.Background.Mutate() as GradientDrawable;
            bgShape.SetColor(color);
            containerView.Background = bgShape;
        }

        private void ReadAttributeValues(Android.Util.IAttributeSet attrs)
        {
            Android.Content.Res.TypedArray typedArray = Context.ObtainStyledAttributes(attrs, Resource.Styleable.rounded_icon, 0, 0);

            try
            {
                buttonIconValueFromAttr = typedArray.GetString(Resource.Styleable.rounded_icon_buttonIcon);
                buttonColorValueFromAttr = typedArray.GetColor(Resource.Styleable.rounded_icon_buttonColor, defValue:Color.White);
            }
            finally
            {
                typedArray.Recycle();
            }
        }

        protected override void OnFinishInflate()
        {
            // An empty or missing icon attribute leaves the layout's own icon text.
            if (!string.IsNullOrEmpty(buttonIconValueFromAttr))
            {
                ButtonIcon = buttonIconValueFromAttr;
            }

            // The color is applied even when no attribute was given, using the value read or its
            // default.
            SetRoundedBackgroundColor(buttonColorValueFromAttr);
        }
    }
}
