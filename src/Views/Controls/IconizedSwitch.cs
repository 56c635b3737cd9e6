/*
 * Combines an icon text view and a SwitchCompat into one horizontal control inflated from its own
 * layout. The XML constructors read two custom attributes, the icon text and the switch label, and
 * store them. OnFinishInflate applies them, so values given in XML reach the child views only
 * after the layout has been inflated. Toggles of the inner switch are passed on through this
 * control's own CheckedChange event.
 */
using System;

using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using JoanZapata.XamarinIconify.Widget;

using static Com.TalmeRex.Launcher.WinX.Utility.ThemeUtilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class IconizedSwitch : LinearLayout
    {
        string switchIconTextValueFromAttr;
        string switchTextValueFromAttr;
        public event EventHandler<CompoundButton.CheckedChangeEventArgs> CheckedChange;
        /// <summary>
        /// Each access calls FindViewById again, so these properties work only after DrawViews has
        /// inflated the children.
        /// </summary>
        private IconTextView IconView => FindViewById<IconTextView>(Resource.Id.iconView);
        private SwitchCompat SwitchView => FindViewById<SwitchCompat>(Resource.Id.switchView);

        /// <summary>
        /// This is set-only, because the label is meant to be written, not read back through this
        /// control.
        /// </summary>
        public string SwitchText { set => SwitchView.Text = value; }

        public bool Checked { get => SwitchView.Checked; set => SwitchView.Checked = value; }

        public string SwitchIconText { set => IconView.Text = value; }

        public IconizedSwitch(Context context) : base(context)
        {
            DrawViews(context);
        }

        public IconizedSwitch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
            // Only the constructors that receive an attribute set read attributes; a control
            // created in code keeps both stored values null.
            ReadAttributeValues(attrs);
        }

        public IconizedSwitch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        protected IconizedSwitch(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        void DrawViews(Context context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.IconizedSwitch, this);
        }

        private void ReadAttributeValues(IAttributeSet attrs)
        {
            // The default style arguments are 0, so the defStyleAttr given to the constructor does
            // not affect these two attributes.
            TypedArray typedArray = Context.ObtainStyledAttributes(attrs, Resource.Styleable.iconized_switch, 0, 0);
            try
            {
                switchIconTextValueFromAttr = typedArray.GetString(Resource.Styleable.iconized_switch_SwitchIconText);
                switchTextValueFromAttr = typedArray.GetString(Resource.Styleable.iconized_switch_SwitchText);
            }
            finally
            {
                // The TypedArray is recycled in finally, so it is released even if reading a value
                // throws.
                typedArray.Recycle();
            }
        }

        protected override void OnFinishInflate()
        {
            // A null or empty attribute leaves the text that comes from the inflated layout.
            if (!string.IsNullOrEmpty(switchIconTextValueFromAttr))
            {
                SwitchIconText = switchIconTextValueFromAttr;
            }
            if (!string.IsNullOrEmpty(switchTextValueFromAttr))
            {
                SwitchText = switchTextValueFromAttr;
            }
            // The theme text color is applied whether or not a label attribute was given.
            SwitchView.SetTextColor(MyTextColor);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The handler is added once, so a view that is detached and attached again
            // raises CheckedChange once per toggle.
            SwitchView.CheckedChange -= OnSwitchCheckedChange;
            SwitchView.CheckedChange += OnSwitchCheckedChange;
        }

        /// <summary>
        /// The original sender, the inner SwitchCompat, is passed on unchanged rather than this
        /// control.
        /// </summary>
        private void OnSwitchCheckedChange(object s, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckedChange?.Invoke(s, e);
        }
    }
}
