/*
 * Parts of the interface a color can apply to: desktop, theme or tiles, serialized by name.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum ColorEntity
    {
        [EnumMember(Value = "Desktop")]
        Desktop,
        [EnumMember(Value = "Theme")]
        Theme,
        [EnumMember(Value = "Tiles")]
        Tiles,
    }
}
