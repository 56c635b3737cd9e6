/*
 * Keeps the mapping from recycle-bin file names to their original location and recycle time,
 * persisted through LocalStorageService. Every lookup, add and remove reduces the given path to
 * its last segment with Java.IO.File.Name, so full paths and bare names map to the same key.
 * GetInstance must supply the storage service, the activity and the empty and full icons, which
 * are not serialized. RecycleBinFillStateChanged is raised when the map goes from empty to holding
 * an entry, and whenever it is empty after a clear or a removal. RecycleBinBitmap uses the same
 * empty check to choose its icon.
 */
using Android.Graphics.Drawables;
using Android.Graphics;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Java.IO;

namespace Com.TalmeRex.Launcher.WinX.Data.Settings
{
    public class RecycleBinSerializableData
    {
        public event EventHandler RecycleBinFillStateChanged;

        [JsonProperty("windowLocationDictionary")]
        Dictionary<string, RecycleBinEntryData> RecycleBinMappingDictionary;

        [JsonIgnore]
        LocalStorageService localStorageService;

        [JsonIgnore]
        MainActivity mainActivity;

        [JsonIgnore]
        Drawable recycleBinEmptyIcon;

        [JsonIgnore]
        Drawable recycleBinFullIcon;

        [JsonIgnore]
        public static RecycleBinSerializableData DefaultData => new RecycleBinSerializableData
        {
            RecycleBinMappingDictionary = new Dictionary<string, RecycleBinEntryData>(),
        };

        [JsonIgnore]
        Drawable RecycleBinBitmapDrawable
        {
            get
            {
                if (IsRecycleBinEmpty)
                {
                    return recycleBinEmptyIcon;
                }

                return recycleBinFullIcon;
            }
        }

        [JsonIgnore]
        public Bitmap RecycleBinBitmap
        {
            get
            {
                // A new bitmap is converted from the current icon each time this is read.
                return Utilities.ConvertDrawableToBitmap(mainActivity, RecycleBinBitmapDrawable);
            }
        }

        [JsonIgnore]
        bool IsRecycleBinEmpty => RecycleBinMappingDictionary.Count == 0;

        public static RecycleBinSerializableData GetInstance(MainActivity mainActivity, LocalStorageService localStorageService)
        {
            var instance = localStorageService.LoadRecycleBinMappingData();

            instance.localStorageService = localStorageService;
            instance.mainActivity = mainActivity;
            instance.recycleBinEmptyIcon = mainActivity.GetDrawable(Resource.Drawable.recycle_bin_empty_with_bg);
            instance.recycleBinFullIcon = mainActivity.GetDrawable(Resource.Drawable.recycle_bin_full_with_bg);

            return instance;
        }

        public void ClearRecycleBinEntryData()
        {
            RecycleBinMappingDictionary.Clear();
            localStorageService.SaveRecycleBinMappingData(this);
            InvokeRecycleBinEmptiedEvent();
        }

        /// <summary>
        /// Example: the path "/bin/abc.jpg" is looked up under "abc.jpg". An unmapped name gives an
        /// empty string instead of null.
        /// </summary>
        public string GetOriginalFilePath(string recylcebinPath)
        {
            var recyclebinPathLabel = new Java.IO.File(recylcebinPath).Name;

            if (RecycleBinMappingDictionary.ContainsKey(recyclebinPathLabel))
            {
                return RecycleBinMappingDictionary[recyclebinPathLabel].OriginalLocation;
            }

            return string.Empty;
        }

        /// <summary>
        /// The map is saved and the empty check runs even when the name was not present, so the
        /// fill-state event can fire again while the bin is already empty.
        /// </summary>
        public void RemoveRecyclingMap(string recycleBinLabel)
        {
            if (string.IsNullOrEmpty(recycleBinLabel))
            {
                return;
            }

            var recyclebinPathLabel = new Java.IO.File(recycleBinLabel).Name;

            if (RecycleBinMappingDictionary.ContainsKey(recyclebinPathLabel))
            {
                RecycleBinMappingDictionary.Remove(recyclebinPathLabel);
            }

            localStorageService.SaveRecycleBinMappingData(this);
            InvokeRecycleBinEmptiedEvent();
        }

        /// <summary>
        /// Fires only when no entries remain, so a removal that leaves entries behind stays silent.
        /// </summary>
        void InvokeRecycleBinEmptiedEvent()
        {
            if (RecycleBinMappingDictionary == null || RecycleBinMappingDictionary.Count == 0)
            {
                RecycleBinFillStateChanged?.Invoke(this, new EventArgs());
            }
        }

        void InvokeRecycleBinFilledEvent()
        {
            RecycleBinFillStateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Recycling a file under a name already in the map replaces the entry, which also updates
        /// its timestamp. The filled event fires only when the map held zero entries before this
        /// call.
        /// </summary>
        public void SaveRecyclingMap(string recycleBinLabel, string originalPath)
        {
            if (string.IsNullOrEmpty(recycleBinLabel) || string.IsNullOrEmpty(originalPath))
            {
                return;
            }

            var recyclebinPathLabel = new Java.IO.File(recycleBinLabel).Name;

            var entryData = new RecycleBinEntryData
            {
                OriginalLocation = originalPath,
                RecycledDateTimeUtc = DateTime.UtcNow,
                RecycleBinLabel = recyclebinPathLabel
            };

            int existingCount = RecycleBinMappingDictionary.Count;

            if (RecycleBinMappingDictionary.ContainsKey(recyclebinPathLabel))
            {
                RecycleBinMappingDictionary[recyclebinPathLabel] = entryData;
            }
            else
            {
                RecycleBinMappingDictionary.Add(recyclebinPathLabel, entryData);
            }

            localStorageService.SaveRecycleBinMappingData(this);

            if (existingCount == 0)
            {
                InvokeRecycleBinFilledEvent();
            }
        }

        /// <summary>
        /// Returns the names of entries recycled strictly before the threshold. Stored times come
        /// from DateTime.UtcNow, so the threshold must be in UTC. The query is lazy and reads the
        /// live dictionary, so results must be copied, for example with ToList, before removing
        /// entries while iterating over them.
        /// </summary>
        public IEnumerable<string> GetOldEntriesBeyondGivenDateTime(DateTime thresholdDateTime)
        {
            return RecycleBinMappingDictionary.Values.Where(r => r.RecycledDateTimeUtc < thresholdDateTime).Select(t => t.RecycleBinLabel);
        }
    }
}
