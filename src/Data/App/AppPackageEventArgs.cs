/*
 * Event data naming a single app by package name alone, set once in the constructor and read-only
 * afterwards.
 */
namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class AppPackageEventArgs : System.EventArgs
    {
        public AppPackageEventArgs(string packageName)
           : base()
        {
            PackageName = packageName;
        }

        public string PackageName { get; private set; }
    }
}
