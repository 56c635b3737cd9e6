/*
 * Event data pairing a package name with a secure flag, both set once in the constructor and
 * read-only afterwards.
 */
namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class FolderSecurityEventArgs : System.EventArgs
    {
        public FolderSecurityEventArgs(string packageName, bool isSecure)
           : base()
        {
            PackageName = packageName;
            IsSecure = isSecure;
        }

        public string PackageName { get; private set; }
        public bool IsSecure { get; private set; }
    }
}
