/*
 * Dark, Light or System, each with an EnumMember string equal to its member name.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum ColorScheme
    {
        [EnumMember(Value = "Dark")]
        Dark,
        [EnumMember(Value = "Light")]
        Light,
        [EnumMember(Value = "System")]
        System,
    }
}
