/*
 * Feeds NotificationData entries to a list through BaseAdapter, inflating notification_view_item
 * rows as NotificationItemControl and reusing them when the list passes back a recycled view.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Utility;
using System.Collections.Generic;
using Com.TalmeRex.Launcher.WinX.Data.App;
using IOPath = System.IO.Path;
using System.IO;
using Android.Graphics;
using Java.Interop;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Views.Adapters
{
    public class NotificationListAdapter : BaseAdapter
    {
        private readonly MainActivity mainActivity;

        private List<NotificationData> NotificationDataList { get; set; }

        public override int Count => NotificationDataList.Count;

        public NotificationListAdapter(Context context, List<NotificationData> notificationDataList)
        {
            mainActivity = (MainActivity)context;
            NotificationDataList = notificationDataList;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Get Cached convertView
            var view = convertView as NotificationItemControl;

            // Otherwise Inflate View
            if (view == null)
            {
                view = (NotificationItemControl)mainActivity.LayoutInflater.Inflate(Resource.Layout.notification_view_item, null);
            }

            // Initialize NotificationItemControl (View)
            view.InitializeAsync(NotificationDataList[position]);

            return view;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Items are handed out as Java objects created from the NotificationData on each call.
            return NotificationDataList[position].ToJavaObject();
        }

        public override long GetItemId(int position)
        {
            // The row id is its position, so ids shift whenever the list changes order.
            return position;
        }
    }
}
