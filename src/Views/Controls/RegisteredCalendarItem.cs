/*
 * Shows one calendar entry in a horizontal row, with the calendar's display name and the account
 * name. The constructors inflate the layout, make the row focusable and add bottom padding taken
 * from the activity's device constants. Initialize fills the two text views and records the
 * calendar id so code holding the row can read it through CalendarId.
 */
using System;

using Android.Content;
using Android.Util;
using Android.Widget;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class RegisteredCalendarItem : LinearLayout
    {
        private MainActivity mainActivity;
        private string accountType;
        /// <summary>
        /// This stays 0 until Initialize is called.
        /// </summary>
        public long CalendarId { get; private set; }
        public RegisteredCalendarItem(Context context) : base(context)
        {
            DrawViews(context);
        }

        public RegisteredCalendarItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public RegisteredCalendarItem(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        protected RegisteredCalendarItem(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        void DrawViews(Context context)
        {
            var inflater = (Android.Views.LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.RegisteredCalendarItem, this);
            Focusable = true;
            base.Orientation = Orientation.Horizontal;
            // The context must be a MainActivity, or this cast throws; the next line uses it to
            // get the device's wide margin.
            mainActivity = (MainActivity)context;
            this.SetPaddingRelative(0, 0, 0, mainActivity.DeviceConstants.WideMargin);
        }
        /// <summary>
        /// Can be called again on the same row, and each call overwrites the id and both texts.
        /// </summary>
        public void Initialize(long id, string calendarDisplayName, string accountName, string accountType)
        {
            CalendarId = id;
            var calendarIdTextView = FindViewById<TextView>(Resource.Id.calendarText);
            calendarIdTextView.Text = calendarDisplayName;
            this.accountType = accountType;
            var providerTitleTextView = FindViewById<TextView>(Resource.Id.providerTitle);
            providerTitleTextView.Text = accountName;
        }
    }
}
