/*
 * The package name and Name pair that AppsCustomMetadata turns into its dictionary key.
 */
namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public interface IAppUniqueInfo
    {
        string PackageName { get; }
        string Name { get; }
    }
}
