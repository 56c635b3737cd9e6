/*
 * A desktop entry for the file explorer whose size, date and id are kept only in memory; its media
 * type is computed from Name on every read.
 */
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class FileExplorerApp : DesktopApp
    {
        [JsonIgnore]
        public long SizeInBytes { get; set; }
        [JsonIgnore]
        public long ModifiedDate { get; set; }
        [JsonIgnore]
        public long FileId { get; set; }
        [JsonIgnore]
        public StorageMediaType StorageMediaType
        {
            get => Utilities.GetStorageMediaType(Name);
        }
    }
}
