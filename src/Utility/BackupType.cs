/*
 * Names the sets of launcher data that can be backed up, from settings to the app lists and apps
 * metadata, each with a matching EnumMember string.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum BackupType
    {
        [EnumMember(Value = "LauncherSettings")]
        LauncherSettings,
        [EnumMember(Value = "TiledApps")]
        TiledApps,
        [EnumMember(Value = "PinnedApps")]
        PinnedApps,
        [EnumMember(Value = "DesktopApps")]
        DesktopApps,
        [EnumMember(Value = "HiddenApps")]
        HiddenApps,
        [EnumMember(Value = "AppsMetadata")]
        AppsMetadata
    }
}
