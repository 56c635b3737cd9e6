/*
 * A vertical LinearLayout that inflates a header layout into itself and, when clicked, shows or
 * hides every child after the first. Attribute values are read in the constructors into fields and
 * applied in OnFinishInflate, because children declared in XML only exist once inflation has
 * finished. The Expand setter updates the arrow icon, sets child visibility and raises Expanded
 * whenever the value set is true.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Android.Views;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class ExpandableControl : LinearLayout, View.IOnClickListener
    {
        /// <summary>
        /// Raised on every set of Expand to true, including the initial value from attributes and
        /// repeated true sets.
        /// </summary>
        public event EventHandler Expanded;

        /// <summary>
        /// This constructor reads no attributes, so the fields keep their defaults: no text, no
        /// sizes, collapsed and no divider.
        /// </summary>
        public ExpandableControl(Context context) : base(context)
        {
            DrawViews(context);
        }

        public ExpandableControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        public ExpandableControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        protected ExpandableControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        /// <summary>
        /// Write-only; the TextView is looked up again on each set.
        /// </summary>
        public string ButtonText
        {
            set
            {
                var myButtonText = FindViewById<TextView>(Resource.Id.button_text);
                myButtonText.Text = value;
            }
        }

        public float TextSize
        {
            set
            {
                var myButtonText = FindViewById<TextView>(Resource.Id.button_text);
                myButtonText.TextSize = value;
            }
        }


        private string buttonTextValueFromAttr;
        private float buttonTextSizeValueFromAttr;
        private float iconSizeValueFromAttr;
        private bool expandedValueFromAttr;
        private bool dividerLineValueFromAttr;
        private bool expanded;

        /// <summary>
        /// Index 0 is the inflated header and stays visible; each later child is shown or gone.
        /// With three children, collapsing hides children 1 and 2. Context must be a MainActivity,
        /// or the cast throws.
        /// </summary>
        public bool Expand
        {
            get { return expanded; }
            set
            {
                expanded = value;
                var myDisplayArrow = FindViewById<JoanZapata.XamarinIconify.Widget.IconTextView>(Resource.Id.icon);
                var activity = (MainActivity)Context;
                myDisplayArrow.Text = activity.GetString(expanded ? Resource.String.icon_toggle_open : Resource.String.icon_toggle_close);
                var childCount = ChildCount;
                for (int i = 1; i < childCount; i++)
                {
                    var child = GetChildAt(i);
                    child.Visibility = expanded ? ViewStates.Visible : ViewStates.Gone;
                }

                if (expanded)
                {
                    Expanded?.Invoke(this, new EventArgs());
                }
            }
        }

        private void DrawViews(Context context)
        {
            var linflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // The layout is inflated with this control as its parent, so its views become the
            // first children, ahead of any declared in XML.
            linflater.Inflate(Resource.Layout.expandable_control, this);
            Orientation = Android.Widget.Orientation.Vertical;
            SetOnClickListener(this);
        }

        private void ReadAttributeValues(IAttributeSet attrs)
        {
            // The TypedArray is recycled in finally, so it is released even if reading throws.
            var a = Context.ObtainStyledAttributes(attrs, Resource.Styleable.expandable_control, 0, 0);

            try
            {
                buttonTextValueFromAttr = a.GetString(Resource.Styleable.expandable_control_my_text);
                // -1 marks a size that was not given; OnFinishInflate applies a size only when it
                // is greater than 0.
                buttonTextSizeValueFromAttr = a.GetDimension(Resource.Styleable.expandable_control_my_textSize, -1);
                iconSizeValueFromAttr = a.GetDimension(Resource.Styleable.expandable_control_my_iconSize, -1);
                expandedValueFromAttr = a.GetBoolean(Resource.Styleable.expandable_control_my_expanded, false);
                dividerLineValueFromAttr = a.GetBoolean(Resource.Styleable.expandable_control_my_divider, false);
            }
            finally
            {
                a.Recycle();
            }
        }

        protected override void OnFinishInflate()
        {
            if (!string.IsNullOrEmpty(buttonTextValueFromAttr))
            {
                ButtonText = buttonTextValueFromAttr;
            }
            var myButtonText = FindViewById<TextView>(Resource.Id.button_text);
            var myDisplayArrow = FindViewById<JoanZapata.XamarinIconify.Widget.IconTextView>(Resource.Id.icon);
            if (buttonTextSizeValueFromAttr > 0)
            {
                // GetDimension returns pixels, so the size is set in Px and not scaled again.
                myButtonText.SetTextSize(Android.Util.ComplexUnitType.Px, buttonTextSizeValueFromAttr);
            }
            if (iconSizeValueFromAttr > 0)
            {
                myDisplayArrow.SetTextSize(Android.Util.ComplexUnitType.Px, iconSizeValueFromAttr);
            }
            // Setting Expand here brings the XML children into the starting state and raises
            // Expanded if that state is open.
            Expand = expandedValueFromAttr;

            var dividerLine = FindViewById<LinearLayout>(Resource.Id.divider_line); ;
            dividerLine.SetBackgroundColor(ThemeUtilities.MyTextColor);
            // The divider takes the theme text colour and is gone unless the attribute asked for
            // it.
            dividerLine.Visibility = dividerLineValueFromAttr ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OnClick(View v)
        {
            Expand = !Expand;
        }
    }
}
