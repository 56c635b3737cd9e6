/*
 * An app control shown as a full-width single-line row, such as a search result. After the base
 * configuration it lifts the label's width limit, keeps the text on one line with horizontal
 * scrolling and cuts off overflow with an ellipsis at the end.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Android.Views;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class SearchViewAppControl:AppControlBase
    {

        public SearchViewAppControl(MainActivity context):base(context)
        {
        }
        public SearchViewAppControl(MainActivity context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SearchViewAppControl(MainActivity context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected SearchViewAppControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer):base(javaReference, transfer)
        {

        }

        protected override void SetCustomConfiguration()
        {
            base.SetCustomConfiguration();
            labelTextView.SetMaxWidth(int.MaxValue);
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // Horizontal scrolling stops the label from wrapping, so the ellipsis set below
            // shortens long names instead.
            labelTextView.SetHorizontallyScrolling(true);
            labelTextView.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
        }


    }
}
