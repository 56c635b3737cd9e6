/*
 * Keeps the launcher's state in the activity's private Android shared preferences, mostly as JSON
 * strings written with Newtonsoft. App lists are stored as string sets with one JSON string per
 * app, and a shared "saved" flag decides whether any stored list is read back at all. Backup
 * serializes six data sets into named files, either in a local folder or on OneDrive depending on
 * the current LauncherSettings.UseOneDriveForBackup. Restore reads the same files, writes them
 * into preferences through the normal save methods, and recreates the activity. Loaders fall back
 * to defaults when data is missing or malformed, and LoadLauncherSettings also pulls stored values
 * back into device-specific ranges.
 */
using Android.Content;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    /// <summary>
    /// Every member goes through the MainActivity passed to the constructor, for preferences,
    /// resources, the file explorer, OneDrive and app services, and activity recreation, so one
    /// instance is tied to one activity.
    /// </summary>
    public class LocalStorageService
    {
        #region Constants

        /// <summary>
        /// These strings are the keys actually stored in preferences, so changing a value hides
        /// data already saved under the old key rather than moving it.
        /// </summary>
        private const string AppCrashMessageKey = "AppCrashMessage";
        private const string LauncherChangeQuestionAskedKey = "LauncherChangeQuestionAsked";
        private const string AppsCustomMetadataKey = "appsCustomMetadata";
        private const string SavedToLocalStorageKey = "SavedToLocalStorage";
        private const string DesktopAppsKey = "desktopApps";
        /// <summary>
        /// The stored strings do not match the constant names: TiledAppsKey reads and writes
        /// "pinnedApps" and PinnedAppsKey reads and writes "pinnedToTaskBarApps", so both keys must
        /// stay as they are to keep existing lists readable.
        /// </summary>
        private const string TiledAppsKey = "pinnedApps";
        private const string PinnedAppsKey = "pinnedToTaskBarApps";
        private const string RecentlyUsedAppsKey = "recentlyUsedApps";
        private const string SettingsKey = "settings";
        private const string RecycleBinDataKey = "recyclebinData";
        private const string NotificationDataKey = "notificationData";
        private const string DeviceIdentiferKey = "deviceId";
        private const string TimeOfInstallInUtcKey = "timeOfInstall";
        private const string FeatureVersionKey = "featureVersionKey";
        private const string HiddenAppPackagesKey = "hiddenAppPackages";
        /// <summary>
        /// Backup file names shared by backup and restore; restore only finds a file written under
        /// exactly the same name, so both sides must use the same constant.
        /// </summary>
        private const string LauncherSettingsFileName = "D6ABF106.bk";
        private const string TiledAppsFileName = "01288047.bk";
        private const string PinnedAppsFileName = "40E91F64.bk";
        private const string DesktopAppsFileName = "7F8AD13D.bk";
        private const string HiddenAppsFileName = "84DAEB41.bk";
        private const string AppsCustomMetadataFileName = "CB56C9B7.bk";

        #endregion

        #region Properties

        /// <summary>
        /// Set once in the constructor and used afterwards for services, resources, toasts and
        /// Recreate.
        /// </summary>
        private MainActivity MainActivity { get; set; }

        /// <summary>
        /// Obtained once in the constructor; every read and write in this class goes through this
        /// single preferences instance.
        /// </summary>
        private readonly ISharedPreferences sharedPreferences;

        #endregion

        #region Constructor

        public LocalStorageService(MainActivity activity)
        {
            MainActivity = activity;
            // Activity.GetPreferences returns preferences private to this activity, so data saved
            // here is only visible through an activity of the same class.
            sharedPreferences = MainActivity.GetPreferences(FileCreationMode.Private);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Stores the text of true.ToString(), which GetBool reads back with bool.TryParse; there
        /// is no matching setter for false, so a flag only goes back to false when its key is
        /// removed, as ResetSettings does.
        /// </summary>
        private void SetBoolAsTrue(string key)
        {
            PutString(key, true.ToString());
        }

        /// <summary>
        /// Apply on the removal commits that change to memory, then the same editor writes the new
        /// value and Commit saves it synchronously; the boolean returned by Commit is not checked.
        /// </summary>
        private void PutString(string key, string value)
        {
            ISharedPreferencesEditor editor = sharedPreferences.Edit();
            editor.Remove(key);
            editor.Apply();
            editor.PutString(key, value);
            editor.Commit();
        }

        #endregion

        #region Reset

        /// <summary>
        /// Removes the app lists, settings, custom metadata, hidden apps, the saved flag and the
        /// feature version in one Apply. Recently used apps, recycle bin and notification data,
        /// device id, install time, crash message and the launcher-change answer are kept. After
        /// the activity is rebuilt, the app loaders return null because the flag is gone, and
        /// LoadLauncherSettings falls back to DefaultSettings because the stored string is empty.
        /// </summary>
        internal void ResetSettings()
        {
            ISharedPreferencesEditor editor = sharedPreferences.Edit();
            editor.Remove(DesktopAppsKey);
            editor.Remove(SettingsKey);
            editor.Remove(PinnedAppsKey);
            editor.Remove(AppsCustomMetadataKey);
            editor.Remove(TiledAppsKey);
            editor.Remove(HiddenAppPackagesKey);
            editor.Remove(SavedToLocalStorageKey);
            editor.Remove(FeatureVersionKey);
            editor.Apply();
            MainActivity.Recreate();
        }

        #endregion

        #region Backup/Restore

        /// <summary>
        /// Checks the source first. In local mode it needs write-storage permission and an existing
        /// folder; in OneDrive mode it needs the folder to exist remotely. It then restores six
        /// files in the same order BackupSettingsAsync writes them, reporting progress after each
        /// one. Each file succeeds or fails on its own, so a missing or broken file does not stop
        /// the others. The activity is recreated only if at least one file was applied.
        /// </summary>
        internal async Task RestoreSettingsAsync(string directoryPath, Action<int> restoreProgressHander)
        {
            // The mode is read from the settings in memory at call time, and
            // DeserializeObjectsAsync reads the same flag again for each file.
            if (!MainActivity.LauncherSettings.UseOneDriveForBackup)
            {
                // If the permission check fails, the method returns without a toast or any
                // progress report.
                if (!MainActivity.PermissionsManager.CheckWriteStoragePermission(PermissionsManager.StoragePermissionRequestId))
                {
                    return;
                }

                // The early returns here and below happen before the try block, so the progress
                // handler never receives its final 100 on these paths.
                if (!new Java.IO.File(directoryPath).Exists())
                {
                    // The toast shows the folder as a breadcrumb path rather than the raw
                    // directory path.
                    var fileExplorerPath = MainActivity.FileExplorerService.GetBreadCrumPathForSystemFolder(StorageMediaType.Files, directoryPath);
                    var msg = string.Format(MainActivity.GetString(Resource.String.settings_folder_not_found_message), fileExplorerPath);
                    Utilities.ShowToast(MainActivity, msg);
                    return;
                }
            }
            else if (!await MainActivity.OneDriveService.ExistsAsync(directoryPath))
            {
                var fileExplorerPath = MainActivity.FileExplorerService.GetBreadCrumPathForSystemFolder(StorageMediaType.OneDrive, directoryPath);
                var msg = string.Format(MainActivity.GetString(Resource.String.settings_folder_not_found_message), fileExplorerPath);
                Utilities.ShowToast(MainActivity, msg);
                return;
            }

            // Becomes true only when at least one file is applied; it is checked after the finally
            // block so that progress reaches 100 before the activity is recreated.
            bool toRestart = false;

            try
            {
                // With 8 steps and integer division, the seven reports are 12, 25, 37, 50, 62, 75
                // and 87 (for example 3 * 100 / 8 = 37); the finally block then supplies 100.
                var currentStep = 1;
                var totalSteps = 8;

                restoreProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                // Each call pairs its type argument with the BackupType that
                // DeserializeObjectsAsync uses to choose the save method, so the two must change
                // together.
                var isLauncherSettingsRestored = await DeserializeObjectsAsync<LauncherSettings>(directoryPath, LauncherSettingsFileName, BackupType.LauncherSettings);
                restoreProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var isTiledAppsRestored = await DeserializeObjectsAsync<List<App>>(directoryPath, TiledAppsFileName, BackupType.TiledApps);
                restoreProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var isPinnedAppsRestored = await DeserializeObjectsAsync<List<App>>(directoryPath, PinnedAppsFileName, BackupType.PinnedApps);
                restoreProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var isDesktopAppsRestored = await DeserializeObjectsAsync<List<DesktopApp>>(directoryPath, DesktopAppsFileName, BackupType.DesktopApps);
                restoreProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var isHiddenAppsRestored = await DeserializeObjectsAsync<HashSet<string>>(directoryPath, HiddenAppsFileName, BackupType.HiddenApps);
                restoreProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var isAppsMetadataRestored = await DeserializeObjectsAsync<AppsCustomMetadata>(directoryPath, AppsCustomMetadataFileName, BackupType.AppsMetadata);
                restoreProgressHander?.Invoke((currentStep++) * 100 / totalSteps);

                // A partial restore still counts: any single true result makes toRestart true.
                if (isLauncherSettingsRestored || isTiledAppsRestored || isPinnedAppsRestored || isDesktopAppsRestored || isHiddenAppsRestored || isAppsMetadataRestored)
                {
                    toRestart = true;
                }
            }
            catch { }
            finally
            {
                // Runs after the awaited steps even when one throws, so a progress dialog driven
                // by this handler always sees completion once the try block is entered.
                restoreProgressHander?.Invoke(100);
            }

            if (toRestart)
            {
                // Recreating the activity makes it rebuild its views from the preferences the
                // restore has just rewritten.
                MainActivity.Recreate();
            }
        }

        /// <summary>
        /// Reads one backup file and returns false for null or empty content, for any exception
        /// during deserialization or saving, and for a BackupType without a case below. Otherwise
        /// it writes the object into preferences through the matching save method and returns true.
        /// The object is converted with "as", so a type argument that does not match the BackupType
        /// gives the save method null.
        /// </summary>
        private async Task<bool> DeserializeObjectsAsync<T>(string dirPath, string fileName, BackupType backupType)
        {
            // In OneDrive mode this combined path is passed as the remote path. The local branch
            // instead gives FileUtilities the directory and file name separately.
            var localPath = Path.Combine(dirPath, fileName);
            var content = MainActivity.LauncherSettings.UseOneDriveForBackup ?
                await MainActivity.OneDriveService.ReadFileAsync(localPath) :
                FileUtilities.ReadFromFile(MainActivity, dirPath, fileName);

            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    var obj = JsonConvert.DeserializeObject<T>(content);
                    switch (backupType)
                    {
                        case BackupType.LauncherSettings:
                            var launcherSettings = obj as LauncherSettings;
                            SaveSettings(launcherSettings);
                            return true;
                        case BackupType.TiledApps:
                            var tiledApps = obj as List<App>;
                            // Going through SaveTiledAppsToStorage renumbers SortRank from the
                            // restored list order, so the order of the backed-up JSON array
                            // decides tile order.
                            SaveTiledAppsToStorage(tiledApps);
                            return true;
                        case BackupType.PinnedApps:
                            var pinnedApps = obj as List<App>;
                            SavePinnedAppsToStorage(pinnedApps);
                            return true;
                        case BackupType.DesktopApps:
                            var desktopApps = obj as List<DesktopApp>;
                            SaveDesktopAppsToStorage(desktopApps);
                            return true;
                        case BackupType.HiddenApps:
                            var hiddenApps = obj as HashSet<string>;
                            SaveHiddenAppsToStorage(hiddenApps);
                            return true;
                        case BackupType.AppsMetadata:
                            var appsCustomMetadata = obj as AppsCustomMetadata;
                            SaveAppsCustomMetadataToStorage(appsCustomMetadata);
                            return true;
                    }
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Returns true in OneDrive mode only when the upload with "replace" reports
        /// FileActionState.Succeeded; in local mode it returns whatever
        /// FileUtilities.WriteToFileAsync reports.
        /// </summary>
        private async Task<bool> WriteSettingsAsync(string directory, string fileName, string content)
        {
            return MainActivity.LauncherSettings.UseOneDriveForBackup ?
                await MainActivity.OneDriveService.UploadToFileAsync(directory, fileName, content,"replace") == FileActionState.Succeeded :
                await FileUtilities.WriteToFileAsync(MainActivity, directory, fileName, content);
        }

        /// <summary>
        /// Empties the target folder, on OneDrive or on the device, so that it holds only the files
        /// the following backup writes.
        /// </summary>
        private async Task ClearSettingsDirectoryAsync(string directory)
        {
            if (MainActivity.LauncherSettings.UseOneDriveForBackup)
            {
                await MainActivity.OneDriveService.ClearFolderAsync(directory);
            }
            else
            {
                await FileUtilities.ClearDirectoryAsync(directory);
            }
        }

        /// <summary>
        /// Clears the target folder, then writes six JSON files in the restore order, reporting the
        /// same progress values as RestoreSettingsAsync (12 to 87, then 100). The toast reports
        /// full success when all six writes succeed, partial success when some do, and a generic
        /// error when none do. An exception anywhere shows a separate backup error toast.
        /// </summary>
        internal async Task BackupSettingsAsync(string directoryPath, Action<int> backupProgressHander)
        {
            try
            {
                // Clearing comes before any write, so the folder's previous files are gone even if
                // every later write fails.
                await ClearSettingsDirectoryAsync(directoryPath);
                var currentStep = 1;
                var totalSteps = 8;

                backupProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                // The serialized settings include UseOneDriveForBackup itself, so a restore also
                // brings back the backup mode that was active when the backup was made.
                var launcherSettingsJsonString = JsonConvert.SerializeObject(MainActivity.LauncherSettings);
                var settingsSaved = await WriteSettingsAsync(directoryPath, LauncherSettingsFileName, launcherSettingsJsonString);
                backupProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                // The three app lists come from AppService's current state, while hidden apps and
                // custom metadata below are read from preferences.
                var tiledAppsJsonString = JsonConvert.SerializeObject(MainActivity.AppService.GetTiledApps());
                var tiledAppsSaved = await WriteSettingsAsync(directoryPath, TiledAppsFileName, tiledAppsJsonString);
                backupProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var pinnedAppsJsonString = JsonConvert.SerializeObject(MainActivity.AppService.GetPinnedApps());
                var pinnedAppsSaved = await WriteSettingsAsync(directoryPath, PinnedAppsFileName, pinnedAppsJsonString);
                backupProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var desktopAppsJsonString = JsonConvert.SerializeObject(MainActivity.AppService.GetDesktopApps());
                var desktopAppsSaved = await WriteSettingsAsync(directoryPath, DesktopAppsFileName, desktopAppsJsonString);
                backupProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var hiddenAppsJsonString = JsonConvert.SerializeObject(GetHiddenAppsFromStorage());
                var hiddenAppsSaved = await WriteSettingsAsync(directoryPath, HiddenAppsFileName, hiddenAppsJsonString); ;
                backupProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                var appsCustomMetadataJsonString = JsonConvert.SerializeObject(GetAppsCustomMetadataFromStorage());
                var appsMetadataSaved = await WriteSettingsAsync(directoryPath, AppsCustomMetadataFileName, appsCustomMetadataJsonString);
                backupProgressHander?.Invoke((currentStep++) * 100 / totalSteps);
                // The backup mode is read again here to choose the breadcrumb root shown in the
                // toast.
                var fileExplorerType = MainActivity.LauncherSettings.UseOneDriveForBackup ? StorageMediaType.OneDrive : StorageMediaType.Files;
                var fileExplorerPath = MainActivity.FileExplorerService.GetBreadCrumPathForSystemFolder(fileExplorerType, directoryPath);
                // Called on every pass that reaches this point, whether or not the writes
                // succeeded, and before any toast is shown.
                MainActivity.FileExplorerService.InvokeConventionalFolderUpdated();
                // For example, if five writes succeed and the metadata write fails, the
                // partial-success message is shown.
                if (settingsSaved && tiledAppsSaved && pinnedAppsSaved && desktopAppsSaved && hiddenAppsSaved && appsMetadataSaved)
                {
                    var msg = string.Format(MainActivity.GetString(Resource.String.settings_saved_successfully_message), fileExplorerPath);
                    Utilities.ShowToast(MainActivity, msg);
                }
                else if (settingsSaved || tiledAppsSaved || pinnedAppsSaved || desktopAppsSaved || hiddenAppsSaved || appsMetadataSaved)
                {
                    var msg = string.Format(MainActivity.GetString(Resource.String.settings_saved_partially_successfully_message), fileExplorerPath);
                    Utilities.ShowToast(MainActivity, msg);
                }
                else
                {
                    Utilities.ShowToast(MainActivity, Resource.String.some_error_occurred_message);
                }

            }
            catch
            {
                // Only exceptions reach this toast; writes that simply return false are handled by
                // the messages above.
                Utilities.ShowToast(MainActivity, Resource.String.some_error_occurred_message_while_backup);
            }
            finally
            {
                backupProgressHander?.Invoke(100);
            }
        }

        #endregion

        #region Storage

        /// <summary>
        /// Android string sets have no order, so app lists keep their order through the SortRank
        /// stored inside each JSON entry, and duplicate strings collapse into one.
        /// </summary>
        private void PutStringSet(string key, ICollection<string> value)
        {
            ISharedPreferencesEditor editor = sharedPreferences.Edit();
            editor.Remove(key);
            editor.Apply();
            editor.PutStringSet(key, value);
            editor.Commit();
        }

        /// <summary>
        /// A missing key reads as an empty string, which bool.TryParse rejects, so unset flags read
        /// as false.
        /// </summary>
        private bool GetBool(string key)
        {
            if (bool.TryParse(GetString(key), out var savedBool))
            {
                return savedBool;
            }

            return false;
        }

        /// <summary>
        /// Unset or non-numeric values read as 0, which is what FeatureVersion returns before it is
        /// first set.
        /// </summary>
        private int GetInt(string key)
        {
            if (int.TryParse(GetString(key), out var savedInt))
            {
                return savedInt;
            }

            return 0;
        }

        /// <summary>
        /// Written with the invariant culture so that the digits read back by GetInt do not depend
        /// on the device locale.
        /// </summary>
        private void PutInt(string key, int value)
        {
            PutString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Missing keys read as an empty string; the JSON loaders below deserialize that to null
        /// and then use their default value.
        /// </summary>
        private string GetString(string key)
        {
            return sharedPreferences.GetString(key, string.Empty);
        }

        /// <summary>
        /// Returns null, not an empty set, when the key has never been written; callers check for
        /// this.
        /// </summary>
        private ICollection<string> GetStringSet(string key)
        {
            return sharedPreferences.GetStringSet(key, null);
        }

        /// <summary>
        /// Tiled, pinned and recently used lists share SaveAppsToStorage and differ only in the
        /// preference key.
        /// </summary>
        internal void SaveTiledAppsToStorage(List<App> apps)
        {
            SaveAppsToStorage(apps, TiledAppsKey);
        }

        internal void SavePinnedAppsToStorage(List<App> apps)
        {
            SaveAppsToStorage(apps, PinnedAppsKey);
        }

        internal void SaveRecentlyUsedAppsToStorage(List<App> apps)
        {
            SaveAppsToStorage(apps, RecentlyUsedAppsKey);
        }

        /// <summary>
        /// Numbers the apps by list position, so [A, B, C] get SortRank 0, 1 and 2, and stores each
        /// app as its own JSON string in the key's string set. The SortRank change is made on the
        /// App objects passed in, so the caller's objects see it too. Any exception, including a
        /// null list, is swallowed, and the key keeps its previous contents.
        /// </summary>
        private void SaveAppsToStorage(List<App> apps, string appKey)
        {
            try
            {
                // The flag is set before serialization and is shared with desktop apps, so it
                // stays true even if this save later fails.
                SetBoolAsTrue(SavedToLocalStorageKey);
                List<string> newAppsList = new List<string>();
                var i = 0;
                foreach (var app in apps)
                {
                    app.SortRank = i++;
                    newAppsList.Add(JsonConvert.SerializeObject(app));
                }

                PutStringSet(appKey, newAppsList);
            }
            catch { }
        }

        /// <summary>
        /// Returns null until any app list or desktop list has been saved; the returned order
        /// follows the string set, so SortRank, not enumeration order, carries the saved position.
        /// </summary>
        internal IEnumerable<App> LoadTiledAppsFromStorage()
        {
            return LoadAppsFromStorage(TiledAppsKey);
        }

        internal IEnumerable<App> LoadPinnedAppsFromStorage()
        {
            return LoadAppsFromStorage(PinnedAppsKey);
        }

        internal IEnumerable<App> LoadRecentlyUsedAppsFromStorage()
        {
            return LoadAppsFromStorage(RecentlyUsedAppsKey);
        }

        #endregion

        #region Getter/Setters

        /// <summary>
        /// Reads false until the question is recorded; assigning false does nothing, and
        /// ResetSettings does not remove this key, so the answer survives a reset.
        /// </summary>
        public bool AskedQuestionAboutLauncherChange
        {
            get { return GetBool(LauncherChangeQuestionAskedKey); }
            set { if (value == true) { SetBoolAsTrue(LauncherChangeQuestionAskedKey); } }
        }

        /// <summary>
        /// Creates the id on first request from the first dash-separated group of a new GUID (eight
        /// hex characters in the default format) and stores it, so every later call returns the
        /// same value.
        /// </summary>
        public string GetDeviceIdentifer()
        {
            var id = GetString(DeviceIdentiferKey);
            if (string.IsNullOrEmpty(id))
            {
                id = System.Guid.NewGuid().ToString().Split("-")[0];
                PutString(DeviceIdentiferKey, id);
            }

            return id;
        }

        /// <summary>
        /// When no stored value parses, this stores the current UTC time as an invariant-culture
        /// string and returns it, so the first call fixes the install time. AssumeUniversal makes
        /// the parse treat that stored string, which carries no zone, as UTC.
        /// </summary>
        public DateTime GetDateOfInstallInUtc()
        {
            try
            {
                DateTime timeOfInstall;
                if (!DateTime.TryParse(GetString(TimeOfInstallInUtcKey), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out timeOfInstall))
                {
                    var now = DateTime.UtcNow;
                    PutString(TimeOfInstallInUtcKey, now.ToString(CultureInfo.InvariantCulture));
                    return now;
                }
                return timeOfInstall;
            }
            catch { }
            // Reached only if storing or parsing throws; this returns the current time without
            // storing it, so the next call tries again.
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Reads 0 until set, and again after ResetSettings removes the key.
        /// </summary>
        public int FeatureVersion
        {
            get { return GetInt(FeatureVersionKey); }
            set { PutInt(FeatureVersionKey, value); }
        }


        /// <summary>
        /// Raises WallpaperRefreshed with this service as the sender and empty event arguments; it
        /// does nothing when no handler is attached.
        /// </summary>
        public void RaiseWallPaperRefreshedEvent()
        {
            WallpaperRefreshed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Reads an empty string when no message is stored; assigning null is ignored, while
        /// assigning an empty string overwrites the stored message.
        /// </summary>
        public string AppCrashMessageFromLastRun
        {
            get { return GetString(AppCrashMessageKey); }
            set { if (value != null) { PutString(AppCrashMessageKey, value); } }
        }

        #endregion

        #region App Methods

        /// <summary>
        /// Returns null when the saved flag is false or the key has no set, and a possibly empty
        /// list otherwise. An entry that fails to deserialize is skipped and reported with the key
        /// name, so one bad entry does not lose the others.
        /// </summary>
        private IEnumerable<App> LoadAppsFromStorage(string appKey)
        {
            if (!GetBool(SavedToLocalStorageKey))
            {
                return null;
            }

            var jsonAppList = GetStringSet(appKey);
            List<App> appList = null;

            if (jsonAppList != null)
            {
                appList = new List<App>();
                foreach (var jsonApp in jsonAppList)
                {
                    try
                    {
                        var app = JsonConvert.DeserializeObject<App>(jsonApp);
                        appList.Add(app);
                    }
                    catch (Exception e)
                    {
                        Utilities.SendEmailForBenignException(MainActivity, e, "Loading Apps=" + appKey);
                    }
                }
            }

            return appList;
        }

        /// <summary>
        /// Stored as a single JSON string, unlike the app lists; a null argument is stored as the
        /// JSON text null, which the getter turns back into the default.
        /// </summary>
        internal void SaveAppsCustomMetadataToStorage(AppsCustomMetadata appsCustomMetadata)
        {
            var jsonAppList = JsonConvert.SerializeObject(appsCustomMetadata);
            PutString(AppsCustomMetadataKey, jsonAppList);
        }

        /// <summary>
        /// Empty, missing or null JSON yields AppsCustomMetadata.Default. Only JsonReaderException
        /// is caught, so other deserialization errors reach the caller.
        /// </summary>
        internal AppsCustomMetadata GetAppsCustomMetadataFromStorage()
        {
            var json = GetString(AppsCustomMetadataKey);
            AppsCustomMetadata appsCustomMetadata;
            try
            {
                appsCustomMetadata = JsonConvert.DeserializeObject<AppsCustomMetadata>(json);
                if (appsCustomMetadata is null)
                {
                    appsCustomMetadata = AppsCustomMetadata.Default;
                }
            }
            catch (JsonReaderException)
            {
                appsCustomMetadata = AppsCustomMetadata.Default;
            }
            return appsCustomMetadata;
        }

        /// <summary>
        /// Stored as a plain string set with no JSON wrapping, so each package name is one set
        /// element.
        /// </summary>
        internal void SaveHiddenAppsToStorage(HashSet<string> hiddenAppPackages)
        {
            PutStringSet(HiddenAppPackagesKey, hiddenAppPackages);
        }

        /// <summary>
        /// Copies into a new HashSet because Android's documentation says the set returned by
        /// GetStringSet must not be modified; when nothing is stored, the result is an empty set,
        /// never null.
        /// </summary>
        internal HashSet<string> GetHiddenAppsFromStorage()
        {
            var hiddenAppsJsonList = GetStringSet(HiddenAppPackagesKey);
            if (hiddenAppsJsonList is not null)
            {
                return new HashSet<string>(hiddenAppsJsonList);
            }

            return new HashSet<string>();
        }

        #endregion

        #region Desktop App Methods

        /// <summary>
        /// Raised through RaiseWallPaperRefreshedEvent; handlers receive no extra data.
        /// </summary>
        public event EventHandler WallpaperRefreshed;

        /// <summary>
        /// Unlike SaveAppsToStorage, this assigns no SortRank and has no try block, so a null list
        /// or a serialization error reaches the caller. It also sets the shared saved flag.
        /// </summary>
        public void SaveDesktopAppsToStorage(List<DesktopApp> desktopApps)
        {
            SetBoolAsTrue(SavedToLocalStorageKey);
            List<string> newAppsList = new List<string>();
            foreach (var app in desktopApps)
            {
                newAppsList.Add(JsonConvert.SerializeObject(app));
            }

            PutStringSet(DesktopAppsKey, newAppsList);
        }

        /// <summary>
        /// Follows the same null and bad-entry rules as LoadAppsFromStorage, but the failure report
        /// includes the raw JSON of the entry that failed.
        /// </summary>
        public List<DesktopApp> LoadDesktopAppsFromStorage()
        {
            if (!GetBool(SavedToLocalStorageKey))
            {
                return null;
            }

            var jsonAppList = GetStringSet(DesktopAppsKey);
            List<DesktopApp> appList = null;

            if (jsonAppList != null)
            {
                appList = new List<DesktopApp>();
                foreach (var jsonApp in jsonAppList)
                {
                    try
                    {
                        var app = JsonConvert.DeserializeObject<DesktopApp>(jsonApp);
                        // An entry saved without span values deserializes them as 0; raising them
                        // to 1 gives every desktop item at least one cell in each direction.
                        if (app.SpanX == 0)
                        {
                            app.SpanX = 1;
                        }
                        if (app.SpanY == 0)
                        {
                            app.SpanY = 1;
                        }
                        appList.Add(app);
                    }
                    catch (Exception e)
                    {
                        Utilities.SendEmailForBenignException(MainActivity, e, "Loading App=" + jsonApp);
                    }
                }
            }

            return appList;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Writes only the settings JSON and does not touch the saved flag, so restoring settings
        /// alone does not make the app loaders return data.
        /// </summary>
        public void SaveSettings(LauncherSettings settings)
        {
            var jsonSettings = JsonConvert.SerializeObject(settings);
            PutString(SettingsKey, jsonSettings);
        }

        #endregion

        #region Notification

        /// <summary>
        /// Stored as one JSON string under its own key, which ResetSettings leaves in place.
        /// </summary>
        internal void SaveNotificationDataList(NotificationSerializableData notificationDataList)
        {
            var json = JsonConvert.SerializeObject(notificationDataList);
            PutString(NotificationDataKey, json);
        }

        /// <summary>
        /// Empty, missing or null JSON yields NotificationSerializableData.Default; only
        /// JsonReaderException is caught.
        /// </summary>
        internal NotificationSerializableData LoadNotificationDataList()
        {
            var json = GetString(NotificationDataKey);
            NotificationSerializableData notificationData;
            try
            {
                notificationData = JsonConvert.DeserializeObject<NotificationSerializableData>(json);
                if (notificationData is null)
                {
                    notificationData = NotificationSerializableData.Default;
                }
            }
            catch (JsonReaderException)
            {
                notificationData = NotificationSerializableData.Default;
            }
            return notificationData;
        }

        #endregion

        #region Recycle Bin

        /// <summary>
        /// Stored as one JSON string; ResetSettings does not remove this key, so the mapping
        /// survives a reset.
        /// </summary>
        public void SaveRecycleBinMappingData(RecycleBinSerializableData mappingData)
        {
            var json = JsonConvert.SerializeObject(mappingData);
            PutString(RecycleBinDataKey, json);
        }

        /// <summary>
        /// Falls back to RecycleBinSerializableData.DefaultData on empty, null or unreadable JSON;
        /// other exception types propagate.
        /// </summary>
        public RecycleBinSerializableData LoadRecycleBinMappingData()
        {
            var json = GetString(RecycleBinDataKey);
            RecycleBinSerializableData mappingData;
            try
            {
                mappingData = JsonConvert.DeserializeObject<RecycleBinSerializableData>(json);
                if (mappingData is null)
                {
                    mappingData = RecycleBinSerializableData.DefaultData;
                }
            }
            catch (JsonReaderException)
            {
                mappingData = RecycleBinSerializableData.DefaultData;
            }
            return mappingData;
        }

        #endregion

        #region Launcher Settings

        /// <summary>
        /// Deserializes the stored settings, or uses DefaultSettings when there are none, then
        /// corrects each field that is out of range against resource values and DeviceConstants.
        /// The corrections are made only on the returned object; nothing is written back to
        /// preferences here.
        /// </summary>
        public LauncherSettings LoadLauncherSettings()
        {
            var json = GetString(SettingsKey);
            LauncherSettings launcherSettings;
            try
            {
                launcherSettings = JsonConvert.DeserializeObject<LauncherSettings>(json);
                if (launcherSettings is null)
                {
                    launcherSettings = LauncherSettings.DefaultSettings;
                }
            }
            catch (JsonReaderException)
            {
                launcherSettings = LauncherSettings.DefaultSettings;
            }

            // Both grid dimensions are checked against the same pair, min_cell_x as the lower
            // bound and max_cells_y as the upper bound. If the minimum were 4, an out-of-range
            // CellsCountX would become 5 and an out-of-range CellsCountY would become 6.
            var CellsCountXMinValue = MainActivity.Resources.GetInteger(Resource.Integer.min_cell_x);
            var CellsCountYMaxValue = MainActivity.Resources.GetInteger(Resource.Integer.max_cells_y);

            if (launcherSettings.CellsCountX < CellsCountXMinValue || launcherSettings.CellsCountX > CellsCountYMaxValue)
            {
                launcherSettings.CellsCountX = (CellsCountXMinValue + 1);
            }

            if (launcherSettings.CellsCountY < CellsCountXMinValue || launcherSettings.CellsCountY > CellsCountYMaxValue)
            {
                launcherSettings.CellsCountY = (CellsCountXMinValue + 2);
            }

            // Zero or negative sizes count as unset and take the device default, so a stored value
            // only survives if it is positive.
            if (launcherSettings.CalendarWidth <= 0)
            {
                launcherSettings.CalendarWidth = MainActivity.DeviceConstants.DefaultCalendarWidth;
            }

            if (launcherSettings.CalendarHeight <= 0)
            {
                launcherSettings.CalendarHeight = MainActivity.DeviceConstants.DefaultCalendarHeight;
            }

            if (launcherSettings.SearchViewHeight <= 0)
            {
                launcherSettings.SearchViewHeight = MainActivity.DeviceConstants.DefaultSearchViewHeight;
            }

            if (launcherSettings.SearchViewWidth <= 0)
            {
                launcherSettings.SearchViewWidth = MainActivity.DeviceConstants.DefaultSearchViewWidth;
            }

            if (launcherSettings.WidgetViewHeight <= 0)
            {
                launcherSettings.WidgetViewHeight = MainActivity.DeviceConstants.DefaultWidgetViewHeight;
            }

            if (launcherSettings.WidgetViewWidth <= 0)
            {
                launcherSettings.WidgetViewWidth = MainActivity.DeviceConstants.DefaultWidgetViewWidth;
            }

            if (launcherSettings.NotificationHeight <= 0)
            {
                launcherSettings.NotificationHeight = MainActivity.DeviceConstants.DefaultNotificationHeight;
            }

            // These two checks only replace 0, so a negative stored start view size is kept.
            if (launcherSettings.StartViewHeight == 0)
            {
                launcherSettings.StartViewHeight = MainActivity.DeviceConstants.StartViewDefaultHeight;
            }

            if (launcherSettings.StartViewWidth == 0)
            {
                launcherSettings.StartViewWidth = MainActivity.DeviceConstants.StartViewDefaultWidth;
            }

            // Only an upper cap is applied; values below the maximum, including negative ones, are
            // kept.
            if (launcherSettings.TransparencyPercentage > MainActivity.DeviceConstants.MaxTransparencyPercentage)
            {
                launcherSettings.TransparencyPercentage = MainActivity.DeviceConstants.MaxTransparencyPercentage;
            }

            if (launcherSettings.TileWidth == 0)
            {
                launcherSettings.TileWidth = MainActivity.DeviceConstants.TileControlTileWidth;
            }

            // A value of 0 means unset and takes the default size; any other value is clamped to
            // the range from AppMinSize to AppMaxSize.
            if (launcherSettings.DesktopAppSize == 0)
            {
                launcherSettings.DesktopAppSize = MainActivity.DeviceConstants.AppDefaultSize;
            }
            else if (launcherSettings.DesktopAppSize < MainActivity.DeviceConstants.AppMinSize)
            {
                launcherSettings.DesktopAppSize = MainActivity.DeviceConstants.AppMinSize;
            }
            else if (launcherSettings.DesktopAppSize > MainActivity.DeviceConstants.AppMaxSize)
            {
                launcherSettings.DesktopAppSize = MainActivity.DeviceConstants.AppMaxSize;
            }

            // Same rule as DesktopAppSize: 0 takes the default label size, and other values are
            // clamped to the label minimum and maximum.
            if (launcherSettings.DesktopAppLabelSize == 0)
            {
                launcherSettings.DesktopAppLabelSize = MainActivity.DeviceConstants.AppLabelDefaultSize;
            }
            else if (launcherSettings.DesktopAppLabelSize < MainActivity.DeviceConstants.AppLabelMinSize)
            {
                launcherSettings.DesktopAppLabelSize = MainActivity.DeviceConstants.AppLabelMinSize;
            }
            else if (launcherSettings.DesktopAppLabelSize > MainActivity.DeviceConstants.AppLabelMaxSize)
            {
                launcherSettings.DesktopAppLabelSize = MainActivity.DeviceConstants.AppLabelMaxSize;
            }

            // Out-of-range column counts are reset to the default instead of clamped to the nearer
            // bound.
            if (launcherSettings.TiledAppsColumnsCount < MainActivity.DeviceConstants.PinnedAppsColumnsCountMin ||
                launcherSettings.TiledAppsColumnsCount > MainActivity.DeviceConstants.PinnedAppsColumnsCountMax)
            {
                launcherSettings.TiledAppsColumnsCount = MainActivity.DeviceConstants.PinnedAppsColumnsCountDefault;
            }

            // Keeps the index valid for WallPaperDrawables; for example, with 5 wallpapers an
            // index of 5 or -1 becomes 0.
            if (launcherSettings.WinXWallpaperIndex >= PersonalizeSettingsData.WallPaperDrawables.Count ||
                launcherSettings.WinXWallpaperIndex < 0)
            {
                launcherSettings.WinXWallpaperIndex = 0;
            }

            // Valid hours are 1 through 23; 0 and 24 both become 1.
            if (launcherSettings.SlideshowTimerHours >= 24 ||
                launcherSettings.SlideshowTimerHours < 1)
            {
                launcherSettings.SlideshowTimerHours = 1;
            }

            // Only a null list is replaced; an empty list is kept as the user's choice.
            if (launcherSettings.SelectedQuickActions == null)
            {
                launcherSettings.SelectedQuickActions = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 16 };
            }

            // ParseColor throws for text that is not a color string. Such a value is then read as
            // an index into ThemeColors, so "3" becomes ThemeColors[3], and text that is not a
            // number leaves intValue at 0, giving the first entry.
            try { Android.Graphics.Color.ParseColor(launcherSettings.ThemeColor); }
            catch
            {
                int.TryParse(launcherSettings.ThemeColor, out var intValue);
                launcherSettings.ThemeColor = PersonalizeSettingsData.ThemeColors[intValue];
            }

            try { Android.Graphics.Color.ParseColor(launcherSettings.TilesColor); }
            catch
            {
                int.TryParse(launcherSettings.TilesColor, out var intValue);
                launcherSettings.TilesColor = PersonalizeSettingsData.TileColors[intValue];
            }

            try { Android.Graphics.Color.ParseColor(launcherSettings.DesktopColor); }
            catch
            {
                int.TryParse(launcherSettings.DesktopColor, out var intValue);
                launcherSettings.DesktopColor = PersonalizeSettingsData.DesktopColors[intValue];
            }

            // Folder colors are not read as an index: any value that fails to parse is replaced by
            // the first entry of the matching color list.
            try { Android.Graphics.Color.ParseColor(launcherSettings.FolderColor); }
            catch
            {
                launcherSettings.FolderColor = PersonalizeSettingsData.FolderColors[0];
            }

            try { Android.Graphics.Color.ParseColor(launcherSettings.DownloadFolderColor); }
            catch { launcherSettings.DownloadFolderColor = PersonalizeSettingsData.DownloadFolderColors[0]; }

            try { Android.Graphics.Color.ParseColor(launcherSettings.DownloadFolderColor); }
            catch { launcherSettings.DownloadFolderColor = PersonalizeSettingsData.DownloadFolderColors[0]; }

            try { Android.Graphics.Color.ParseColor(launcherSettings.DocumentsFolderColor); }
            catch { launcherSettings.DocumentsFolderColor = PersonalizeSettingsData.DocumentsFolderColors[0]; }

            try { Android.Graphics.Color.ParseColor(launcherSettings.DesktopFolderColor); }
            catch { launcherSettings.DesktopFolderColor = PersonalizeSettingsData.DesktopFolderColors[0]; }

            try { Android.Graphics.Color.ParseColor(launcherSettings.OnedriveFolderColor); }
            catch { launcherSettings.OnedriveFolderColor = PersonalizeSettingsData.OnedriveFolderColors[0]; }

            try { Android.Graphics.Color.ParseColor(launcherSettings.PictureFolderColor); }
            catch { launcherSettings.PictureFolderColor = PersonalizeSettingsData.PictureFolderColors[0]; }

            try { Android.Graphics.Color.ParseColor(launcherSettings.VideoFolderColor); }
            catch { launcherSettings.VideoFolderColor = PersonalizeSettingsData.VideoFolderColors[0]; }

            try { Android.Graphics.Color.ParseColor(launcherSettings.AudioFolderColor); }
            catch { launcherSettings.AudioFolderColor = PersonalizeSettingsData.AudioFolderColors[0]; }

            // The caller receives the corrected object.
            return launcherSettings;
        }

        #endregion
    }
}
