/*
 * Wi-Fi signal levels whose EnumMember strings differ from the member names, for example
 * AirplaneMode is written as "Feather" and Week as "Weak".
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum WifiSignalStrength
    {
        [EnumMember(Value = "Feather")]
        AirplaneMode,
        [EnumMember(Value = "Slash")]
        NoSignal,
        [EnumMember(Value = "Weak")]
        Week,
        [EnumMember(Value = "Medium")]
        Medium,
        [EnumMember(Value = "Good")]
        Good,
    }
}
