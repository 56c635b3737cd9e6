/*
 * JSON model that holds a version number and, under the "immediateUpdate" key, a list of version
 * numbers.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    class LauncherVersionJsonData
    {
        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("immediateUpdate")]
        public List<int> ImmediateUpdateVersionList { get; set; }
    }
}
