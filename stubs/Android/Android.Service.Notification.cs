// Stand-in for Mono.Android: android.service.notification — the device's active notifications, delivered to the
// notification listener the user gave access to.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.Service.Notification
{
    public abstract class NotificationListenerService : Android.App.Service
    {
        private static readonly List<StatusBarNotification> active = new List<StatusBarNotification>();
        private bool connected;

        public virtual IBinder OnBind(Intent intent) => null;

        public virtual void OnListenerConnected() { }

        public virtual void OnNotificationPosted(StatusBarNotification sbn) { }

        public virtual void OnNotificationRemoved(StatusBarNotification sbn) { }

        public virtual StatusBarNotification[] GetActiveNotifications() => active.ToArray();

        public void CancelAllNotifications()
        {
            foreach (var sbn in active.Where(n => !n.IsOngoing).ToList())
            {
                Remove(sbn);
            }
        }

        public void CancelNotifications(string[] keys)
        {
            foreach (var sbn in active.Where(n => keys.Contains(n.Key)).ToList())
            {
                Remove(sbn);
            }
        }

        private void Remove(StatusBarNotification sbn)
        {
            active.Remove(sbn);
            Device.Current.Record("notification cancelled " + sbn.Key);
            if (connected)
            {
                OnNotificationRemoved(sbn);
            }
        }

        internal bool Connected => connected;

        internal void Connect()
        {
            OnBind(new Intent("android.service.notification.NotificationListenerService"));
            connected = true;
            OnListenerConnected();
        }

        /// <summary>A notification was posted on the device.</summary>
        internal void Post(StatusBarNotification sbn)
        {
            active.RemoveAll(n => n.Key == sbn.Key);
            active.Add(sbn);
            if (connected)
            {
                OnNotificationPosted(sbn);
            }
        }

        internal static void Reset() => active.Clear();
    }

    public class StatusBarNotification : Java.Lang.Object, IParcelable
    {
        private static int nextId;

        internal StatusBarNotification(string packageName, Android.App.Notification notification)
        {
            PackageName = packageName;
            Notification = notification;
            Id = ++nextId;
            Key = "0|" + packageName + "|" + Id + "|null|10000";
            PostTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public int Id { get; }

        public virtual Android.App.Notification Notification { get; }

        public virtual bool IsOngoing { get; internal set; }

        public virtual int UserId => 0;

        public virtual long PostTime { get; }

        public virtual string Key { get; }

        public virtual string PackageName { get; }
    }
}
