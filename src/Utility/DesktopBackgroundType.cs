/*
 * Desktop background sources; BingWallPaper serializes as "BingWallpaper", with a lowercase p,
 * through its EnumMember value.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum DesktopBackgroundType
    {
        [EnumMember(Value = "WinXWallpaper")]
        WinXWallpaper,
        [EnumMember(Value = "SystemWallpaper")]
        SystemWallpaper,
        [EnumMember(Value = "Color")]
        Color,
        [EnumMember(Value = "BingWallpaper")]
        BingWallPaper,
    }
}
