/*
 * A widget view created by LauncherAppWidgetHost that lets the DesktopAppControl holding it claim
 * touches before the widget's own views see them.
 */
using System;
using Android.Appwidget;
using Android.Content;
using Android.Views;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Widgets
{
    internal class LauncherAppWidgetHostView : AppWidgetHostView
    {
        public LauncherAppWidgetHost AppWidgetHost { get; set; }
        public DesktopAppControl DesktopAppControl { get; set; }

        public LauncherAppWidgetHostView(Context context) : base(context)
        {
        }

        protected LauncherAppWidgetHostView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // DesktopAppControl must be assigned before the first touch. When it consumes the
            // event, returning true intercepts the gesture from the widget's child views.
            if (DesktopAppControl.OnTouch(this, ev))
            {
                return true;
            }

            try
            {
                return base.OnInterceptTouchEvent(ev);
            }
            catch
            {
                // Any exception from the base interception is treated as not intercepting.
                return false;
            }
        }

        protected override View ErrorView => base.ErrorView;
    }
}
