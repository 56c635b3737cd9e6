/*
 * Serves both as a single notification and as the per-package aggregate that holds a list of them.
 * The aggregate keeps its newest entry at index 0 and copies that entry's fields into its own
 * through Initialize, so its Title, Text, Key and the rest always show the latest notification.
 * Adding an entry inserts it at the front and trims the list to Constants.NotificationLimitPerApp.
 * Removing entries re-initializes the aggregate from the new front entry. The Android objects
 * (actions, intents, bitmaps, remote views) are marked JsonIgnore, so they are lost when the data
 * is persisted.
 */
using Android.App;
using Android.Graphics;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    public class NotificationData
    {
        [JsonProperty("packageName")]
        public string PackageName { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("postTime")]
        public long PostTime { get; set; }

        [JsonProperty("text")]
        public string Text { get; internal set; }

        [JsonProperty("title")]
        public string Title { get; internal set; }

        [JsonProperty("category")]
        public string Category { get; internal set; }

        [JsonProperty("notifications")]
        public List<NotificationData> Notifications { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("progress")]
        public int Progress { get; internal set; }

        [JsonProperty("progressMax")]
        public int ProgressMax { get; internal set; }

        public bool ProgressIsIndeterminate { get; internal set; }

        [JsonProperty("isOngoing")]
        public bool IsOngoing { get; internal set; }

        [JsonIgnore]
        public bool IsProgressEvent => ProgressMax > 0;

        [JsonIgnore]
        public IList<Notification.Action> ContextualActions { get; internal set; }

        [JsonIgnore]
        public PendingIntent ContentIntent { get; internal set; }

        [JsonIgnore]
        public Bitmap SmallIcon { get; internal set; }

        [JsonIgnore]
        public Bitmap LargeIcon { get; internal set; }

        [JsonIgnore]
        public RemoteViews ContentRemoteView { get; internal set; }

        /// <summary>
        /// Reads Notifications.Count directly, so Notifications must already hold a list when this
        /// is called.
        /// </summary>
        public string GetBadgeCountText() => GetBadgeCountText(Notifications.Count);

        /// <summary>
        /// Caps the label at "20+": a count of 21 or more gives "20+", so 20 gives "20" and 35
        /// gives "20+".
        /// </summary>
        public static string GetBadgeCountText(int count)
        {
            if (count >= 21)
            {
                return 20 + "+";
            }
            return count.ToString();
        }

        /// <summary>
        /// A null list counts as zero, so an aggregate that has never received an entry shows no
        /// badge.
        /// </summary>
        public int GetBadgeCount()
        {
            if (Notifications == null)
            {
                return 0;
            }
            return Notifications.Count;
        }

        /// <summary>
        /// New entries go in at index 0, so when the count goes over the per-app limit, RemoveRange
        /// drops the entries at the tail, which are the oldest. Initialize then copies the new
        /// entry into this aggregate's own fields.
        /// </summary>
        public void AddNotificationData(NotificationData notificationData)
        {
            if (Notifications == null)
            {
                Notifications = new List<NotificationData>();
            }
            Notifications.Insert(0, notificationData);

            int totalCount = Notifications.Count;
            if (totalCount > Constants.NotificationLimitPerApp)
            {
                Notifications.RemoveRange(Constants.NotificationLimitPerApp, totalCount - Constants.NotificationLimitPerApp);
            }
            Initialize(notificationData);
        }

        /// <summary>
        /// Decides which existing entries the incoming notification replaces. If forceRemove is
        /// set, or the notification is ongoing or a progress event, it matches by Key, so a
        /// repeated update of the same notification replaces the old one instead of stacking.
        /// Otherwise it matches only entries with the same PostTime. The forced branch reads
        /// Notifications without a null check, so callers only use it on an aggregate that already
        /// has a list.
        /// </summary>
        internal void RemoveMatchingNotification(NotificationData notificationData, bool forceRemove = false)
        {
            int removalCount = 0;

            if (forceRemove)
            {
                removalCount = Notifications.RemoveAll((t) => t.Key == notificationData.Key);
            }
            else if (Notifications != null && notificationData != null)
            {
                if (notificationData.IsOngoing)
                {
                    removalCount = Notifications.RemoveAll((t) => t.Key == notificationData.Key);
                }
                else if (notificationData.IsProgressEvent)
                {
                    removalCount = Notifications.RemoveAll((t) => t.Key == notificationData.Key);
                }
                else
                {
                    removalCount = Notifications.RemoveAll((t) => t.PostTime == notificationData.PostTime);
                }
            }

            // After a removal, the aggregate's fields are refreshed from the new newest entry. If
            // the list is now empty, the fields keep the values of the last entry that was shown.
            if (removalCount > 0 && Notifications != null && Notifications.Count > 0)
            {
                Initialize(Notifications[0]);
            }
        }

        /// <summary>
        /// Copies every field except the Notifications list itself, so the aggregate mirrors one
        /// entry while still owning its list. A null argument leaves the fields unchanged.
        /// </summary>
        internal void Initialize(NotificationData notificationData)
        {
            if (notificationData != null)
            {
                PostTime = notificationData.PostTime;
                PackageName = notificationData.PackageName;
                Content = notificationData.Content;
                Category = notificationData.Category;
                Title = notificationData.Title;
                Text = notificationData.Text;
                Key = notificationData.Key;
                Progress = notificationData.Progress;
                ProgressMax = notificationData.ProgressMax;
                ProgressIsIndeterminate = notificationData.ProgressIsIndeterminate;
                ContextualActions = notificationData.ContextualActions;
                ContentIntent = notificationData.ContentIntent;
                LargeIcon = notificationData.LargeIcon;
                SmallIcon = notificationData.SmallIcon;
                ContentRemoteView = notificationData.ContentRemoteView;
                IsOngoing = notificationData.IsOngoing;
            }
        }
    }
}
