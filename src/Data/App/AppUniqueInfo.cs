/*
 * Minimal immutable IAppUniqueInfo: a package name plus an optional Name that defaults to null
 * when only the package is given.
 */
namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class AppUniqueInfo : IAppUniqueInfo
    {
        public string PackageName { get; }

        public string Name { get; }

        public AppUniqueInfo(string packageName, string name = null)
        {
            PackageName = packageName;
            Name = name;
        }
    }
}
