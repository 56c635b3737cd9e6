/*
 * The two launcher styles, each serialized under its own member name via EnumMember.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum LauncherStyle
    {
        [EnumMember(Value = "Win10Legacy")]
        Win10Legacy,
        [EnumMember(Value = "Win10Modern")]
        Win10Modern,
    }
}
