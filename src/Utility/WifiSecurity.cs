/*
 * Wi-Fi security kinds, open, WPA or WEP, serialized by their member names.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum WifiSecurity
    {
        [EnumMember(Value = "Open")]
        Open,
        [EnumMember(Value = "WPA")]
        WPA,
        [EnumMember(Value = "WEP")]
        WEP,
    }
}
