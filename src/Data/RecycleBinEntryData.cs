using Newtonsoft.Json;
using System;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    /// <summary>
    /// One recycle bin entry, saved so a recycled file can be restored to where it came from.
    /// </summary>
    public class RecycleBinEntryData
    {
        [JsonProperty("recycledDateTimeUtc")]
        public DateTime RecycledDateTimeUtc { get; set; }

        [JsonProperty("originalLocation")]
        public string OriginalLocation { get; set; }

        [JsonProperty("recycleBinLabel")]
        public string RecycleBinLabel { get; set; }
    }
}
