/*
 * Builds the keyboard personalization panel by inflating its layout resource into this view on top
 * of the shared settings base. It wires no controls, so the panel shows only what the layout
 * itself contains.
 */
using System;
using System.Runtime;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class PersonalizeKeyboardSettings : PersonalizeSettingsBase
    {
        public PersonalizeKeyboardSettings(Context context) : base(context) { }

        public PersonalizeKeyboardSettings(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PersonalizeKeyboardSettings(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected PersonalizeKeyboardSettings(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        protected override void DrawViews(Context context)
        {
            base.DrawViews(context);

            //  Layout inflater; add the UI contents
            LayoutInflater inflater = (Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater);
            // Passing this as the root attaches the layout's views as children of this panel
            // instead of returning a detached tree.
            inflater.Inflate(Resource.Layout.PersonalizeKeyboardSettings, this);

            this.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            this.Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Left empty because no control here reads or writes a launcher setting.
        /// </summary>
        protected override void InitializeView()
        {
        }
    }

}
