/*
 * Describes one storage entry for display: an id, a title, drive and root folder paths, an icon
 * resource, and the storage media type. It also has a clickable flag, and both the flag and the
 * media type can only be set within the assembly.
 */
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    public class MemoryControlData
    {
        public int Id { get; set; }

        public string MemoryControlTitle { get; set; }

        public string DrivePath { get; set; }

        public string RootFolderPath { get; set; }

        public int TextIconResource { get; set; }

        public bool Clickable { get; internal set; }

        public StorageMediaType StorageMediaType { get; internal set; }
    }
}
