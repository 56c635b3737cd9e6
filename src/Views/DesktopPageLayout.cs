/*
 * A RelativeLayout used as a desktop page, with the four usual view constructors, including the
 * one the Xamarin runtime uses to wrap an existing Java object.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using System;
using Android.Views;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class DesktopPageLayout : RelativeLayout
    {
        public DesktopPageLayout(Context context) : base(context)
        {
        }

        public DesktopPageLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DesktopPageLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected DesktopPageLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The empty override doesn't call base.OnFinishInflate, so nothing extra runs once the
        /// page has been inflated.
        /// </summary>
        protected override void OnFinishInflate()
        {
        }
    }
}
