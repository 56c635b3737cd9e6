/*
 * A preview tile that reuses the desktop app control with a full-width, unbounded label, never
 * opens a context menu, and can have taps switched off.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class DemoAppControl : DesktopAppControlBase
    {
        public DemoAppControl(Context context) : base(context)
        {
        }

        public DemoAppControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DemoAppControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected DemoAppControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Runs the base setup first, then widens the label, sets landscape text gravity and
        /// replaces the base layout parameters with match-parent width.
        /// </summary>
        protected override void SetCustomConfiguration()
        {
            base.SetCustomConfiguration();
            labelTextView.SetMaxWidth(Int32.MaxValue);
            SetTextViewGravity(Android.Content.Res.Orientation.Landscape);
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        } 

        /// <summary>
        /// Initializes the preview; with onClickDisabled a tap on it opens nothing.
        /// </summary>
        public void Initialize(App app, bool onClickDisabled)
        {
            // Must come before clearing the listener, because the base Initialize attaches this
            // control as its own click listener through SetCustomConfiguration.
            Initialize(app);
            if (onClickDisabled)
            {
                SetOnClickListener(null);
            }
        }

        /// <summary>
        /// Consumes long presses so no context menu is ever shown.
        /// </summary>
        public override bool OnLongClick(View v)
        {
            return true;
        }
    }
}
