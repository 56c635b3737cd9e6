/*
 * Holds the persisted notification state: a dictionary from package name to an aggregate
 * NotificationData, plus an unread flag. GetInstance loads it through LocalStorageService and
 * attaches that service and the activity. Both are JsonIgnore, so an instance must come from
 * GetInstance before any method that saves or looks up desktop apps. Each change to the dictionary
 * is saved and then announced through NotificationDataChangedAsync with the affected package
 * names. Folder badge totals are kept in a separate, non-persisted cache that is filled on demand
 * from the desktop app list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;

namespace Com.TalmeRex.Launcher.WinX.Data.Settings
{
    public class NotificationSerializableData
    {
        /// <summary>
        /// Handlers return a Task. InvokeNotificationDataListChangedEvent does not await it, so the
        /// raising call returns once each handler reaches its first await.
        /// </summary>
        public delegate System.Threading.Tasks.Task AppPackageListEventHandlerAsync(object sender, AppPackageListEventArgs e);

        public event EventHandler NotificationsRead;

        public event AppPackageListEventHandlerAsync NotificationDataChangedAsync;

        [JsonProperty("unreadNotifications")]
        public bool UnreadNotifications { get; private set; }

        [JsonIgnore]
        LocalStorageService localStorageService;

        [JsonIgnore]
        MainActivity mainActivity;

        [JsonProperty("notificationDictionary")]
        public Dictionary<string, NotificationData> NotificationDictionary { get; set; }

        /// <summary>
        /// Reads the dictionary directly, so it relies on the dictionary being set, as Default and
        /// the loaded data provide.
        /// </summary>
        [JsonIgnore]
        public bool IsNotificationListEmpty => NotificationDictionary.Count == 0;

        /// <summary>
        /// Cache of summed badge counts keyed by folder id. It is not serialized and starts empty
        /// for each instance, so folder totals are rebuilt after every load.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, int> FolderBadgeCountDictionary { get; set; } = new Dictionary<string, int>();

        [JsonIgnore]
        public static NotificationSerializableData Default => new NotificationSerializableData
        {
            NotificationDictionary = new Dictionary<string, NotificationData>(),
        };

        /// <summary>
        /// Local storage supplies the deserialized object. The non-serialized service and activity
        /// references must be attached here, because saving and app lookups depend on them.
        /// </summary>
        public static NotificationSerializableData GetInstance(MainActivity mainActivity, LocalStorageService localStorageService)
        {
            var instance = localStorageService.LoadNotificationDataList();
            instance.localStorageService = localStorageService;
            instance.mainActivity = mainActivity;

            return instance;
        }

        /// <summary>
        /// Checks the package dictionary first, then the folder cache. With isFolder set, a missing
        /// cache entry is computed through UpdateFolderBadgeCount before the lookup. Without the
        /// flag, a cached folder total is still returned if one exists. Example: a folder whose two
        /// child apps hold 3 and 2 notifications returns 5.
        /// </summary>
        public int GetBadgeCount(string packageName, bool isFolder = false)
        {
            if (NotificationDictionary.ContainsKey(packageName))
            {
                return NotificationDictionary[packageName].GetBadgeCount();
            }

            if (isFolder)
            {
                if (!FolderBadgeCountDictionary.ContainsKey(packageName))
                {
                    // If the folder is not found among the desktop apps, no cache entry is
                    // written, so this returns 0 and the next call tries to compute the total
                    // again.
                    UpdateFolderBadgeCount(packageName);
                }

                if (FolderBadgeCountDictionary.ContainsKey(packageName))
                {
                    return FolderBadgeCountDictionary[packageName];
                }
            }
            else if (FolderBadgeCountDictionary.ContainsKey(packageName))
            {
                return FolderBadgeCountDictionary[packageName];
            }

            return 0;
        }

        /// <summary>
        /// Sums the badge counts of every desktop app whose ParentId equals the folder's package
        /// name. Children are queried without isFolder, so a nested folder adds only a total that
        /// is already cached. The total is stored in the cache and then announced as a change to
        /// the folder id. The cache is written before the event, so a handler that calls
        /// GetBadgeCount gets the stored value instead of starting another update.
        /// </summary>
        public void UpdateFolderBadgeCount(string folderId)
        {
            if (!string.IsNullOrEmpty(folderId))
            {
                var appList = mainActivity.AppService.GetDesktopApps();

                var folder = appList.Find(t => t.PackageName == folderId);
                if (folder == null)
                {
                    return;
                }

                int badgeCount = 0;

                appList.ForEach(t =>
                {
                    if (t != null && t.ParentId == folder.PackageName)
                    {
                        badgeCount += GetBadgeCount(t.PackageName);
                    }
                });

                if (FolderBadgeCountDictionary.ContainsKey(folderId))
                {
                    FolderBadgeCountDictionary[folderId] = badgeCount;
                }
                else
                {
                    FolderBadgeCountDictionary.Add(folderId, badgeCount);
                }

                List<string> changedFolderPackageNameList = new List<string>();
                changedFolderPackageNameList.Add(folderId);

                InvokeNotificationDataListChangedEvent(changedFolderPackageNameList);
            }
        }

        /// <summary>
        /// Cancels every system notification through the listener service, but only while that
        /// service instance exists. Exceptions are reported through
        /// Utilities.SendEmailForBenignException and are not rethrown.
        /// </summary>
        void ClearAllAndroidNotification()
        {
            try
            {
                if (LauncherNotificationListenerService.Instance != null)
                {
                    LauncherNotificationListenerService.Instance.CancelAllNotifications();
                }
            }
            catch (Exception e)
            {
                Utilities.SendEmailForBenignException(mainActivity, e, "ClearAllAndroidNotification");
            }
        }

        /// <summary>
        /// Cancels only the given notifications, by their keys. An empty list skips the call, and
        /// failures are reported and swallowed in the same way as above.
        /// </summary>
        void ClearAndroidNotification(List<NotificationData> notifications)
        {
            try
            {
                if (LauncherNotificationListenerService.Instance != null && notifications.Count > 0)
                {
                    var keys = notifications.Select(t => t.Key).ToArray();
                    LauncherNotificationListenerService.Instance.CancelNotifications(keys);
                }
            }
            catch (Exception e)
            {
                Utilities.SendEmailForBenignException(mainActivity, e, "ClearAndroidNotification");
            }
        }

        public void ClearNotificationDataList()
        {
            // The keys are copied before Clear so that the change event can still name every
            // package that had notifications.
            var changedPackageLists = NotificationDictionary.Keys.ToList();
            NotificationDictionary.Clear();
            localStorageService.SaveNotificationDataList(this);
            InvokeNotificationDataListChangedEvent(changedPackageLists);

            ClearAllAndroidNotification();
        }

        public void RemoveNotificationData(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                return;
            }

            // System notifications for the package are cancelled before the entry is removed,
            // while its list is still available.
            if (NotificationDictionary.ContainsKey(packageName))
            {
                NotificationData notificationData = NotificationDictionary[packageName];
                ClearAndroidNotification(notificationData.Notifications);

                NotificationDictionary.Remove(packageName);
                localStorageService.SaveNotificationDataList(this);

                List<string> changedPackageList = new List<string>();
                changedPackageList.Add(packageName);
                InvokeNotificationDataListChangedEvent(changedPackageList);
            }
        }

        public void MarkNotificationsRead()
        {
            UnreadNotifications = false;
            localStorageService.SaveNotificationDataList(this);
            InvokeNotificationsReadEvent();
        }

        /// <summary>
        /// With Posted, the package's aggregate is fetched or created, then
        /// RemoveMatchingNotification runs before the insert so an updated notification replaces
        /// its earlier copy. Posted also sets the unread flag. With Removed, a known package loses
        /// all its data when the key is empty, or else only the entries with that key. The package
        /// entry is dropped once its list is empty. The change event fires for every non-null
        /// input, even when nothing was changed or saved.
        /// </summary>
        internal void AddNotificationData(NotificationData notificationData, NotificationAction action)
        {
            if (notificationData == null)
            {
                return;
            }

            NotificationData existingNotificationData;

            if (action == NotificationAction.Posted)
            {
                if (NotificationDictionary.ContainsKey(notificationData.PackageName))
                {
                    existingNotificationData = NotificationDictionary[notificationData.PackageName];
                }
                else
                {
                    existingNotificationData = new NotificationData();
                    NotificationDictionary.Add(notificationData.PackageName, existingNotificationData);
                }

                existingNotificationData.RemoveMatchingNotification(notificationData);
                existingNotificationData.AddNotificationData(notificationData);

                UnreadNotifications = true;
                localStorageService.SaveNotificationDataList(this);
            }
            else if (action == NotificationAction.Removed && NotificationDictionary.ContainsKey(notificationData.PackageName))
            {
                if (string.IsNullOrEmpty(notificationData.Key))
                {
                    NotificationDictionary.Remove(notificationData.PackageName);
                }
                else
                {
                    existingNotificationData = NotificationDictionary[notificationData.PackageName];
                    existingNotificationData.RemoveMatchingNotification(notificationData, forceRemove: true);

                    if (existingNotificationData.Notifications.Count == 0)
                    {
                        NotificationDictionary.Remove(notificationData.PackageName);
                    }
                }

                localStorageService.SaveNotificationDataList(this);
            }

            List<string> changedPackageList = new List<string>();
            changedPackageList.Add(notificationData.PackageName);
            InvokeNotificationDataListChangedEvent(changedPackageList);
        }

        /// <summary>
        /// Passes the list of changed package names to subscribers, if there are any.
        /// </summary>
        public void InvokeNotificationDataListChangedEvent(List<string> changedPackageLists)
        {
            NotificationDataChangedAsync?.Invoke(this, new AppPackageListEventArgs(changedPackageLists));
        }

        void InvokeNotificationsReadEvent()
        {
            NotificationsRead?.Invoke(this, new EventArgs());
        }
    }
}
