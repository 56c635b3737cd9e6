/*
 * Describes one launcher entry that is saved as JSON through Newtonsoft attributes, with its icon
 * bitmap written and read by BitmapJsonConverter.
 */
using Android.Content.PM;
using Android.Graphics;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    /// <summary>
    /// Implements IAppUniqueInfo through PackageName and Name, so an App can be passed straight to
    /// the AppsCustomMetadata lookups.
    /// </summary>
    public class App : IAppUniqueInfo
    {
        [JsonProperty("sortRank")]
        public int SortRank { get; set; }

        [JsonProperty("packageName")]
        public string PackageName { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("type")]
        public AppType AppType { get; set; }

        /// <summary>
        /// The JSON key is "IsSecure", unlike the camelCase keys of the other fields, so renaming
        /// it would stop saved data from loading into this property.
        /// </summary>
        [JsonProperty("IsSecure")]
        public bool IsSecure { get; set; }

        [JsonProperty("bitmap")]
        [JsonConverter(typeof(BitmapJsonConverter))]
        public Bitmap ShortcutBitmap { get; set; }

        /// <summary>
        /// Left out of JSON, so it is null after loading until code sets it.
        /// </summary>
        [JsonIgnore]
        public string TextIcon { get; set; }

        /// <summary>
        /// A live Android handle that is excluded from JSON, so a loaded App has none until it is
        /// assigned.
        /// </summary>
        [JsonIgnore]
        public LauncherActivityInfo LauncherActivityInfo { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
