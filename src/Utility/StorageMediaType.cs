/*
 * Storage categories; FileExplorerApp computes its value from its Name.
 */
namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum StorageMediaType
    {
        None,
        Images,
        Videos,
        Audio,
        Files,
        FolderAppControl,
        OneDrive
    }
}
