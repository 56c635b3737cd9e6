/*
 * Kinds of launcher entry; each member's EnumMember value equals its name, and serializers that
 * honour that attribute write this text instead of the number, so renaming a member changes stored
 * data.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum AppType
    {
        [EnumMember(Value = "App")]
        App,
        [EnumMember(Value = "Widget")]
        Widget,
        [EnumMember(Value = "Folder")]
        Folder,
        [EnumMember(Value = "File")]
        File,
        [EnumMember(Value = "Shortcut")]
        Shortcut,
        [EnumMember(Value = "SystemFolder")]
        SystemFolder,
        [EnumMember(Value = "SystemFile")]
        SystemFile,
        [EnumMember(Value = "SystemFileShortcut")]
        SystemFileShortcut,
        [EnumMember(Value = "SystemFolderShortcut")]
        SystemFolderShortcut,
        [EnumMember(Value = "RecycleBinFolder")]
        RecycleBinFolder,
    }
}
