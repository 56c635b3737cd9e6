/*
 * Android notification listener that turns each posted or removed status bar notification into a
 * NotificationData and hands it to the main activity's NotificationDataList on the UI thread. When
 * the listener connects it first replays every active notification through the same posted path,
 * then publishes itself as Instance until it is destroyed. Package names get a ":userId" suffix
 * for non-zero users, and notifications from the banned package list are dropped. Exceptions
 * inside the handlers are swallowed, so a bad notification is skipped rather than stopping the
 * service.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Service.Notification;
using Android.Util;
using Android.Graphics;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Services
{
	/// <summary>
	/// The bind permission and intent filter action are what the system requires before it will
	/// bind this class as a notification listener.
	/// </summary>
	[Android.App.Service(Label = "Notification Listener", Permission = "android.permission.BIND_NOTIFICATION_LISTENER_SERVICE"),
	Android.App.IntentFilter(new string[] { "android.service.notification.NotificationListenerService" })]
	public class LauncherNotificationListenerService : NotificationListenerService
	{
        // Non-null only between OnListenerConnected and OnDestroy, so other classes can test it to
        // know whether the listener is running.
        public static LauncherNotificationListenerService Instance { get; private set; }
        // Matched exactly and case-insensitively against the possibly user-suffixed package name.
        private readonly string[] bannedList = { "android" };
        private static readonly string TAG = typeof(LauncherNotificationListenerService).Name;

        public override IBinder OnBind(Intent intent)
        {
            Log.Debug(TAG, "OnBind called");
            return base.OnBind(intent);
        }

        public override void OnListenerConnected()
        {
            Log.Debug(TAG, "OnListenerConnected called");
            base.OnListenerConnected();
            // Replay runs before Instance is set, so by the time Instance is visible the current
            // notifications have already been queued for the list.
            this.PopulateNotifications();
            // Set the static instance variable to allow other classes to know the state of the listener
            LauncherNotificationListenerService.Instance = this;
        }

        // OnNotificationPosted catches its own errors, so one failing notification does not stop
        // the loop; this catch covers a failure of GetActiveNotifications itself.
        private void PopulateNotifications()
        {
            try
            {
                StatusBarNotification[] notifications = GetActiveNotifications();
                if (notifications == null) return;

                foreach (StatusBarNotification notification in notifications)
                {
                    Log.Debug(TAG, "PopulateNotifications foreach called");
                    this.OnNotificationPosted(notification);
                }
            }
            catch (Exception)
            {
            }
        }

        public override void OnDestroy()
        {
            LauncherNotificationListenerService.Instance = null;
            base.OnDestroy();
        }

        // Gathers title, text, progress, icons and actions from the notification and its extras
        // into a NotificationData posted to the UI thread; any exception on the way drops this
        // notification silently.
        public override void OnNotificationPosted(StatusBarNotification sbn)
        {
            try
            {
                base.OnNotificationPosted(sbn);
                string packageName = this.GetPackageName(sbn);

                if (this.IsPackageNameBanned(packageName)) return;

                Bundle extras = sbn.Notification.Extras;
                // Missing progress extras default to 0 and false, so a notification without a
                // progress bar reports Progress 0 of 0.
                int extraProgress = extras.GetInt(Notification.ExtraProgress, 0);
                int extraProgressMax = extras.GetInt(Notification.ExtraProgressMax, 0);
                bool extraProgressIndeterminate = extras.GetBoolean(Notification.ExtraProgressIndeterminate, false);

                Android.Media.Session.MediaSession.Token token = (Android.Media.Session.MediaSession.Token)extras.GetParcelable(Notification.ExtraMediaSession);

                string title = extras.Get(Notification.ExtraTitle)?.ToString();
                string subText = extras.Get(Notification.ExtraSubText)?.ToString();

                // Merges sub-text into the title: title "Mail" with sub-text "Work" becomes
                // "Mail:Work"; equal values keep just the title; an empty title takes the
                // sub-text.
                if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(subText) && title != subText)
                {
                    title = $"{title}:{subText}";
                }
                else if (string.IsNullOrEmpty(title))
                {
                    title = subText;
                }

                string text = extras.Get(Notification.ExtraText)?.ToString();
                string bigText = extras.Get(Notification.ExtraBigText)?.ToString();
                // Falls back to the expanded big text when the short text is missing or empty.
                if (string.IsNullOrEmpty(text))
                {
                    text = bigText;
                }
                    Icon smallIcon = sbn.Notification.SmallIcon;
                    // The small icon is rendered with the theme text color; it stays null when the
                    // notification has no small icon.
                    Bitmap icon = smallIcon != null ? NotificationItemControl.CreateColoredBitmap(MainActivity.MainActivityInstance, smallIcon, ThemeUtilities.MyTextColor, packageName) : null;

                    int color = sbn.Notification.Color;

                    // The attached picture wins over the large icon; the large icon fallback is
                    // rendered with a null color instead of the theme color.
                    Bitmap picture = (Bitmap)extras.Get(Notification.ExtraPicture);
                if (picture == null)
                {
                    Icon largeicon = sbn.Notification.GetLargeIcon();
                    picture = largeicon != null ? NotificationItemControl.CreateColoredBitmap(MainActivity.MainActivityInstance, largeicon, null, packageName) : null;
                }

                NotificationData notificationData = new NotificationData
                {
                    PackageName = packageName,
                    Content = sbn.Notification.TickerText?.ToString(),
                    PostTime = sbn.PostTime,
                    Title = title,
                    Text = text,
                    Category = sbn.Notification.Category,
                    Key = sbn.Key,
                    Progress = extraProgress,
                    ProgressMax = extraProgressMax,
                    ProgressIsIndeterminate = extraProgressIndeterminate,
                    ContextualActions = sbn.Notification.Actions,
                    ContentIntent = sbn.Notification.ContentIntent,
                    SmallIcon = icon,
                    LargeIcon = picture,
                    ContentRemoteView = sbn.Notification.ContentView,
                    IsOngoing = sbn.IsOngoing
                            
                };

                this.AddNotificationDataOnUIThread(notificationData, NotificationAction.Posted);
            }
            catch (Exception)
            {
            }
        }

        // The base call sits outside the try, so only the work after it is guarded; a removal
        // carries just the package name and Key, which the list uses to find the entry.
        public override void OnNotificationRemoved(StatusBarNotification sbn)
        {
            base.OnNotificationRemoved(sbn);

            try
            {
                NotificationData notificationData = new NotificationData()
                {
                    PackageName = this.GetPackageName(sbn),
                    Key = sbn.Key,
                };

                if (this.IsPackageNameBanned(notificationData.PackageName)) return;

                this.AddNotificationDataOnUIThread(notificationData, NotificationAction.Removed);
            }
            catch (Exception)
            {

            }
        }

        // Listener callbacks are not guaranteed to run on the UI thread, so the list is changed
        // only inside RunOnUiThread; if MainActivityInstance is null the exception surfaces in the
        // caller's catch and the event is dropped.
        private void AddNotificationDataOnUIThread(NotificationData notificationData, NotificationAction notificationAction)
        {
            MainActivity mainActivity = MainActivity.MainActivityInstance;
            mainActivity.RunOnUiThread(() =>
            {
                mainActivity.NotificationDataList.AddNotificationData(notificationData, notificationAction);
            });
        }

        private bool IsPackageNameBanned(string packageName)
        {
            // Compares the whole name, so only a name equal to a banned entry is filtered, not
            // names that merely start with it.
            return bannedList.Any(t => string.Compare(packageName, t, StringComparison.OrdinalIgnoreCase) == 0);
        }

        // Appends the user id for secondary profiles: "com.example.mail" with UserId 10 becomes
        // "com.example.mail:10", while user 0 keeps the plain name.
        private string GetPackageName(StatusBarNotification sbn)
        {
            string packageName = sbn.PackageName;

            int userId = sbn.UserId;
            if (userId > 0)
            {
                packageName = $"{packageName}{':'}{userId}";
            }

            return packageName;
        }
    }


}
