/*
 * Extends App with a grid position, a span in cells, the desktop it sits on and a parent id, all
 * saved under short JSON keys such as x and spanX.
 */
using Newtonsoft.Json;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class DesktopApp : App
    {
        [JsonProperty("x")]
        public int GridX { get; set; }
        [JsonProperty("y")]
        public int GridY { get; set; }
        [JsonProperty("spanX")]
        public int SpanX { get; set; }
        [JsonProperty("spanY")]
        public int SpanY { get; set; }
        [JsonProperty("desktopId")]
        public int DesktopId { get; set; }
        [JsonProperty("parentId")]
        public string ParentId { get; set; }
    }
}
