/*
 * Audio stream categories, each with an EnumMember string identical to its member name for
 * serializers that read that attribute.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum AudioType
    {
        [EnumMember(Value = "Ringer")]
        Ringer,
        [EnumMember(Value = "VoiceCall")]
        VoiceCall,
        [EnumMember(Value = "Media")]
        Media,
        [EnumMember(Value = "Notification")]
        Notification,
        [EnumMember(Value = "System")]
        System,
    }
}
