/*
 * Kinds of new item, each with an EnumMember display-style string that differs from the member
 * name for file types, such as "Text File" for TxtFile.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum CreateOption
    {
        [EnumMember(Value = "None")]
        None,
        [EnumMember(Value = "Folder")]
        Folder,
        [EnumMember(Value = "Text File")]
        TxtFile,
        [EnumMember(Value = "MS Word Document")]
        WordFile,
        [EnumMember(Value = "Excel File")]
        ExcelFile,
        [EnumMember(Value = "PowerPoint File")]
        PowerpointFile,
        [EnumMember(Value = "Custom File")]
        CustomFile
    }
}
