using Newtonsoft.Json;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    /// <summary>
    /// Root of a wallpaper archive JSON response; the "Images" key is matched by name.
    /// </summary>
    class BingArchiveUrlDataList
    {
        [JsonProperty("Images")]
        public List<BingArchiveUrlData> Images { get; set; }
    }

    class BingArchiveUrlData
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("urlBase")]
        public string UrlBase { get; set; }

        /// <summary>
        /// Kept as the raw string from the JSON; nothing here parses it into a date.
        /// </summary>
        [JsonProperty("fullstartdate")]
        public string FullstartDateUtc { get; set; }

        [JsonProperty("copyright")]
        public string Copyright { get; set; }
    }
}
