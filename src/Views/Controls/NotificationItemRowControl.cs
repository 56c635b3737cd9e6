/*
 * Shows one notification as a reusable row with time, text, app icon and name, the notification's
 * content view, its action buttons and an optional large icon. Initialize clears what an earlier
 * call left behind and refills the row. For a hidden app it shows only the time and the close
 * button. Clicking the row opens the notification through OnNotificationClick. The close button
 * records the notification in the activity's NotificationDataList with the Removed action.
 */
using System;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using JoanZapata.XamarinIconify.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;
using static Com.TalmeRex.Launcher.WinX.Utility.NotificationAction;
using static Com.TalmeRex.Launcher.WinX.Views.Controls.NotificationItemControl;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class NotificationItemRowControl : LinearLayout
    {
        MainActivity mainActivity;
        NotificationData notificationData;
        public NotificationItemRowControl(Context context) : base(context)
        {
            DrawViews(context);
        }

        public NotificationItemRowControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public NotificationItemRowControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        protected NotificationItemRowControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        void DrawViews(Context context)
        {
            var inflater = (Android.Views.LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.NotificationItemRowControl, this);
            // The context must be a MainActivity, or this cast throws while the view is being
            // built.
            mainActivity = (MainActivity)context;
            Orientation = Android.Widget.Orientation.Vertical;
        }
        public void Initialize(NotificationData notificationData, Bitmap bitmapIcon, string appLabel, bool isHiddenApp)
        {
            // This format pattern is passed to DisplayableDateLocalTime; PaymentControl passes
            // "{0} {1}" to the same helper.
            var datePattern = "{1}";
            this.notificationData = notificationData;
            var localTimeNotificationPostTime = DisplayableDateLocalTime(mainActivity, notificationData.PostTime, datePattern);
            FindViewById<TextView>(Resource.Id.notificationTime).Text = localTimeNotificationPostTime;
            var quickActionsContainer = FindViewById<LinearLayout>(Resource.Id.quickActionsContainer);
            // The containers and text are emptied first, so a row that is initialized again does
            // not keep the views of the notification it showed before.
            quickActionsContainer.RemoveAllViews();
            var contentRemoteViewContainer = FindViewById<LinearLayout>(Resource.Id.contentRemoteViewContainer);
            contentRemoteViewContainer.RemoveAllViews();
            var bigIconContainer = FindViewById<LinearLayout>(Resource.Id.bigIconContainer);
            bigIconContainer.RemoveAllViews();
            var text = FindViewById<TextView>(Resource.Id.appText);
            text.Text = string.Empty;
            Click -= NotificationRowItemControl_Click;
            // For a hidden app, no click handler is attached and the text stays empty, so its
            // content is not shown.
            if (!isHiddenApp)
            {
                // The handler from an earlier Initialize was removed above, so a reused row keeps
                // a single handler.
                Click += NotificationRowItemControl_Click;
                var content = GetContent(notificationData);
                text.Text = content;
                SetAppIcon(FindViewById<ImageView>(Resource.Id.programIcon), bitmapIcon, notificationData.SmallIcon);
                FindViewById<TextView>(Resource.Id.programName).Text = appLabel;
                ApplyRemoteViewToViewGroup(notificationData.ContentRemoteView, mainActivity, contentRemoteViewContainer);
                AddContextualButtons(notificationData.ContextualActions, notificationData.PackageName, mainActivity, quickActionsContainer);
                // A large icon is added only when the notification has one; otherwise
                // bigIconContainer stays empty after the clear above.
                if (notificationData.LargeIcon != null)
                {
                    var imageView = new ImageView(mainActivity);
                    imageView.SetScaleType(ImageView.ScaleType.FitXy);
                    imageView.SetImageBitmap(notificationData.LargeIcon);
                    imageView.SetPaddingRelative(mainActivity.DeviceConstants.ControlMargin, 0, 0, 0);
                    bigIconContainer.AddView(imageView);
                }
            }
            var closeButton = FindViewById<IconTextView>(Resource.Id.neutral_action);
            // A null view id is passed, and the close handler does not use it.
            ConfigureAsyncButtonHandlers(closeButton, mainActivity, null, OnCloseButtonClickedAsync);
        }
        /// <summary>
        /// Task.Delay(0) only gives the method an await; the real work is the synchronous
        /// AddNotificationData call, which uses the notificationData stored by the last Initialize.
        /// </summary>
        private async Task OnCloseButtonClickedAsync(MainActivity mainActivity, Android.Views.View button, int? currentViewId)
        {
            await Task.Delay(0);
            mainActivity.NotificationDataList.AddNotificationData(notificationData, Removed);
        }
        public void NotificationRowItemControl_Click(object sender, EventArgs e)
        {
            // Uses the notification stored by the most recent Initialize, so a reused row opens
            // the notification it currently shows.
            OnNotificationClick((MainActivity)Context, notificationData);
        }
    }
}
