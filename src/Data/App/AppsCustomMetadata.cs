/*
 * Keeps per-app user overrides, a custom label and an icon-pack icon, in one dictionary keyed by
 * the string IconPackService.CreateKeyForDictionary builds from package name and Name. Every
 * lookup and edit first turns an IAppUniqueInfo into that key through CreateKey, then reads,
 * updates or adds the matching AppCustomMetadata entry. Label and icon-pack fields share one
 * entry, so clearing one keeps the entry while the other is still set.
 * RegroupAppsCustomMetadataPivotOnIconPackPackage gives the reverse view, grouping entries by
 * icon-pack package. The dictionary and bitmaps go to JSON; the LauncherActivityInfo handles do
 * not and must be set again after loading.
 */
using Android.Content.PM;
using Android.Graphics;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    /// <summary>
    /// Every method indexes AppCustomMetadataDictionary directly, so it must be non-null before any
    /// call; Default supplies an empty one.
    /// </summary>
    public class AppsCustomMetadata
    {
        [JsonProperty("appCustomMetadataDictionary")]
        public Dictionary<string, AppCustomMetadata> AppCustomMetadataDictionary { get; set; }

        /// <summary>
        /// Builds a fresh empty instance on each get, so two callers never share a dictionary
        /// through this property; JsonIgnore keeps it out of saved data.
        /// </summary>
        [JsonIgnore]
        public static AppsCustomMetadata Default
        {
            get
            {
                return new AppsCustomMetadata
                {
                    AppCustomMetadataDictionary = new Dictionary<string, AppCustomMetadata>()
                };
            }
        }

        /// <summary>
        /// Returns the stored entry for the app, or null when none exists; the entry is a class
        /// instance returned by reference, so edits to it change the stored data.
        /// </summary>
        public AppCustomMetadata FindMetaData(
            IAppUniqueInfo appUniqueInfo)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                return AppCustomMetadataDictionary[key];
            }
            return null;
        }

        /// <summary>
        /// Groups entries by IconPackPackageName, skipping those with no pack name; with
        /// skipIfBitmapExists true, entries that already hold a bitmap are left out as well.
        /// Example: A and B on pack P, only B with a bitmap, and C with no pack give {P:[A]} for
        /// true and {P:[A,B]} for false; C never appears.
        /// </summary>
        public Dictionary<string, List<AppCustomMetadata>> RegroupAppsCustomMetadataPivotOnIconPackPackage(
            bool skipIfBitmapExists)
        {
            Dictionary<string, List<AppCustomMetadata>> appCustomMetadataDictionary =
                 new Dictionary<string, List<AppCustomMetadata>>();

            foreach (AppCustomMetadata appCustomMetadata in AppCustomMetadataDictionary.Values)
            {
                // Null, empty and whitespace-only pack names all count as no pack.
                if (!string.IsNullOrWhiteSpace(appCustomMetadata.IconPackPackageName))
                {
                    if (!skipIfBitmapExists || appCustomMetadata.IconBitmap == null)
                    {
                        if (appCustomMetadataDictionary.ContainsKey(appCustomMetadata.IconPackPackageName))
                        {
                            appCustomMetadataDictionary[appCustomMetadata.IconPackPackageName].Add(appCustomMetadata);
                        }
                        else
                        {
                            // The first entry seen for a pack name starts that pack's list; later
                            // ones are appended above.
                            List<AppCustomMetadata> appCustomMetadataList = new List<AppCustomMetadata>();
                            appCustomMetadataList.Add(appCustomMetadata);
                            appCustomMetadataDictionary.Add(appCustomMetadata.IconPackPackageName, appCustomMetadataList);
                        }
                    }
                }
            }

            return appCustomMetadataDictionary;
        }

        /// <summary>
        /// A null info yields the empty string without calling the service, so the lookups below do
        /// not throw on null.
        /// </summary>
        private string CreateKey(IAppUniqueInfo appUniqueInfo)
        {
            if (appUniqueInfo == null)
                return string.Empty;
            return IconPackService.CreateKeyForDictionary(appUniqueInfo.PackageName, appUniqueInfo.Name);
        }

        /// <summary>
        /// Sets the icon-pack name, activity info and bitmap for an app, creating an entry with
        /// PackageName and Name copied from the info when none exists; any label on an existing
        /// entry is kept.
        /// </summary>
        public void AddIconPack(
            IAppUniqueInfo appUniqueInfo,
            LauncherActivityInfo launcherActivityInfo,
            string iconPackPackageName,
            Bitmap newBitmap)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadata appCustomMetadata = AppCustomMetadataDictionary[key];
                // An existing entry is overwritten only when the pack name changes or the incoming
                // name is this exact literal, which is rewritten every time; re-adding the same
                // other pack leaves the old bitmap and activity info in place.
                if (appCustomMetadata.IconPackPackageName != iconPackPackageName ||
                    iconPackPackageName == "Unknown.D4582FC2-293E-47E7-820D-F7852EE6D1C0")
                {
                    appCustomMetadata.IconPackPackageName = iconPackPackageName;
                    appCustomMetadata.LauncherActivityInfo = launcherActivityInfo;
                    appCustomMetadata.IconBitmap = newBitmap;
                }
            }
            else
            {
                AppCustomMetadata appCustomMetadata = new AppCustomMetadata
                {
                    PackageName = appUniqueInfo.PackageName,
                    Name = appUniqueInfo.Name,
                    LauncherActivityInfo = launcherActivityInfo,
                    IconPackPackageName = iconPackPackageName,
                    IconBitmap = newBitmap,
                };
                AppCustomMetadataDictionary.Add(key, appCustomMetadata);
            }
        }

        /// <summary>
        /// Returns the custom label only when the entry holds a non-empty one; an empty label or a
        /// missing entry both give back originalLabel unchanged.
        /// </summary>
        public string GetLabel(IAppUniqueInfo appUniqueInfo, string originalLabel)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadata appCustomMetadata = AppCustomMetadataDictionary[key];
                if (!string.IsNullOrEmpty(appCustomMetadata.Label))
                {
                    return appCustomMetadata.Label;
                }
                else
                {
                    return originalLabel;
                }
            }
            else
            {
                return originalLabel;
            }
        }

        /// <summary>
        /// Same lookup as FindMetaData: the stored entry, or null when the key is absent.
        /// </summary>
        public AppCustomMetadata GetAppCustomMetadata(IAppUniqueInfo appUniqueInfo)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                return AppCustomMetadataDictionary[key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Null both when no entry exists and when the entry holds only a label.
        /// </summary>
        public string GetIconPackPackageName(IAppUniqueInfo appUniqueInfo)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadata appCustomMetadata = AppCustomMetadataDictionary[key];
                return appCustomMetadata.IconPackPackageName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Null when no entry exists, and also when the entry holds only a label or its bitmap was
        /// never set.
        /// </summary>
        public Bitmap GetIconBitmap(IAppUniqueInfo appUniqueInfo)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadata appCustomMetadata = AppCustomMetadataDictionary[key];
                return appCustomMetadata.IconBitmap;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the label and activity info on an existing entry, keeping its icon-pack fields;
        /// otherwise creates an entry holding only the label. A null or empty label is stored as
        /// given, and GetLabel then falls back to the original label.
        /// </summary>
        public void AddLabel(
            IAppUniqueInfo appUniqueInfo,
               LauncherActivityInfo launcherActivityInfo,
            string label)
        {
            string key = CreateKey(appUniqueInfo);

            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadata appCustomMetadata = AppCustomMetadataDictionary[key];
                appCustomMetadata.Label = label;
                appCustomMetadata.LauncherActivityInfo = launcherActivityInfo;
            }
            else
            {
                AppCustomMetadata appCustomMetadata = new AppCustomMetadata
                {
                    PackageName = appUniqueInfo.PackageName,
                    Name = appUniqueInfo.Name,
                    Label = label,
                    LauncherActivityInfo = launcherActivityInfo
                };
                AppCustomMetadataDictionary.Add(key, appCustomMetadata);
            }
        }

        /// <summary>
        /// Does nothing when the app has no entry.
        /// </summary>
        internal void RemoveIconPack(IAppUniqueInfo appUniqueInfo)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadata appCustomMetadata = AppCustomMetadataDictionary[key];
                // Clearing both fields makes GetIconPackPackageName and GetIconBitmap return null
                // for this app afterwards.
                appCustomMetadata.IconPackPackageName = null;
                appCustomMetadata.IconBitmap = null;
                // The pack's bitmap goes with its name; the entry stays while a label is left.
                if (string.IsNullOrEmpty(appCustomMetadata.Label))
                {
                    AppCustomMetadataDictionary.Remove(key);
                }
            }
        }

        /// <summary>
        /// Counterpart of RemoveIconPack for the label: the entry is removed only when it also has
        /// no icon-pack name, otherwise it stays with Label null and GetLabel returns the original
        /// label.
        /// </summary>
        internal void RemoveLabel(IAppUniqueInfo appUniqueInfo)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadata appCustomMetadata = AppCustomMetadataDictionary[key];
                appCustomMetadata.Label = null;
                if (string.IsNullOrEmpty(appCustomMetadata.IconPackPackageName))
                {
                    AppCustomMetadataDictionary.Remove(key);
                }
            }
        }

        /// <summary>
        /// Reattaches the live activity handle, which JSON does not store, to an existing entry; no
        /// entry is created when the key is missing. It takes the concrete AppUniqueInfo, not the
        /// interface.
        /// </summary>
        internal void SetLauncherActivityInfo(
            AppUniqueInfo appUniqueInfo,
            LauncherActivityInfo launcherActivityInfo)
        {
            string key = CreateKey(appUniqueInfo);
            if (AppCustomMetadataDictionary.ContainsKey(key))
            {
                AppCustomMetadataDictionary[key].LauncherActivityInfo = launcherActivityInfo;
            }
        }
    }

    /// <summary>
    /// One app's overrides: PackageName and Name identify the app, while Label and
    /// IconPackPackageName are two customizations set and cleared independently.
    /// </summary>
    public class AppCustomMetadata
    {
        [JsonProperty("packageName")]
        public string PackageName { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("iconPackPackageName")]
        public string IconPackPackageName { get; set; }

        /// <summary>
        /// Not serialized, so it is null after loading until an Add method or
        /// SetLauncherActivityInfo sets it.
        /// </summary>
        [JsonIgnore]
        public LauncherActivityInfo LauncherActivityInfo { get; internal set; }

        /// <summary>
        /// Serialized through BitmapJsonConverter; the internal setter limits writes to this
        /// assembly, as done in AddIconPack and RemoveIconPack.
        /// </summary>
        [JsonProperty("iconBitmap"), JsonConverter(typeof(BitmapJsonConverter))]
        public Bitmap IconBitmap { get; internal set; }
    }
}
